/*
 * Runs WinForms tests of the design areas, status display, wizard, both text configurators and
 * several custom controls. Most tests hand their body to AufGuiThread, which queues it to a single
 * shared STA background thread, waits up to 60 seconds and rethrows any failure on the calling
 * thread with its original stack. Modal dialogs are driven by NcDialogBediener, whose timer polls
 * the open forms while the modal call pumps messages, then runs a scripted action on the first
 * matching form. After the modal call returns, Pruefen must be called to stop the timer and
 * surface any captured failure. MitUmgebung swaps a private static NcEnvironment field by
 * reflection for one action and restores it afterwards.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Filter;
using GalmeVio.Common.Framework;
using GalmeVio.Common.Framework.GUI;
using GalmeVio.Common.TKs;
using GalmeVio.Common.TOs;
using GalmeVio.Filter.Artikel;
using GalmeVio.Framework.Filter.TKProp;
using GalmeVio.Framework.Filter.TKs;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Design;
using GalmeVio.Framework.GUI.Steuerelemente;
using GalmeVio.Framework.GUI.Steuerelemente.IconListe;
using GalmeVio.Framework.GUI.Steuerelemente.ZuweisungsGrid;
using GalmeVio.Framework.GUI.TextKonfigurator;
using GalmeVio.Framework.GUI.Textkonfigurator2;
using GalmeVio.Framework.GUI.Wizard;
using GalmeVio.Framework.GUI.WizardNeu;
using Xunit;

namespace GalmeVio.Tests
{
    /// <summary>
    /// Tests der GUI-Teile (GalmeVio.Framework.GUI.*): Designbereiche und Statusanzeige,
    /// Wizard-Framework, Textkonfiguratoren und Steuerelemente.
    /// Alle Steuerelemente entstehen auf einem eigenen GUI-Thread (unter Xvfb).
    /// </summary>
    public class GuiTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for each test, so this check runs before every
        /// test body.
        /// </summary>
        public GuiTests()
        {
            // Frische AppSettings.sdf, bevor ein Steuerelement die Datenbank nutzt
            Assert.NotNull(NcTestUmgebung.Programmordner);
        }

        #region Designbereiche und Statusanzeige

        /// <summary>
        /// Tabs are looked up by the key passed as the first argument of AddTab; the page counts
        /// how often it is shown and can refuse to be left.
        /// </summary>
        [Fact]
        public void DesignbereichWaehltReiterNachNamenUndSeiteKannVerlassenVerweigern()
        {
            // The form, the design and the page are all created inside the lambda, so they belong
            // to the GUI thread.
            AufGuiThread(() =>
            {
                using (Form lForm = new Form())
                {
                    NcGUIDesign lDesign = new NcGUIDesign();
                    lForm.Controls.Add(lDesign);
                    lForm.Show();

                    NcTestSeite lKunden = new NcTestSeite();
                    // AddTab takes the key first and the display text second; the indexer
                    // Tabs["..."] resolves by key.
                    NiTab lArtikelTab = lDesign.Mitte.Tabs.AddTab("Artikel", "Artikel");
                    lArtikelTab.Control = new Panel();
                    NiTab lKundenTab = lDesign.Mitte.Tabs.AddTab("Kunden", "Kunden");
                    lKundenTab.Control = lKunden;

                    lDesign.Mitte.Tabs.SelectedItem = lDesign.Mitte.Tabs["Kunden"];
                    Assert.Same(lKundenTab, lDesign.Mitte.Tabs.SelectedItem);
                    // Selecting the Kunden tab must call OnControlAngezeigt on its page exactly
                    // once.
                    Assert.Equal(1, lKunden.Angezeigt);
                    // The tab strip must be the first child control of the middle area.
                    Assert.Same(lDesign.Mitte.Tabs, ((Control)lDesign.Mitte).Controls[0]);

                    // Die Seite verweigert das Verlassen: der Reiter bleibt gewählt
                    lKunden.DarfVerlassen = false;
                    // BeforeControlVerlassen now returns false, so this selection must be ignored
                    // and Kunden must stay selected.
                    lDesign.Mitte.Tabs.SelectedItem = lDesign.Mitte.Tabs["Artikel"];
                    Assert.Same(lKundenTab, lDesign.Mitte.Tabs.SelectedItem);

                    lKunden.DarfVerlassen = true;
                    // Once leaving is allowed again, the same assignment succeeds.
                    lDesign.Mitte.Tabs.SelectedItem = lDesign.Mitte.Tabs["Artikel"];
                    Assert.Same(lArtikelTab, lDesign.Mitte.Tabs.SelectedItem);

                    // ein weiterer Reiter mit demselben Text
                    Assert.Same(lDesign.Mitte.Tabs.AddTab("ArtikelZwei", "Artikel"), lDesign.Mitte.Tabs["ArtikelZwei"]);

                    // Unsichtbarer Logging-Bereich klappt seine Hälfte ein
                    lDesign.Logging.Visible = false;
                    // Finde searches all nested children, so the split container inside the design
                    // can be reached by its name alone.
                    Assert.True(Finde<SplitContainer>(lDesign, "splitLoggingHauptmenueMitte").Panel2Collapsed);
                }
            });
        }

        /// <summary>
        /// An area that already holds tabs must refuse groups and a direct Control.
        /// Assert.Throws&lt;Exception&gt; matches only the exact type Exception, so a derived
        /// exception type would fail this test.
        /// </summary>
        [Fact]
        public void DesignbereichWeistUnterschiedlicheInhalteAb()
        {
            AufGuiThread(() =>
            {
                // The design is never placed in a form here; the using block disposes it.
                using (NcGUIDesign lDesign = new NcGUIDesign())
                {
                    // Assigning Control on the new tab fixes the area's content kind to tabs
                    // before the two refused assignments.
                    lDesign.Hauptmenue.Tabs.AddTab("Artikel", "Artikel").Control = new Panel();

                    Assert.Throws<Exception>(() => lDesign.Hauptmenue.Groups.AddGroup("Kunden", "Kunden"));
                    Assert.Throws<Exception>(() => lDesign.Hauptmenue.Control = new Panel());
                }
            });
        }

        /// <summary>
        /// The cancel button must raise VorgangAbbrechenEvent, and the display must be reusable
        /// after being closed.
        /// </summary>
        [Fact]
        public void StatusAnzeigeZeigtTitelUndTextUndMeldetAbbrechen()
        {
            // The NcGUIDesign argument is evaluated inside the GUI-thread lambda, so it is created
            // on that thread; MitUmgebung makes NcEnvironment.Design return it until the lambda
            // ends.
            AufGuiThread(() => MitUmgebung("mDesign", new NcGUIDesign(), () =>
            {
                NcGUIDesign lDesign = (NcGUIDesign)NcEnvironment.Design;
                NiStatusAnzeige lStatus = lDesign.StatusAnzeige;
                int lAbbrueche = 0;
                // The handler counts cancellations and closes the display itself. If it did not,
                // the Bediener would force the display shut after 20 seconds and Pruefen would
                // throw a TimeoutException.
                NdVorgangAbbrechen lAbbrechen = () =>
                {
                    lAbbrueche++;
                    lStatus.Schliessen();
                };
                // Title and text are captured inside the dialog action and checked after the loop,
                // so they hold the values from the second round.
                string lTitel = null;
                string lText = null;

                using (Form lHauptfenster = new Form())
                {
                    lHauptfenster.Controls.Add(lDesign);
                    lHauptfenster.Show();
                    lStatus.VorgangAbbrechenEvent += lAbbrechen;
                    // zweimal: das Hauptfenster ist danach frei, und die Anzeige öffnet sich erneut
                    for (int lRunde = 1; lRunde <= 2; lRunde++)
                    {
                        // The status form is recognized by type; the action reads its caption and
                        // the txtStatusText box before pressing cancel.
                        using (NcDialogBediener lBediener = new NcDialogBediener(pForm => pForm is NcStatusAnzeige, pForm =>
                        {
                            lTitel = pForm.Text;
                            lText = Finde<TextBox>(pForm, "txtStatusText").Text;
                            Finde<Button>(pForm, "btnAbbrechen").PerformClick();
                        }))
                        {
                            // The assertions below pass only if the Bediener's tick runs while
                            // Anzeigen is executing, so Anzeigen must keep the message loop
                            // running until the display closes.
                            lStatus.Anzeigen("Export", "Artikel werden übertragen");
                            lBediener.Pruefen();
                        }
                        // After the display closes the main window must be enabled again, which
                        // lets the second round open the display anew.
                        Assert.True(lHauptfenster.Enabled);
                        // One cancellation per round: 1 after the first round, 2 after the second.
                        Assert.Equal(lRunde, lAbbrueche);
                    }
                }

                Assert.Equal("Export", lTitel);
                Assert.Equal("Artikel werden übertragen", lText);
            }));
        }

        #endregion

        #region Wizard-Framework

        /// <summary>
        /// Walks the two-page wizard forward, back and forward again, then finishes. Visited pages
        /// expected: Adresse, Zahlung, Adresse, Zahlung.
        /// </summary>
        [Fact]
        public void WizardBlaettertVorUndZurueckUndStelltFertig()
        {
            AufGuiThread(() =>
            {
                // The controller wraps the test model with an NcWizardView. ShowDialog blocks
                // until a button closes the view.
                NcTestWizardModel lModel = new NcTestWizardModel();
                NcTestWizardController lController = new NcTestWizardController(lModel);
                List<string> lSeiten = new List<string>();
                int lIcons = 0;
                NeWizardErgebnis lErgebnis;

                using (NcDialogBediener lBediener = new NcDialogBediener(pForm => pForm is NcWizardView, pForm =>
                {
                    Control lEinstellungen = Finde<Control>(pForm, "gbxEinstellungen");
                    // The active page is taken as the first child of gbxEinstellungen and read
                    // through NiWizardDataView.
                    Action lSeiteMerken = () => lSeiten.Add(((NiWizardDataView)lEinstellungen.Controls[0]).WizardZustandName);
                    lSeiteMerken();
                    Finde<Button>(pForm, "btnWeiter").PerformClick();
                    lSeiteMerken();
                    Finde<Button>(pForm, "btnZurueck").PerformClick();
                    lSeiteMerken();
                    Finde<Button>(pForm, "btnWeiter").PerformClick();
                    lSeiteMerken();
                    // Counts rows of the state list whose Icon cell holds a value; after both
                    // pages have been visited both rows must have one.
                    lIcons = Finde<NcIconListe>(pForm, "lstWizardZustaendeListe").Rows.Cast<DataGridViewRow>().Count(pZeile => pZeile.Cells["Icon"].Value != null);
                    Finde<Button>(pForm, "btnFertigstellen").PerformClick();
                }))
                {
                    // ShowDialog runs a modal loop in which the Bediener's timer fires; the result
                    // arrives only after btnFertigstellen has closed the view.
                    lErgebnis = lController.ShowDialog();
                    lBediener.Pruefen();
                }

                // The finish button yields Fertigstellen; the cancel test below expects Abbrechen
                // from btnAbbrechen.
                Assert.Equal(NeWizardErgebnis.Fertigstellen, lErgebnis);
                Assert.Equal(new[] { "Adresse", "Zahlung", "Adresse", "Zahlung" }, lSeiten);
                Assert.Equal(2, lIcons);
            });
        }

        /// <summary>
        /// Pressing cancel on the first page must end the dialog with Abbrechen.
        /// </summary>
        [Fact]
        public void WizardAbbrechenEndetAlsAbbruch()
        {
            AufGuiThread(() =>
            {
                NcTestWizardController lController = new NcTestWizardController(new NcTestWizardModel());
                NeWizardErgebnis lErgebnis;

                using (NcDialogBediener lBediener = new NcDialogBediener(pForm => pForm is NcWizardView,
                    pForm => Finde<Button>(pForm, "btnAbbrechen").PerformClick()))
                {
                    lErgebnis = lController.ShowDialog();
                    lBediener.Pruefen();
                }

                Assert.Equal(NeWizardErgebnis.Abbrechen, lErgebnis);
            });
        }

        #endregion

        #region Textkonfigurator v1 und Textkonfigurator2

        /// <summary>
        /// Builds a chain of free text "Nr " (limit 3) and variable Bezeichnung in upper case
        /// (limit 2) against a 35-character maximum. Remaining length: 35 - 3 - 2 = 30. The preview
        /// shows the example value unshortened ("Nr Hose"), while composition applies case and
        /// limit ("Nr HO").
        /// </summary>
        [Fact]
        public void TextKonfiguratorBautKetteAusFreitextUndVariableUndLaedtSieWieder()
        {
            AufGuiThread(() =>
            {
                // The dictionary supplies both the variable names for the combo box and the
                // example values for the preview.
                Dictionary<string, string> lVariablen = new Dictionary<string, string> { { "Bezeichnung", "Hose" }, { "Farbe", "Blau" } };
                string lSerialisiert;
                // The first argument is the maximum total length of the chain.
                using (NcTextKonfigurator lDialog = new NcTextKonfigurator(new NcTextKette(35, lVariablen)))
                {
                    lDialog.Show();
                    Finde<RadioButton>(lDialog, "radioButtonTypText").Checked = true;
                    Finde<TextBox>(lDialog, "textBoxFreitext").Text = "Nr ";
                    // The limit is entered as text in the DomainUpDown before each Hinzufuegen
                    // click, so each part carries its own limit.
                    Finde<DomainUpDown>(lDialog, "domainUpDownTextbegrenzung").Text = "3";
                    Finde<Button>(lDialog, "buttonHinzufuegen").PerformClick();

                    Finde<RadioButton>(lDialog, "radioButtonTypVariable").Checked = true;
                    Finde<ComboBox>(lDialog, "comboBoxVariablen").SelectedItem = "Bezeichnung";
                    Finde<RadioButton>(lDialog, "radioButtonSchreibweiseGross").Checked = true;
                    Finde<DomainUpDown>(lDialog, "domainUpDownTextbegrenzung").Text = "2";
                    Finde<Button>(lDialog, "buttonHinzufuegen").PerformClick();

                    Assert.Equal("30", Finde<Label>(lDialog, "labelVerbleibendeZeichenlaenge").Text);
                    Assert.Equal("Nr Hose", Finde<TextBox>(lDialog, "textBoxTextvorschau").Text);
                    Finde<Button>(lDialog, "buttonSchliessen").PerformClick();
                    // The serialized chain is read after Schliessen but while the dialog is still
                    // undisposed.
                    lSerialisiert = lDialog.TextKetteSerialisiert;
                }

                // This constructor loads a serialized chain and takes an empty TK list, so no
                // variable has example values.
                using (NcTextKonfigurator lDialog = new NcTextKonfigurator(lSerialisiert, new List<NiTk>()))
                {
                    lDialog.Show();
                    Assert.Equal(2, Finde<ListBox>(lDialog, "listBoxTextAttribute").Items.Count);
                    // Total length 5 is the sum of the two limits, 3 + 2.
                    Assert.Equal("5", Finde<Label>(lDialog, "labelAktuelleGesamttextlaenge").Text);
                    // die Begrenzung zeigt die des gewählten Teils; "Ändern" behält sie, auch bei einer Variablen ohne Beispiele
                    Assert.Equal("3", Finde<DomainUpDown>(lDialog, "domainUpDownTextbegrenzung").Text);
                    Finde<Button>(lDialog, "buttonAendern").PerformClick();
                    // Pressing Ändern on part 0 and then part 1 must keep the total at 5, so
                    // neither limit is reset.
                    Finde<ListBox>(lDialog, "listBoxTextAttribute").SelectedIndex = 1;
                    Finde<Button>(lDialog, "buttonAendern").PerformClick();
                    Assert.Equal("5", Finde<Label>(lDialog, "labelAktuelleGesamttextlaenge").Text);
                }

                // A fresh chain with no variable dictionary; TextZusammensetzen takes the values
                // as its argument instead.
                NcTextKette lGeladen = new NcTextKette(35, null);
                lGeladen.DeSerialisierung(lSerialisiert);
                Assert.Equal("Nr HO", lGeladen.TextZusammensetzen(lVariablen));
            });
        }

        /// <summary>
        /// The total of all part limits may reach the maximum but not exceed it. Trace: 30 is
        /// accepted; 30 + 6 = 36 is refused; 30 + 5 = 35 is accepted; replacing part 1 (the 5) with
        /// 6 gives 36 and is refused. The length stays 35.
        /// </summary>
        [Fact]
        public void TextketteNimmtHoechstens35ZeichenAuf()
        {
            NcTextKette lKette = new NcTextKette(35, null);

            Assert.True(lKette.TextAttributHinzufuegen(new NcTextAttribut { MaximaleAnzahlZeichen = 30 }));
            Assert.False(lKette.TextAttributHinzufuegen(new NcTextAttribut { MaximaleAnzahlZeichen = 6 }));
            Assert.True(lKette.TextAttributHinzufuegen(new NcTextAttribut { MaximaleAnzahlZeichen = 5 }));
            Assert.False(lKette.TextAttributErsetzen(1, new NcTextAttribut { MaximaleAnzahlZeichen = 6 }));
            Assert.Equal(35, lKette.AktuelleTextlaenge);
        }

        /// <summary>
        /// Variable parts are resolved against transfer objects by their "Type -&gt; Field" text.
        /// Trace: "Winterjacke" in upper case, cut to 6, gives "WINTER"; 12.5 gives "12.5" with
        /// Punkt and "12,5" with Komma. The free-text parts add " " and "/".
        /// </summary>
        [Fact]
        public void TextketteSetztTransferwerteMitSchreibweiseUndDezimaltrenner()
        {
            NcTextKette lKette = new NcTextKette(35, null);
            // Only this part gets a limit; the other parts are added without MaximaleAnzahlZeichen
            // set.
            NcTextAttribut lBezeichnung = Variable("Artikel -> Bezeichnung", NeTextAttributZeichenSchreibweise.Gross, NeDezimalTrenner.Punkt);
            lBezeichnung.MaximaleAnzahlZeichen = 6;
            lKette.TextAttributHinzufuegen(lBezeichnung);
            lKette.TextAttributHinzufuegen(new NcTextAttribut { AttributTyp = NeTextAttributTyp.Text, Text = " " });
            lKette.TextAttributHinzufuegen(Variable("ArtikelPreis -> Nettopreis", NeTextAttributZeichenSchreibweise.Normal, NeDezimalTrenner.Punkt));
            lKette.TextAttributHinzufuegen(new NcTextAttribut { AttributTyp = NeTextAttributTyp.Text, Text = "/" });
            lKette.TextAttributHinzufuegen(Variable("ArtikelPreis -> Nettopreis", NeTextAttributZeichenSchreibweise.Normal, NeDezimalTrenner.Komma));

            // The list holds one object of each transfer type; both Nettopreis variables read from
            // the same NcToArtikelPreis.
            string lText = lKette.TextZusammensetzen(new List<NiTo> { new NcToArtikel { Bezeichnung = "Winterjacke" }, new NcToArtikelPreis { Nettopreis = 12.5 } });

            Assert.Equal("WINTER 12.5/12,5", lText);
        }

        /// <summary>
        /// Opens Textkonfigurator2 from the "..." button of a grid row whose item has EditArt
        /// TextKonfigurator. In the dialog a placeholder shows only the field name between '#',
        /// while the controller's ToString and the serialized chain use the full "Type -&gt; Field"
        /// text.
        /// </summary>
        [Fact]
        public void TextKonfigurator2AusZuweisungsGridBautKetteMitVariablen()
        {
            AufGuiThread(() =>
            {
                // Both fields are marked Angezeigt; the dialog's variable list is expected to
                // offer them as "Artikel -> Bezeichnung" and "Artikel -> ArtikelNr".
                NcTkArtikel lTk = new NcTkArtikel { Bezeichnung = NeToMemberStatus.Angezeigt, ArtikelNr = NeToMemberStatus.Angezeigt };
                NcTextKonfiguratorController lController = new NcTextKonfiguratorController(string.Empty, new List<NiTk> { lTk });
                NcZuweisungsItem lItem = new NcZuweisungsItem { EditArt = NeEditArt.TextKonfigurator, Value = lController, EingabeIstOptional = true };
                string lText = null;

                using (Form lForm = new Form())
                {
                    NcTestZuweisungsGrid lGrid = new NcTestZuweisungsGrid();
                    int lGeaendert = 0;
                    // Counts TextChanged on the grid; exactly one change is expected from the
                    // accepted dialog.
                    lGrid.TextChanged += (pSender, pArgs) => lGeaendert++;
                    lForm.Controls.Add(lGrid);
                    lForm.Show();
                    lGrid.SetZuweisungen(new List<object> { new NcTestZuweisung { Feld = "Artikeltext", Wert = lItem } });

                    // The dialog is recognized by its caption rather than its type; its
                    // configurator view is the single NcTextKonfiguratorView among its direct
                    // children.
                    using (NcDialogBediener lBediener = new NcDialogBediener(pForm => pForm.Text == "Textkonfigurator", pForm =>
                    {
                        NcTextKonfiguratorView lView = pForm.Controls.OfType<NcTextKonfiguratorView>().Single();
                        lView.rtxText.Text = "Nr ";
                        // The caret is placed after "Nr " so the variable is inserted at position
                        // 3.
                        lView.rtxText.SelectionStart = 3;
                        lView.lbxVariablen.SelectedItem = "Artikel -> Bezeichnung";
                        lView.btnAddVariable.PerformClick();
                        // The text is captured here, before the second variable is added and the
                        // first removed.
                        lText = lView.rtxText.Text;
                        // eine zweite Variable dahinter, dann die erste mit ihrem "X" wieder heraus
                        lView.rtxText.SelectionStart = lText.Length;
                        lView.lbxVariablen.SelectedItem = "Artikel -> ArtikelNr";
                        lView.btnAddVariable.PerformClick();
                        // Selects exactly the "#Bezeichnung#" placeholder starting at position 3,
                        // which the delete handler then removes.
                        lView.rtxText.Select(3, "#Bezeichnung#".Length);
                        // The delete handler is private, so it is called by reflection with a null
                        // sender and empty event arguments.
                        typeof(NcTextKonfiguratorView).GetMethod("btnLoescheVariable_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lView, new object[] { null, EventArgs.Empty });
                        // The dialog's AcceptButton commits the chain to the controller and closes
                        // the dialog.
                        pForm.AcceptButton.PerformClick();
                    }))
                    {
                        lGrid.KnopfAnklicken("Wert", 0);
                        lBediener.Pruefen();
                    }
                    Assert.Equal(1, lGeaendert);
                }

                Assert.Equal("Nr #Bezeichnung#", lText);
                // Only the ArtikelNr variable remains after the deletion.
                Assert.Equal("Nr #Artikel -> ArtikelNr#", lController.ToString());
                NcTextKette lKette = new NcTextKette(35, null);
                lKette.DeSerialisierung(lController.TextKetteSerialisiert);
                // The deserialized chain resolves the remaining variable from the transfer object:
                // "Nr " + "4711".
                Assert.Equal("Nr 4711", lKette.TextZusammensetzen(new List<NiTo> { new NcToArtikel { Bezeichnung = "Hose", ArtikelNr = "4711" } }));
            });
        }

        /// <summary>
        /// A variable whose limit would push the text past MaxTextLaenge must be refused with a
        /// message box. Trace: "Nr 1234" is 7 characters, plus a limit of 5 gives 12, above 10, so
        /// nothing is inserted.
        /// </summary>
        [Fact]
        public void TextKonfigurator2VerweigertVariableUeberDerHoechstlaenge()
        {
            AufGuiThread(() =>
            {
                NcTextKonfiguratorModel lModel = new NcTextKonfiguratorModel();
                using (Form lForm = new Form())
                using (NcTextKonfiguratorView lView = new NcTextKonfiguratorView(lModel))
                {
                    lForm.Controls.Add(lView);
                    // Variables are loaded from a TK before the view is shown, so "Artikel ->
                    // Bezeichnung" is available to EinfuegenVariable.
                    lModel.LadeVariablen(new List<NiTk> { new NcTkArtikel { Bezeichnung = NeToMemberStatus.Angezeigt } });
                    lForm.Show();
                    lView.MaxTextLaenge = 10;
                    lView.rtxText.Text = "Nr 1234";
                    lView.rtxText.SelectionStart = 7;
                    // The limit for the next variable is read from nudZeichenBegrenzung when it is
                    // inserted.
                    lView.nudZeichenBegrenzung.Value = 5;

                    // The message box is matched by the name of its form type rather than by type.
                    using (NcDialogBediener lHinweis = new NcDialogBediener(pForm => pForm.GetType().Name == "MessageBoxForm", pForm => pForm.Close()))
                    {
                        lView.EinfuegenVariable("Artikel -> Bezeichnung");
                        lHinweis.Pruefen();
                        // Pruefen passes even when no dialog ever appeared, so Bedient is checked
                        // to prove the message box was actually shown.
                        Assert.True(lHinweis.Bedient);
                    }
                    Assert.Equal("Nr 1234", lView.rtxText.Text);

                    // ein von Hand getipptes "#" ohne Variable: die Kette lässt sich nicht bilden
                    lView.rtxText.Text = "Nr #1234#";
                    // A '#'-enclosed text that is not a known variable makes SerialisiereTextKette
                    // return null.
                    Assert.Null(lView.SerialisiereTextKette());
                }
            });
        }

        #endregion

        #region Steuerelemente

        /// <summary>
        /// Controls with RechteAktiviert ask the rights manager for the key in RechteVerwaltung:
        /// VERSTECKT hides the control, VERWEIGERT leaves it visible but disabled, OK changes
        /// nothing.
        /// </summary>
        [Fact]
        public void RechteVersteckenUndSperrenDieSteuerelemente()
        {
            NcTestRechteverwaltung lRechte = new NcTestRechteverwaltung();
            lRechte.Rechte["Artikel/Loeschen"] = NeRechteStatus.VERSTECKT;
            lRechte.Rechte["Artikel/Preis"] = NeRechteStatus.VERWEIGERT;
            lRechte.Rechte["Artikel/Suchen"] = NeRechteStatus.OK;

            // MitUmgebung wraps AufGuiThread here, so the field is swapped on the test thread. It
            // is static and therefore also seen by the GUI thread, and it is restored only after
            // the GUI work has finished.
            MitUmgebung("mRechteverwaltung", lRechte, () => AufGuiThread(() =>
            {
                using (Form lForm = new Form())
                {
                    NcButton lLoeschen = new NcButton { Name = "btnLoeschen", RechteAktiviert = true, RechteVerwaltung = "Artikel/Loeschen" };
                    NcTextBox lPreis = new NcTextBox { Name = "txtPreis", RechteAktiviert = true, RechteVerwaltung = "Artikel/Preis" };
                    NcComboBox lSuchen = new NcComboBox { Name = "cbxSuchen", RechteAktiviert = true, RechteVerwaltung = "Artikel/Suchen" };
                    // The table layout panel names a hidden right but has RechteAktiviert unset,
                    // so it must stay visible and enabled.
                    NcTableLayoutPanel lTabelle = new NcTableLayoutPanel { Name = "tlpOhneRechte", RechteVerwaltung = "Artikel/Loeschen" };
                    lForm.Controls.AddRange(new Control[] { lLoeschen, lPreis, lSuchen, lTabelle });
                    lForm.Show();

                    Assert.False(lLoeschen.Visible);
                    Assert.True(lPreis.Visible);
                    Assert.False(lPreis.Enabled);
                    Assert.True(lSuchen.Visible && lSuchen.Enabled);
                    Assert.True(lTabelle.Visible && lTabelle.Enabled);
                    // Exactly three queries, one per activated control; the table's key is never
                    // requested. The list is sorted so the query order does not matter.
                    Assert.Equal(new[] { "Artikel/Loeschen", "Artikel/Preis", "Artikel/Suchen" }, lRechte.Abfragen.OrderBy(pRecht => pRecht));
                }
            }));
        }

        /// <summary>
        /// A checkbox with Selbsthaltend keeps its state beyond its own lifetime: a new box created
        /// later with the same Name must start checked.
        /// </summary>
        [Fact]
        public void SelbsthaltendeCheckBoxBehaeltIhrenWert()
        {
            AufGuiThread(() =>
            {
                using (Form lForm = new Form())
                {
                    NcCheckBox lBox = new NcCheckBox { Name = "chkGuiTestSelbsthaltend", Selbsthaltend = true };
                    lForm.Controls.Add(lBox);
                    lForm.Show();
                    // The first form is disposed right after the box is checked, so the value must
                    // have been kept outside that control instance.
                    lBox.Checked = true;
                }

                using (Form lForm = new Form())
                {
                    NcCheckBox lBox = new NcCheckBox { Name = "chkGuiTestSelbsthaltend", Selbsthaltend = true };
                    lForm.Controls.Add(lBox);
                    lForm.Show();
                    Assert.True(lBox.Checked);
                }
            });
        }

        /// <summary>
        /// In enum mode the combo box lists the enum's names in declaration order and preselects
        /// the first; in Standard mode GetSelectedEnumEintrag returns null.
        /// </summary>
        [Fact]
        public void ComboBoxZeigtImEnumModusDieEnumWerte()
        {
            AufGuiThread(() =>
            {
                using (NcComboBox lBox = new NcComboBox { ComboBoxTyp = NcComboBox.NeComboBoxTyp.EnumComboBox, EnumTyp = typeof(NeDezimalTrenner) })
                {
                    Assert.Equal(new[] { "Punkt", "Komma" }, lBox.Items.Cast<object>().Select(pEintrag => pEintrag.ToString()));
                    Assert.Equal(NeDezimalTrenner.Punkt, lBox.GetSelectedEnumEintrag());

                    lBox.SetSelectedEnumEintrag(NeDezimalTrenner.Komma);
                    Assert.Equal(NeDezimalTrenner.Komma, lBox.GetSelectedEnumEintrag());

                    lBox.ComboBoxTyp = NcComboBox.NeComboBoxTyp.Standard;
                    Assert.Null(lBox.GetSelectedEnumEintrag());
                }
            });
        }

        /// <summary>
        /// The grid adds a numbering column and a selection checkbox column in front of the
        /// transfer object's columns. Only fields marked Angezeigt are shown; ID remains as a
        /// hidden column.
        /// </summary>
        [Fact]
        public void DataGridViewZeigtAngezeigteFelderMitNummerierungUndAuswahl()
        {
            AufGuiThread(() =>
            {
                // Preis marks Nettopreis as Angezeigt, which is why that column is visible.
                NcToArtikelPreis lErster = Preis(10);
                NcToArtikelPreis lZweiter = Preis(20);
                using (Form lForm = new Form())
                {
                    NcDataGridView lGrid = new NcDataGridView { Nummerierung = true, DatensatzAuswahl = true };
                    lForm.Controls.Add(lGrid);
                    lForm.Show();
                    lGrid.SetTOsAsDataSource(new object[] { lErster, lZweiter });

                    Assert.Equal(new[] { "Nummerierung", "DatensatzAuswahl", "Nettopreis", "ID" },
                        lGrid.Columns.Cast<DataGridViewColumn>().OrderBy(pSpalte => pSpalte.DisplayIndex).Select(pSpalte => pSpalte.Name));
                    Assert.False(lGrid.Columns["ID"].Visible);
                    Assert.Equal("Netto-Preis", lGrid.Columns["Nettopreis"].HeaderText);
                    // The numbering cells hold long values; boxed ints 1 and 2 would not be equal
                    // to them.
                    Assert.Equal(new object[] { 1L, 2L }, lGrid.Rows.Cast<DataGridViewRow>().Select(pZeile => pZeile.Cells["Nummerierung"].Value));
                    // With every row selected, all transfer objects are returned in row order.
                    Assert.Equal(new[] { lErster, lZweiter }, lGrid.GetTOsFromDataSource<NcToArtikelPreis>());

                    // EndEdit commits the unchecked cell before the selection is read again.
                    lGrid.Rows[0].Cells["DatensatzAuswahl"].Value = false;
                    lGrid.EndEdit();
                    Assert.Equal(new[] { lZweiter }, lGrid.GetTOsFromDataSource<NcToArtikelPreis>());

                    lGrid.AlleReihenDeSelektieren();
                    lGrid.EndEdit();
                    // With no row selected the result is an empty sequence, not null.
                    Assert.Empty(lGrid.GetTOsFromDataSource<NcToArtikelPreis>());

                    // eine leere Liste leert das Grid
                    lGrid.SetTOsAsDataSource(new object[0]);
                    Assert.Equal(0, lGrid.RowCount);
                    // After an empty data source the result is null, which differs from the empty
                    // result of a grid whose rows are all deselected.
                    Assert.Null(lGrid.GetTOsFromDataSource<NcToArtikelPreis>());
                }
            });
        }

        /// <summary>
        /// Shows only fields whose *Anzeigen flag is set and checks each node from the field's
        /// value. Only a click marked as user input (TreeViewAction.ByMouse) is written back to the
        /// configuration.
        /// </summary>
        [Fact]
        public void TKSelektorZeigtAnzuzeigendeFelderUndUebernimmtNurBenutzerauswahl()
        {
            AufGuiThread(() =>
            {
                // The first two constructor arguments are null; the third is a name string.
                NcTkPropKunden lKonfiguration = new NcTkPropKunden(null, null, "GuiTest");
                // Every property whose name ends in "Anzeigen" is switched off first, so only the
                // two set below remain visible.
                foreach (PropertyInfo lAnzeigen in typeof(NcTkPropKunden).GetProperties().Where(pProp => pProp.Name.EndsWith("Anzeigen")))
                {
                    lAnzeigen.SetValue(lKonfiguration, false, null);
                }
                lKonfiguration.AnredeAnzeigen = true;
                lKonfiguration.FirmaAnzeigen = true;
                // Firma starts false so the click below can be seen to change it.
                lKonfiguration.Firma = false;
                bool? lVorhanden = null;

                using (Form lForm = new Form())
                {
                    NcTestTKSelektor lSelektor = new NcTestTKSelektor();
                    // The event reports whether any field is shown; it must report true here.
                    lSelektor.TKPropGeandertEvent += pVorhanden => lVorhanden = pVorhanden;
                    lForm.Controls.Add(lSelektor);
                    lForm.Show();
                    lSelektor.TKPropLaden(lKonfiguration);

                    Assert.True(lVorhanden);
                    Assert.Equal(new[] { "Anrede:True", "Firma:False" }, lSelektor.Nodes.Cast<TreeNode>().Select(pKnoten => pKnoten.Text + ":" + pKnoten.Checked));

                    // Setting Checked from code raises AfterCheck with an unknown action, which
                    // must not change Anrede.
                    lSelektor.Nodes["Anrede"].Checked = false;
                    Assert.True(lKonfiguration.Anrede);

                    lSelektor.Anklicken(lSelektor.Nodes["Firma"]);
                    Assert.True(lKonfiguration.Firma);
                }
            });
        }

        /// <summary>
        /// The default style shows top-level items as tree nodes with their sub-items below;
        /// separators get no node. In Lexware style the tree is replaced by areas with one label
        /// per top-level item. Selecting an item raises its Click, and leaving it raises
        /// ItemLeaved.
        /// </summary>
        [Fact]
        public void AdvancedMenueZeigtItemsAlsBaumUndImLexwareStil()
        {
            AufGuiThread(() =>
            {
                using (Form lForm = new Form())
                {
                    NcAdvancedMenue lMenue = new NcAdvancedMenue();
                    lForm.Controls.Add(lMenue);
                    lForm.Show();

                    NcItem lArtikel = new NcItem("Artikel", "Artikel");
                    NcItem lImport = new NcItem("Import", "Import");
                    NcItem lKunden = new NcItem("Kunden", "Kunden");
                    List<string> lEreignisse = new List<string>();
                    lImport.Click += (pSender, pArgs) => lEreignisse.Add("Import");
                    lImport.ItemLeaved += (pSender, pArgs) => lEreignisse.Add("Import verlassen");
                    lKunden.Click += (pSender, pArgs) => lEreignisse.Add("Kunden");
                    lArtikel.SubItems.Add(lImport);
                    // The separator is a sub-item but must not appear among the tree nodes under
                    // Artikel.
                    lArtikel.SubItems.Add(new NcSeparator());
                    lMenue.AddItem(lArtikel);
                    lMenue.AddItem(lKunden);

                    TreeView lBaum = lMenue.Controls.OfType<TreeView>().Single();
                    Assert.Equal(new[] { "Artikel", "Kunden" }, lBaum.Nodes.Cast<TreeNode>().Select(pKnoten => pKnoten.Text));
                    Assert.Equal(new[] { "Import" }, lBaum.Nodes["Artikel"].Nodes.Cast<TreeNode>().Select(pKnoten => pKnoten.Text));

                    // Selecting a sub-item from code must raise its Click event.
                    lMenue.SelectedItem = lImport;
                    Assert.Same(lImport, lMenue.SelectedItem);
                    Assert.Equal(new[] { "Import" }, lEreignisse);

                    lMenue.Style = NeMenueStyle.Lexware;
                    lMenue.Invalidate();
                    Assert.Empty(lMenue.Controls.OfType<TreeView>());
                    // The labels are collected from all child areas and sorted, so the layout
                    // order of the areas does not matter.
                    Assert.Equal(new[] { "Artikel", "Kunden" }, lMenue.Controls.Cast<Control>().SelectMany(pBereich => pBereich.Controls.OfType<Label>()).Select(pKnopf => pKnopf.Text).OrderBy(pText => pText));

                    lMenue.SelectedItem = lKunden;
                    Assert.Same(lKunden, lMenue.SelectedItem);
                    // Distinct lets the check pass even if an event fires more than once, while
                    // keeping the order of first occurrences.
                    Assert.Equal(new[] { "Import", "Import verlassen", "Kunden" }, lEreignisse.Distinct());
                }
            });
        }

        /// <summary>
        /// The list's columns come from Elemente (an image column Icon and a text column Text);
        /// each entry becomes a row keyed by its name. Changing an element value after the entry
        /// was added must update the row.
        /// </summary>
        [Fact]
        public void IconListeZeigtEintraegeUndMeldetAuswahl()
        {
            AufGuiThread(() =>
            {
                using (Form lForm = new Form())
                {
                    NcIconListe lListe = new NcIconListe();
                    lForm.Controls.Add(lListe);
                    lForm.Show();
                    lListe.Elemente.Add(new NcListenEintragElement("Icon") { Typ = NeElementTypen.Bild });
                    lListe.Elemente.Add(new NcListenEintragElement("Text") { Typ = NeElementTypen.Text });

                    NcListenEintrag lArtikel = lListe.NeuerListenEintrag("Artikel");
                    lArtikel.Elemente["Text"].Value = "Artikel";
                    // The entry is added to Eintraege under the same key it was created with.
                    lListe.Eintraege.Add("Artikel", lArtikel);
                    NcListenEintrag lKunden = lListe.NeuerListenEintrag("Kunden");
                    lKunden.Elemente["Text"].Value = "Kunden";
                    lListe.Eintraege.Add("Kunden", lKunden);
                    List<string> lKlicks = new List<string>();
                    // The handler is attached only to Kunden; it records the newly selected entry
                    // and the previously selected one.
                    lKunden.OnClickListenEintragEvent += (pNeu, pAlt) => lKlicks.Add(pNeu.Name + "<" + (pAlt == null ? "" : pAlt.Name));

                    lArtikel.Elemente["Text"].Value = "Artikelstamm";
                    Assert.Equal(new object[] { "Artikelstamm", "Kunden" }, lListe.Rows.Cast<DataGridViewRow>().Select(pZeile => pZeile.Cells["Text"].Value));

                    lListe.ListenEintragSelektieren(lArtikel, false);
                    // Selecting Kunden with true must raise its event with Artikel as the previous
                    // entry.
                    lListe.ListenEintragSelektieren(lKunden, true);
                    Assert.Equal(new[] { "Kunden<Artikel" }, lKlicks);
                    Assert.Same(lKunden, lListe.SelektierterListenEintrag);

                    // Creating an entry under an existing key throws NexException.
                    Assert.Throws<NexException>(() => lListe.NeuerListenEintrag("Kunden"));
                    // Adding another element at this point also throws NexException.
                    Assert.Throws<NexException>(() => lListe.Elemente.Add(new NcListenEintragElement("Hinweis")));
                }
            });
        }

        /// <summary>
        /// Newest log line goes to index 0; a message added from another thread must also reach the
        /// list.
        /// </summary>
        [Fact]
        public void LogginListBoxZeigtNeueZeilenDesLoggersZuoberst()
        {
            AufGuiThread(() =>
            {
                // The logger is created on the GUI thread and assigned to the list before any
                // message is added.
                NcLogger lLogger = new NcLogger(string.Empty);
                using (Form lForm = new Form())
                {
                    NcLogginListBox lListe = new NcLogginListBox();
                    lListe.Logger = lLogger;
                    lForm.Controls.Add(lListe);
                    lForm.Show();

                    lLogger.AddMessage("Artikel importiert", this);
                    // The second message comes from a thread-pool thread.
                    Task lAusAnderemThread = Task.Run(() => lLogger.AddMessage("Kunden importiert", this));
                    DateTime lEnde = DateTime.Now.AddSeconds(10);
                    // The loop keeps the GUI thread's messages flowing while the task runs. If
                    // AddMessage marshals onto the control's thread, a plain wait here would block
                    // both threads until the deadline. The 10-second deadline keeps the loop
                    // finite.
                    while (!lAusAnderemThread.IsCompleted && DateTime.Now < lEnde)
                    {
                        Application.DoEvents();
                    }

                    Assert.True(lAusAnderemThread.IsCompleted);
                    Assert.Equal(2, lListe.Items.Count);
                    // Each entry contains its message in single quotes; the later message is
                    // first.
                    Assert.Contains("'Kunden importiert'", lListe.Items[0].ToString());
                    Assert.Contains("'Artikel importiert'", lListe.Items[1].ToString());
                }
            });
        }

        /// <summary>
        /// Double-clicking the value cell of a text item opens a text dialog; double-clicking a
        /// bool item toggles it in place. Trace from NcBoolWrapper(null): first click "ja", second
        /// "nein". Each of the three edits raises TextChanged once.
        /// </summary>
        [Fact]
        public void ZuweisungsGridBearbeitetTextUndWahrheitswert()
        {
            AufGuiThread(() =>
            {
                NcZuweisungsItem lText = new NcZuweisungsItem { EditArt = NeEditArt.Text, Value = "alt" };
                // An optional bool item starts with no value.
                NcZuweisungsItem lJaNein = new NcZuweisungsItem { EditArt = NeEditArt.Bool, Value = new NcBoolWrapper(null), EingabeIstOptional = true };
                List<string> lAnzeigen = new List<string>();
                using (Form lForm = new Form())
                {
                    NcTestZuweisungsGrid lGrid = new NcTestZuweisungsGrid();
                    int lGeaendert = 0;
                    lGrid.TextChanged += (pSender, pArgs) => lGeaendert++;
                    lForm.Controls.Add(lGrid);
                    lForm.Show();
                    // Each NcTestZuweisung becomes a row; its NaFeldInformation attributes name
                    // the columns "Feld" and "Wert".
                    lGrid.SetZuweisungen(new List<object> { new NcTestZuweisung { Feld = "Artikelnummer", Wert = lText }, new NcTestZuweisung { Feld = "Aktiv", Wert = lJaNein } });

                    using (NcDialogBediener lBediener = new NcDialogBediener(pForm => pForm is NcZuweisungsItemTextView, pForm =>
                    {
                        Finde<TextBox>(pForm, "txtText").Text = "neu";
                        Finde<Button>(pForm, "btnOk").PerformClick();
                    }))
                    {
                        // Only the text item opens a dialog, so only this call runs inside a
                        // Bediener.
                        lGrid.Doppelklicken("Wert", 0);
                        lBediener.Pruefen();
                    }

                    lGrid.Doppelklicken("Wert", 1);
                    lAnzeigen.Add(lJaNein.ToString());
                    lGrid.Doppelklicken("Wert", 1);
                    lAnzeigen.Add(lJaNein.ToString());
                    Assert.Equal(3, lGeaendert);
                }

                Assert.Equal("neu", lText.Value);
                Assert.Equal(new[] { "ja", "nein" }, lAnzeigen);
            });
        }

        #endregion

        #region Hilfen der Tests

        /// <summary>
        /// Static, so all tests share one job queue and one GUI thread for the life of the process.
        /// </summary>
        private static readonly BlockingCollection<Action> mGuiAuftraege = new BlockingCollection<Action>();
        private static Thread mGuiThread;

        /// <summary>
        /// Führt die Aktion auf dem einen GUI-Thread der Tests aus (höchstens 60 Sekunden)
        /// </summary>
        private static void AufGuiThread(Action pAktion)
        {
            // The lock ensures that only one GUI thread is created when several callers arrive at
            // once.
            lock (mGuiAuftraege)
            {
                if (mGuiThread == null)
                {
                    // GetConsumingEnumerable blocks until a job is queued, so the thread runs jobs
                    // one at a time, in queue order, for as long as the process lives.
                    mGuiThread = new Thread(() =>
                    {
                        foreach (Action lAuftrag in mGuiAuftraege.GetConsumingEnumerable())
                        {
                            lAuftrag();
                        }
                    });
                    // Being a background thread, it does not keep the process alive once the tests
                    // end. WinForms requires a single-threaded apartment for its controls.
                    mGuiThread.IsBackground = true;
                    mGuiThread.SetApartmentState(ApartmentState.STA);
                    mGuiThread.Start();
                }
            }

            // Failure and completion are handed back through these two captured locals.
            Exception lFehler = null;
            ManualResetEventSlim lFertig = new ManualResetEventSlim();
            mGuiAuftraege.Add(() =>
            {
                try
                {
                    pAktion();
                }
                catch (Exception lEx)
                {
                    lFehler = lEx;
                }
                finally
                {
                    lFertig.Set();
                }
            });
            // On timeout the job keeps running on the GUI thread, and later jobs queue behind it
            // until it ends.
            if (!lFertig.Wait(60000))
            {
                throw new TimeoutException("Der GUI-Test ist nicht in 60 Sekunden fertig geworden.");
            }
            if (lFehler != null)
            {
                // ExceptionDispatchInfo rethrows the GUI thread's exception on the caller's thread
                // with its original stack trace.
                ExceptionDispatchInfo.Capture(lFehler).Throw();
            }
        }

        /// <summary>
        /// Setzt für die Dauer der Aktion einen eigenen Dienst in NcEnvironment (z.B. die Rechteverwaltung)
        /// </summary>
        private static void MitUmgebung(string pFeld, object pDienst, Action pAktion)
        {
            // pFeld must name a non-public static field of NcEnvironment; otherwise GetField
            // returns null and GetValue throws a NullReferenceException.
            FieldInfo lFeld = typeof(NcEnvironment).GetField(pFeld, BindingFlags.NonPublic | BindingFlags.Static);
            object lBisher = lFeld.GetValue(null);
            lFeld.SetValue(null, pDienst);
            try
            {
                pAktion();
            }
            finally
            {
                // The previous value is put back in finally, so a failing action does not leave
                // the test service in place.
                lFeld.SetValue(null, lBisher);
            }
        }

        private static T Finde<T>(Control pBehaelter, string pName) where T : Control
        {
            // Searches all nested children by Name; Single throws if there are none or several,
            // and the cast throws if the control has another type.
            return (T)pBehaelter.Controls.Find(pName, true).Single();
        }

        private static NcTextAttribut Variable(string pVariable, NeTextAttributZeichenSchreibweise pSchreibweise, NeDezimalTrenner pTrenner)
        {
            // pVariable uses the "Type -> Field" form that TextZusammensetzen matches against
            // transfer objects.
            return new NcTextAttribut { AttributTyp = NeTextAttributTyp.Variable, VariablenText = pVariable, ZeichenSchreibweise = pSchreibweise, DezimalTrenner = pTrenner };
        }

        private static NcToArtikelPreis Preis(double pNettopreis)
        {
            NcToArtikelPreis lPreis = new NcToArtikelPreis { Nettopreis = pNettopreis };
            // Marks Nettopreis as Angezeigt on the object's own TK, so grids that read it show the
            // column.
            lPreis.Tk.Nettopreis = NeToMemberStatus.Angezeigt;
            return lPreis;
        }

        /// <summary>
        /// Bedient einen modalen Dialog, sobald er angezeigt wird; schließt ihn spätestens nach 20 Sekunden
        /// </summary>
        private class NcDialogBediener : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer raises Tick through the message loop of the thread that
            /// created it. Ticks therefore run only while that thread pumps messages, for example
            /// inside a modal ShowDialog.
            /// </summary>
            private readonly System.Windows.Forms.Timer mTimer = new System.Windows.Forms.Timer();
            /// <summary>
            /// The 20 seconds count from construction of the Bediener, not from when the dialog
            /// appears.
            /// </summary>
            private readonly DateTime mEnde = DateTime.Now.AddSeconds(20);
            /// <summary>
            /// Holds the first failure, which Pruefen rethrows.
            /// </summary>
            private Exception mFehler;

            public bool Bedient { get; private set; }

            public NcDialogBediener(Func<Form, bool> pErkennen, Action<Form> pAktion)
            {
                mTimer.Interval = 50;
                mTimer.Tick += (pSender, pArgs) =>
                {
                    // Takes the first visible open form the predicate accepts; no match means the
                    // dialog is not open yet, or is already closed.
                    Form lDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(pForm => pForm.Visible && pErkennen(pForm));
                    if (lDialog == null)
                    {
                        return;
                    }
                    // The action runs only once; after that, ticks only wait for the dialog to
                    // close by itself until the deadline.
                    if (Bedient && DateTime.Now < mEnde)
                    {
                        return;
                    }
                    if (Bedient)
                    {
                        // Past the deadline, a timeout is recorded unless an earlier error exists,
                        // and the dialog is closed so the modal call returns.
                        mFehler = mFehler ?? new TimeoutException("Der Dialog wurde nicht geschlossen.");
                        lDialog.Close();
                        return;
                    }
                    // Bedient is set before the action runs, so a tick that fires inside a nested
                    // message loop started by the action does not run it again.
                    Bedient = true;
                    try
                    {
                        pAktion(lDialog);
                    }
                    catch (Exception lEx)
                    {
                        // A failing action is recorded and its dialog closed, so the blocked modal
                        // call can return.
                        mFehler = lEx;
                        lDialog.Close();
                    }
                };
                mTimer.Start();
            }

            /// <summary>
            /// Must be called after the modal call has returned. Stops the timer and rethrows any
            /// recorded failure; if no dialog ever matched, it throws nothing.
            /// </summary>
            public void Pruefen()
            {
                mTimer.Stop();
                if (mFehler != null)
                {
                    ExceptionDispatchInfo.Capture(mFehler).Throw();
                }
            }

            public void Dispose()
            {
                mTimer.Dispose();
            }
        }

        /// <summary>
        /// Seite, die meldet, wann sie angezeigt wird, und das Verlassen verweigern kann
        /// </summary>
        private class NcTestSeite : UserControl, NiBenachrichtigungsControl
        {
            /// <summary>
            /// Counts calls to OnControlAngezeigt.
            /// </summary>
            public int Angezeigt { get; private set; }
            public bool DarfVerlassen { get; set; } = true;

            public void OnControlAngezeigt()
            {
                Angezeigt++;
            }

            /// <summary>
            /// Both overloads return the same flag, so the veto does not depend on
            /// pSpeichernAbfragen.
            /// </summary>
            public bool BeforeControlVerlassen()
            {
                return DarfVerlassen;
            }

            public bool BeforeControlVerlassen(bool pSpeichernAbfragen)
            {
                return DarfVerlassen;
            }
        }

        /// <summary>
        /// Wizardseite mit festem Status
        /// </summary>
        private class NcTestWizardSeite : UserControl, NiWizardDataView
        {
            /// <summary>
            /// Each page has a fixed name and status: GetDaten returns the name, and SetDaten and
            /// StatusErmitteln change nothing.
            /// </summary>
            private readonly string mName;

            public NcTestWizardSeite(string pName, NeEinstellungenStatus pStatus)
            {
                mName = pName;
                Status = pStatus;
            }

            public string WizardZustandName { get { return mName; } }
            /// <summary>
            /// Beschreibung is "Seite " followed by the name; Bezeichnung is the name itself.
            /// </summary>
            public string Beschreibung { get { return "Seite " + mName; } }
            public string Bezeichnung { get { return mName; } }
            public NeEinstellungenStatus? Status { get; private set; }

            public object GetDaten()
            {
                return mName;
            }

            public void SetDaten(object pDaten)
            {
            }

            public void StatusErmitteln()
            {
            }
        }

        /// <summary>
        /// Wizardmodell mit zwei Seiten, wie es ein Plug-in schreibt
        /// </summary>
        private class NcTestWizardModel : NcWizardModel
        {
            /// <summary>
            /// Two pages with different statuses: Adresse Ok, Zahlung Warnung.
            /// </summary>
            private readonly NcTestWizardSeite mAdresse = new NcTestWizardSeite("Adresse", NeEinstellungenStatus.Ok);
            private readonly NcTestWizardSeite mZahlung = new NcTestWizardSeite("Zahlung", NeEinstellungenStatus.Warnung);

            /// <summary>
            /// Passes null to the base constructor. The state list, first, last and current state
            /// are set here, with the wizard starting on Adresse.
            /// </summary>
            public NcTestWizardModel()
                : base(null)
            {
                WizardZustaende = new List<string> { "Adresse", "Zahlung" };
                ErsterWizardZustand = "Adresse";
                LetzterWizardZustand = "Zahlung";
                AktuellerWizardZustand = "Adresse";
            }

            public override void WizardZustaendeUndViewsErstellen()
            {
                // Clearing first lets the method run more than once without adding the two keys
                // twice.
                mWizardZustaendeMitViews.Clear();
                mWizardZustaendeMitViews.Add("Adresse", mAdresse);
                mWizardZustaendeMitViews.Add("Zahlung", mZahlung);
            }

            /// <summary>
            /// With only two pages, "next" always sets Zahlung before the base logic runs.
            /// </summary>
            public override void ZuNaechstemWizardZustandWechseln(object pDaten)
            {
                AktuellerWizardZustand = "Zahlung";
                base.ZuNaechstemWizardZustandWechseln(pDaten);
            }

            /// <summary>
            /// "Previous" always sets Adresse before the base logic runs.
            /// </summary>
            public override void ZuLetztemWizardZustandWechseln(object pDaten)
            {
                AktuellerWizardZustand = "Adresse";
                base.ZuLetztemWizardZustandWechseln(pDaten);
            }
        }

        private class NcTestWizardController : NcWizardController
        {
            /// <summary>
            /// Sets the protected model and view fields, with the view built from the same model,
            /// and then calls Initialisieren last.
            /// </summary>
            public NcTestWizardController(NcTestWizardModel pModel)
            {
                mModel = pModel;
                mView = new NcWizardView(pModel);
                Initialisieren();
            }
        }

        /// <summary>
        /// Eine Zeile des Zuweisungsgrids
        /// </summary>
        public class NcTestZuweisung
        {
            [NaFeldInformation("Feld")]
            public string Feld { get; set; }

            [NaFeldInformation("Wert")]
            public NcZuweisungsItem Wert { get; set; }
        }

        /// <summary>
        /// Zuweisungsgrid, in dem der Test wie der Benutzer doppelklickt oder den Knopf "..." anklickt
        /// </summary>
        private class NcTestZuweisungsGrid : NcZuweisungsGrid
        {
            /// <summary>
            /// Picks the non-button column named pSpalte, since a button column may share the name.
            /// It makes that cell current and calls the protected OnCellDoubleClick directly,
            /// without any mouse input.
            /// </summary>
            public void Doppelklicken(string pSpalte, int pZeile)
            {
                DataGridViewColumn lSpalte = Columns.Cast<DataGridViewColumn>().First(pS => pS.Name == pSpalte && !(pS is DataGridViewButtonColumn));
                CurrentCell = Rows[pZeile].Cells[lSpalte.Index];
                OnCellDoubleClick(new DataGridViewCellEventArgs(lSpalte.Index, pZeile));
            }

            /// <summary>
            /// Counterpart to Doppelklicken that targets the button column with the given name and
            /// raises OnCellClick.
            /// </summary>
            public void KnopfAnklicken(string pSpalte, int pZeile)
            {
                DataGridViewColumn lKnopf = Columns.Cast<DataGridViewColumn>().First(pS => pS.Name == pSpalte && pS is DataGridViewButtonColumn);
                CurrentCell = Rows[pZeile].Cells[lKnopf.Index];
                OnCellClick(new DataGridViewCellEventArgs(lKnopf.Index, pZeile));
            }
        }

        /// <summary>
        /// TK-Selektor, in dem der Test wie der Benutzer einen Knoten anklickt
        /// </summary>
        private class NcTestTKSelektor : NcTKSelektor
        {
            /// <summary>
            /// Toggling Checked raises AfterCheck with an unknown action; the explicit call then
            /// raises it again marked ByMouse, which the selector treats as a user choice.
            /// </summary>
            public void Anklicken(TreeNode pKnoten)
            {
                pKnoten.Checked = !pKnoten.Checked;
                OnAfterCheck(new TreeViewEventArgs(pKnoten, TreeViewAction.ByMouse));
            }
        }

        #endregion
    }
}
