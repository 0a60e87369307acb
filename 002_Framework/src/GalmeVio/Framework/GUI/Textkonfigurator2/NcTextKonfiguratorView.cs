/*
 * A Windows Forms control for building a text chain out of literal text and variables. The user
 * types into rtxText and inserts entries from lbxVariablen, and each entry appears as a grey,
 * protected "#name#" block. mTextAttributListe holds one attribute per block, in the order the
 * blocks appear, and GetVariablenPosition maps the caret to an index in that list by counting the
 * '#' characters before it, so every insert and delete must change text and list together. A model
 * passed to the constructor supplies the variable names and an existing chain through two events,
 * and clicking a block loads its settings into the panel, whose handlers write back to the
 * attribute at mVariableNr. ErstelleTextKette turns text and list into mTextKette and raises
 * mErstelleTextKetteEvent, and the length checks count literal characters plus each variable's
 * MaximaleAnzahlZeichen against mMaxTextLaenge.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using GalmeVio.Framework.Diagnose;
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.TextKonfigurator;
using GalmeVio.Framework.GUI.Steuerelemente;
using System.Drawing;
using System.Linq;

namespace GalmeVio.Framework.GUI.Textkonfigurator2
{
    /// <summary>
    /// User control hosting the edit box, the variable list and the panel of per-variable settings;
    /// all state lives in the fields below and in the controls themselves.
    /// </summary>
    public class NcTextKonfiguratorView : UserControl
    {
        #region Private
        private bool mRtfBoxMehrzeilenAktivieren = true; // Mehrzeilen in der Textbox erlauben
        private bool mMatchcodeEinstellungenAktivieren = true; // Matchcode Tools anzeigen lassen?
        /// <summary>
        /// Set to true by rtxText_Click when the caret lands on a protected variable block and back
        /// to false elsewhere; the settings handlers (radio buttons, numeric box) only write to an
        /// attribute while it is true.
        /// </summary>
        private bool mVariablenModus = false; // Variablenmodus kennzeichnet, ob das System einen Textbaustein auf eine Variable projeziertm oder ob er sich in der Textbox-Konstruktion befindet
        /// <summary>
        /// Index into mTextAttributListe of the variable selected by the last click, or -1 when the
        /// click was on plain text; the settings handlers check it against -1 before indexing.
        /// </summary>
        private int mVariableNr = -1; // erhält die Nummer des ausgewählten TK-Attributs
        /// <summary>
        /// Default limit for the whole chain; it matches the designer's Maximum of 35 on
        /// nudZeichenBegrenzung until MaxTextLaenge is set.
        /// </summary>
        private int mMaxTextLaenge = 35;
        /// <summary>
        /// The n-th entry belongs to the n-th "#...#" block in rtxText; ErstelleTextKette, the
        /// delete paths and the click handler all index it by block position, so an entry out of
        /// step with the text picks up the wrong variable's settings.
        /// </summary>
        private List<NcTextAttribut> mTextAttributListe = new List<NcTextAttribut>(); // diese Liste erhält die selektierten TK Attribute
        /// <summary>
        /// The same instance is cleared and refilled by every ErstelleTextKette call and returned
        /// to the caller, so a chain obtained earlier changes on the next call; setting
        /// MaxTextLaenge replaces it with a new instance.
        /// </summary>
        private NcTextKette mTextKette = new NcTextKette(35, null); // diese Textkette wird erstellt, wenn der Dialog geöffnet wird
        /// <summary>
        /// Raised at the end of ErstelleTextKette with the finished chain; the call there is made
        /// directly, so a handler must be attached, otherwise the exception lands in that method's
        /// catch and it returns null.
        /// </summary>
        public event ErstelleTextKette mErstelleTextKetteEvent;
        #endregion

        #region Properties
        /// <summary>
        /// Total character limit used by the length checks and as the ceiling of the per-variable
        /// numeric box.
        /// </summary>
        public int MaxTextLaenge
        {
            get { return mMaxTextLaenge; }
            // Setting the limit also replaces mTextKette with an empty chain of the new size and
            // caps nudZeichenBegrenzung, so a single variable can never be given more characters
            // than the whole chain allows.
            set
            {
                mMaxTextLaenge = value;
                mTextKette = new NcTextKette(mMaxTextLaenge, null);

                nudZeichenBegrenzung.Maximum = mMaxTextLaenge;
            }
        }

        /// <summary>
        /// Switches between a one-line layout with the variable settings panel and a multi-line
        /// layout without it; the flag also decides whether any length limit applies, because
        /// PruefeGesamtLaenge returns true and GetGesamtLaenge returns 0 while it is false.
        /// </summary>
        public bool MatchcodeEinstellungenAktivieren
        {
            get { return mMatchcodeEinstellungenAktivieren; }
            set
            {
                mMatchcodeEinstellungenAktivieren = value;
                // One-line mode: no wrapping and a horizontal scroll bar, so the text stays on a
                // single line as the comment in rtxText_KeyDown on Return requires.
                if (mMatchcodeEinstellungenAktivieren)
                {
                    rtxText.WordWrap = false;
                    rtxText.ScrollBars = RichTextBoxScrollBars.ForcedHorizontal;
                    rtxText.Height = 40;
                    pnlMatchcodeEinstellungen.Visible = true;
                }
                else
                {
                    // Multi-line mode: wrapping text in a taller box and the matchcode panel
                    // hidden.
                    rtxText.WordWrap = true;
                    rtxText.ScrollBars = RichTextBoxScrollBars.ForcedVertical;
                    rtxText.Height = 147;
                    pnlMatchcodeEinstellungen.Visible = false;
                }
            }
        }
        #endregion

        #region Konstruktor
        /// <summary>
        /// The model is not stored; the view only hears from it through the two events wired here,
        /// and InitializeComponent must run first because both handlers write to controls.
        /// </summary>
        public NcTextKonfiguratorView(NcTextKonfiguratorModel pModel)
        {
            InitializeComponent();

            // Removing before adding keeps a handler from being attached twice if the same model
            // is handed to this control again, which would otherwise fill the list and the text
            // twice per event.
            pModel.mLadeVariablenEvent -= pModel_mVariablenLadenEvent;
            pModel.mLadeVariablenEvent += pModel_mVariablenLadenEvent;
            
            pModel.mLadeTextKetteEvent -= pModel_mLadeTextKetteEvent;
            pModel.mLadeTextKetteEvent += pModel_mLadeTextKetteEvent;
        }
        #endregion

        #region private Methoden

        /// <summary>
        /// Wird aufgerufen wenn ein Aufruf der Textkonstuktion vorhanden ist
        /// </summary>
        private void pModel_mVariablenLadenEvent(List<string> pTkListe)
        {
            // Replaces the list with the names the model provides; EinfuegenVariable later splits
            // the selected entry on " -> " and uses the part after it, so entries are expected in
            // that form (for example "01 -> Variable"). A null list throws on ToArray and is only
            // logged.
            try
            {
                lbxVariablen.Items.Clear();
                lbxVariablen.Items.AddRange(pTkListe.ToArray());
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion


        #region public Methoden

        /// <summary>
        /// Erstellt die Textkette und schreibt ihn in Xml-Format zurück
        /// </summary>
        /// <returns>gibt die construierte Textkette zurück</returns>
        public string SerialisiereTextKette()
        {
            // Returns null when the chain could not be built, otherwise the chain's own serialized
            // form.
            string xmlText = "";
            NcTextKette textKette = this.ErstelleTextKette();
            if (textKette == null)
                return null;
            xmlText = textKette.Serialisieren();
            return xmlText;
        }


        /// <summary>
        /// Rebuilds mTextKette from rtxText by walking it character by character: literal runs
        /// become Text attributes and each "#...#" block is replaced by the next entry of
        /// mTextAttributListe. Example "Nr #Kunde# x": "Nr " is flushed as a Text attribute of
        /// length 3 at the first '#', attribute 0 is added, the characters up to the closing '#'
        /// are skipped, and " x" is added as the last Text attribute of length 2. Any exception,
        /// including too few list entries for the blocks found, yields null.
        /// </summary>
        public NcTextKette ErstelleTextKette()
        {
            try
            {
                string lText = rtxText.Text;

                string lStringText = "";
                string lZeichen = "";
                int lTextLaenge = lText.Length;
                // Counts the blocks met so far; starting at -1 makes the first block use list
                // entry 0.
                int lVariablenNr = -1;
                // lVariablenTextEnde flips on every '#', so odd '#' characters open a block and
                // even ones close it; lVariablenTextStart marks being inside a block, where
                // characters are skipped.
                bool lVariablenTextEnde = false;
                bool lVariablenTextStart = false;
                // Clearing first keeps repeated calls from appending to the previous result.
                mTextKette.TextAttribute.Clear();
                for (int n = 0; n < lTextLaenge; n++)
                {
                    lZeichen = lText.Substring(n, 1);
                    if (lZeichen == "#")
                    {
                        if (!lVariablenTextEnde)
                        {
                            lVariablenTextEnde = true;
                            lVariablenTextStart = true;
                        }
                        else
                        {
                            lVariablenTextEnde = false;
                            lVariablenTextStart = false;
                            lZeichen = lText.Substring(n, 1);
                        }
                    }

                    // Variable gefunden
                    if (lZeichen == "#")
                    {
                        // Only an opening '#' reaches here with lVariablenTextStart true; a
                        // closing '#' has just reset it and adds nothing.
                        if (lVariablenTextStart)
                        {
                            // Variablenurtext einfügen
                            if (!string.IsNullOrEmpty(lStringText))
                            {
                                // A literal run of exactly one space is stored as the
                                // "<Leerzeichen>" placeholder, which pModel_mLadeTextKetteEvent
                                // turns back into a space when loading.
                                if (lStringText == " ")
                                {
                                    lStringText = "<Leerzeichen>";
                                }
                                NcTextAttribut lTextAttribut = new NcTextAttribut();
                                lTextAttribut.AttributTyp = NeTextAttributTyp.Text;
                                lTextAttribut.MaximaleAnzahlZeichen = lStringText.Length;
                                lTextAttribut.Text = lStringText;
                                lTextAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Normal;
                                mTextKette.TextAttributHinzufuegen(lTextAttribut);
                                lStringText = "";
                            }
                            lVariablenNr++;
                            mTextKette.TextAttributHinzufuegen(mTextAttributListe[lVariablenNr]);
                        }
                    }

                    if (lZeichen != "#")
                    {
                        // Characters inside a block are the displayed variable name and are not
                        // copied; the variable is represented only by its list attribute.
                        if (!lVariablenTextStart)
                        {
                            lStringText = lStringText + lZeichen;
                        }
                    }

                    // Urtext am Schluss einfügen
                    if (n == lTextLaenge - 1)
                    {
                        NcTextAttribut lTextAttribut = new NcTextAttribut();
                        lTextAttribut.AttributTyp = NeTextAttributTyp.Text;
                        lTextAttribut.MaximaleAnzahlZeichen = lStringText.Length;
                        lTextAttribut.Text = lStringText;
                        lTextAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Normal;
                        mTextKette.TextAttributHinzufuegen(lTextAttribut);
                        lStringText = "";
                    }
                }
                mErstelleTextKetteEvent(mTextKette);
                return mTextKette;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Wird aufgerufen wenn vom Model eine Textkette bereit gestellt wird
        /// </summary>
        private void pModel_mLadeTextKetteEvent(NcTextKette pTextKette)
        {
            // Loads a chain supplied by the model: it rebuilds the display text and
            // mTextAttributListe in one pass, then shades and protects every "#...#" block in a
            // second pass over the same string. Exceptions inside the inner try are dropped
            // without logging, leaving whatever text and list had been built up to that point.
            try
            {
                try
                {
                    rtxText.Text = "";
                    // Text and list are emptied together so the list again holds exactly the
                    // variables of the chain being loaded.
                    mTextAttributListe.Clear();
                    int lVariablenZaehler = 0;
                    string lText = "";
                    bool lVariablenTextStart = false;
                    foreach (NcTextAttribut lTextAttribut in pTextKette.TextAttribute)
                    {
                        if (lTextAttribut.AttributTyp == NeTextAttributTyp.Text)
                        {
                            // Reverses the placeholder written by ErstelleTextKette for a
                            // single-space run.
                            if (lTextAttribut.Text == "<Leerzeichen>")
                            {
                                lText = lText + " ";
                            }
                            else
                            {
                                lText = lText + lTextAttribut.Text;
                            }
                        }
                        else
                        {
                            // A variable attribute is shown by the part of its VariablenText after
                            // " -> ": "01 -> Variable" becomes "01;Variable", splits into two
                            // parts and is displayed as "#Variable#". Text without " -> " leaves
                            // one part, index 1 throws and the load stops in the inner catch.
                            string lVariablenText = lTextAttribut.VariablenText;
                            lVariablenText = lVariablenText.Replace(" -> ", ";");
                            string[] lVariablenTextDaten = lVariablenText.Split(';');
                            lVariablenText = string.Format("#{0}#", lVariablenTextDaten[1]);
                            lText = lText + lVariablenText;
                            // The counter equals the current list size, so this appends; list
                            // order therefore follows the chain's attribute order, which is also
                            // the block order in the text.
                            mTextAttributListe.Insert(lVariablenZaehler, lTextAttribut);
                            lVariablenZaehler++;
                        }
                    }
                    // The text is put into the box before the second pass because Select and the
                    // selection properties work on the box contents, using the positions found in
                    // lText.
                    rtxText.Text = lText;

                    // Formatierungen in der fertigen Textkette markieren/ wiederherstellen
                    {
                        string lZeichen = "";
                        {
                            int lPositionStart = 0;
                            {
                                int lPositionEnd = 0;
                                {
                                    for (int n = 0; n < lText.Length; n++)
                                    {
                                        lZeichen = lText.Substring(n, 1);
                                        // Same odd/even pairing of '#' as in ErstelleTextKette:
                                        // the first '#' of a pair remembers its position, the
                                        // second selects the whole block including both markers.
                                        if (lZeichen == "#")
                                        {
                                            if (!lVariablenTextStart)
                                            {
                                                lVariablenTextStart = true;
                                                lPositionStart = n;
                                            }
                                            else
                                            {
                                                lVariablenTextStart = false;
                                                lPositionEnd = n;
                                                rtxText.Select(lPositionStart, lPositionEnd - lPositionStart + 1);
                                                rtxText.SelectionBackColor = Color.LightGray;
                                                // Protection is what rtxText_KeyDown and
                                                // rtxText_Click test to recognise a variable block,
                                                // and it stops the user from typing inside the name.
                                                rtxText.SelectionProtected = true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
        }

        /// <summary>
        /// Creates the attribute for a newly inserted variable with defaults (normal case, point as
        /// decimal separator, limit 0) and the list box's current text. It is inserted at
        /// GetVariablenPosition, the number of complete blocks before the caret, so it must run
        /// before the new block is pasted; otherwise the '#' characters of the new block would be
        /// counted as well.
        /// </summary>
        private void AktualisiereVariablenListe()
        {
            try
            {
                NcTextAttribut lTextAttribut = new NcTextAttribut();
                lTextAttribut.AttributTyp = NeTextAttributTyp.Variable;
                lTextAttribut.ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Normal;
                lTextAttribut.DezimalTrenner = NeDezimalTrenner.Punkt;
                lTextAttribut.MaximaleAnzahlZeichen = 0;
                lTextAttribut.VariablenText = lbxVariablen.Text;
                int lVariablenNr = GetVariablenPosition();
                mTextAttributListe.Insert(lVariablenNr, lTextAttribut);
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
        }

        /// <summary>
        /// Überwacht alle Tastaturanschläge während der Eingabe im RichtextBox 
        /// und verhindert, dass editierte TK-Werte bearbeitet werden können.
        /// </summary>
        private void rtxText_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs before the key reaches the box, so the text and caret read here are the state
            // before the key takes effect. The handler keeps the '#' markers and the attribute
            // list consistent with what the user types.
            try
            {
                // Arrow keys only move the caret and are passed through unchanged, skipping all
                // checks below.
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right)
                {
                    return;
                }

                // Steuerung im RTB unterdrücken
                if (e.KeyData == Keys.RControlKey || e.KeyValue == 17)
                {
                    e.SuppressKeyPress = true;
                    return;
                }

                // Alt unterdrücken
                if (e.KeyData == Keys.Alt || e.KeyValue == 18)
                {
                    e.SuppressKeyPress = true;
                    return;
                }

                // The name of KeyData is compared so that a press of Shift alone is suppressed
                // while Shift combined with another key is not.
                string lKey = e.KeyData.ToString();
                if (lKey == "ShiftKey, Shift")
                {
                    e.SuppressKeyPress = true;
                    return;
                }

                // Ende unterdrücken
                if (e.KeyValue == 35)
                {
                    // The key is suppressed and the caret placed at the end of the text directly
                    // instead.
                    e.SuppressKeyPress = true;
                    rtxText.SelectionStart = rtxText.Text.Length;
                }

                // Falls der gesamte Text markiert ist mit Strg. + A, 
                // und die Delete-Taste gedrückt wird
                if (rtxText.SelectionLength == rtxText.Text.Length)
                {
                    if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                    {
                        mTextAttributListe.Clear();

                        rtxText.Text = "";
                        rtxText.SelectAll();
                        // richten die Variablenfarben auf den Defaultwert
                        rtxText.SelectionBackColor = Color.White;
                        //richten die Wikung des Symbols Selection Protected auf den Defaultwert
                        rtxText.SelectionProtected = false;

                    }
                }

                // setzt die Clipboard-Daten auf null
                Clipboard.Clear();

                // Variablen-Suchraster-Settings
                int lSelStart = rtxText.SelectionStart;

                string lText = rtxText.Text;

                // Falls das TK-Zeichen (#) vor einer Variable editiert werden soll
                // Backspace oder Delete unterdrücken
                if (lSelStart != 0 && lSelStart < lText.Length && lText.Substring(lSelStart - 1, 1) == "#" && lText.Substring(lSelStart, 1) == "#" && e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)
                {
                    e.SuppressKeyPress = true;
                    string lInsertChar = Convert.ToChar(e.KeyValue).ToString();

                    if (lInsertChar.Length > 1)
                    {
                        return;
                    }

                    rtxText.Select(lSelStart, 1);
                    rtxText.SelectionProtected = false;
                    rtxText.Select(lSelStart, 0);
                    Clipboard.Clear();
                    Clipboard.SetText(lInsertChar);
                    rtxText.Paste();

                    rtxText.Select(lSelStart, 1);
                    rtxText.SelectionProtected = false;
                    rtxText.SelectionBackColor = Color.White;
                    rtxText.Select(lSelStart + 1, 1);
                    rtxText.SelectionProtected = true;

                }

                // Same insertion as above for a caret at position 0 in front of a block that
                // starts the text, so a character can be typed before the first variable.
                if (lSelStart == 0 && lSelStart < lText.Length && lSelStart == 0 && lText.Substring(lSelStart, 1) == "#" && e.KeyCode != Keys.Back && e.KeyCode != Keys.Delete)
                {

                    rtxText.Select(lSelStart, 1);
                    rtxText.SelectionProtected = false;
                    rtxText.Select(lSelStart, 0);
                    Clipboard.Clear();
                    string lInsertChar = Convert.ToChar(e.KeyValue).ToString();
                    Clipboard.SetText(lInsertChar);
                    rtxText.Paste();

                    rtxText.Select(lSelStart, 1);
                    rtxText.SelectionProtected = false;
                    rtxText.SelectionBackColor = Color.White;
                    rtxText.Select(lSelStart + 1, lInsertChar.Length);
                    rtxText.SelectionProtected = true;

                }

                // In one-line mode the text must fit the limit: the pending character is counted
                // as 1 extra. Example: limit 35, 30 literal characters and one variable with limit
                // 4 give 30 + 4 + 1 = 35, which counts as exceeded because the check rejects
                // totals equal to the limit, so the message appears and the last edit is undone.
                if (mMatchcodeEinstellungenAktivieren)
                {
                    // Return verhindern, da das zur Sprunganzeige in der Matchcodeanzeige 
                    //verwendet wird (es muss ohnehin maximal 1 Textzeile herhalten). 
                    //Ist Return enthalten, dann springt die Maske immer an den Anfang, unabhängig von der Zeichenzahl.
                    if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return || e.KeyValue == 35 || e.KeyValue == 91 || e.KeyValue == 93)
                    {
                        e.SuppressKeyPress = true;
                    }

                    // PrüfGesamtLänge() anzeigen und Blockieren callen
                    if (!PruefeGesamtLaenge(mMaxTextLaenge, 1))
                    {
                        MessageBox.Show(String.Format("Maximale Zeichenlänge von {0} wurde überschritten!", mMaxTextLaenge));
                        rtxText.Undo();
                    }
                    else
                    {
                        // On success the caret is put back where it was before the checks.
                        rtxText.SelectionStart = lSelStart;
                    }
                }

                // Ende-, Windows- und Kontextmenü-Taste unterdrücken
                if (e.KeyValue == 35 || e.KeyValue == 91 || e.KeyValue == 93)
                {
                    e.SuppressKeyPress = true;
                }

                // Taken before the deletion below, while the selected block is still in the text,
                // so the index matches the attribute that belongs to it.
                int lAktuellerVariablenWert = GetVariablenPosition();

                // Backspace/ Delete: eine geschützte Auswahl mit genau 2 "#"-Zeichen (eine Variable) wird entfernt
                if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
                {
                    if (ZeichenZaehlen(rtxText.SelectedText, '#') == 2)
                    {
                        if (ZeichenZaehlen(rtxText.SelectedText, '#') == 2 && rtxText.SelectionProtected)
                        {
                            rtxText.SelectionProtected = false;
                            mTextAttributListe.RemoveAt(lAktuellerVariablenWert);
                            rtxText.Cut();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Fügt eine Variable in den RichtextBox ein
        /// </summary>
        private void btnAddVariable_Click(object sender, EventArgs e)
        {
            try
            {
                // The list box text is the selected entry; EinfuegenVariable reads the name after
                // " -> " from it.
                EinfuegenVariable(lbxVariablen.Text);
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
        }

        /// <summary>
        /// Ermittelt die gesamte Zeichenlänge der eingegebenen Textbausteine zuzüglich der einzufügenden Variable
        /// </summary>
        /// <param name="pMaxLaenge">maximal zulässige Länge gesamt</param>
        /// <param name="pZusaetzlicheLaenge">Länge, die zusätzlich (minimal) benötigt wird (z.B. für einzufügende Variable</param>
        /// <returns>beinhaltet wieviele Zeichen verwendet werden</returns>
        public int GetGesamtLaenge(int pMaxLaenge, int pZusaetzlicheLaenge)
        {
            try
            {
                if (mMatchcodeEinstellungenAktivieren)
                {
                    int lLaengeGesamt = rtxText.Text.Length;
                    int lLaengeVariablen = 0;
                    string lText = rtxText.Text;
                    string lZeichen = "";
                    bool lStartMarkierung = false;
                    int lAbzug = 0;
                    int lStart = 0;
                    int lEnd = 0;
                    //macht die Längenzählung nur auf den Urtext bezogen
                    for (int n = 0; n < lText.Length; n++)
                    {
                        lZeichen = lText.Substring(n, 1);
                        if (lZeichen == "#")
                        {
                            if (!lStartMarkierung)
                            {
                                lStartMarkierung = true;
                                lStart = n;
                            }
                            else
                            {
                                lStartMarkierung = false;
                                lEnd = n;
                                lAbzug = lAbzug + (lEnd - lStart + 1);
                            }
                        }
                    }

                    // From here lAbzug holds the opposite: the number of literal characters
                    // outside any block.
                    lAbzug = lText.Length - lAbzug;
                    // Variablen Textbausteine anrechnen
                    foreach (NcTextAttribut lTextAttribut in mTextAttributListe)
                    {
                        // A variable counts with its limit, not with its displayed name; a limit
                        // of 0 adds nothing.
                        lLaengeVariablen += lTextAttribut.MaximaleAnzahlZeichen;
                    }
                    lLaengeGesamt = lAbzug + lLaengeVariablen + pZusaetzlicheLaenge;
                    return lLaengeGesamt;
                }
                else
                {
                    return 0;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Überprüft, ob die maximal erlaubte Zeichenlänge überschritten wird
        /// </summary>
        /// <param name="pMaxLaenge">maximal zulässige Länge gesamt</param>
        /// <param name="pZusaetzlicheLaenge">Länge, die zusätzlich, also minimal benötigt wird (z.B. für einzufügende Variable</param>
        /// <returns>false falls überschritten</returns>
        public bool PruefeGesamtLaenge(int pMaxLaenge, int pZusaetzlicheLaenge)
        {
            try
            {
                if (mMatchcodeEinstellungenAktivieren)
                {
                    int lLaengeGesamt = rtxText.Text.Length;
                    int lLaengeVariablen = 0;
                    string lText = rtxText.Text;
                    string lZeichen = "";
                    bool lStartMarkierung = false;
                    int lAbzug = 0;
                    int lStart = 0;
                    int lEnd = 0;
                    //macht die Längenzählung nur auf den Urtext bezogen
                    for (int n = 0; n < lText.Length; n++)
                    {
                        lZeichen = lText.Substring(n, 1);
                        if (lZeichen == "#")
                        {
                            if (!lStartMarkierung)
                            {
                                lStartMarkierung = true;
                                lStart = n;
                            }
                            else
                            {
                                lStartMarkierung = false;
                                lEnd = n;
                                lAbzug = lAbzug + (lEnd - lStart + 1);
                            }
                        }
                    }

                    lAbzug = lText.Length - lAbzug;
                    // Variablen Textbausteine anrechnen
                    foreach (NcTextAttribut lTextAttribut in mTextAttributListe)
                    {
                        lLaengeVariablen += lTextAttribut.MaximaleAnzahlZeichen;
                    }
                    lLaengeGesamt = lAbzug + lLaengeVariablen + pZusaetzlicheLaenge;
                    // Reaching the limit exactly already fails, e.g. 34 + 1 extra with a limit of
                    // 35.
                    if (lLaengeGesamt >= mMaxTextLaenge)
                    {
                        return false;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return false;
            }
        }

        /// <summary>
        /// fügt eine Variable in das EditBuffer(_RTB) ein und bezeichnet den Bereich farblich als uneditierbar
        /// </summary>
        public void EinfuegenVariable(string pVariable)
        {
            try
            {
                // Maximaler Text Überschritten?
                if (!PruefeGesamtLaenge(mMaxTextLaenge, (int)nudZeichenBegrenzung.Value))
                {
                    MessageBox.Show(string.Format("Maximale Zeichenlänge von {0} wurde überschritten!", mMaxTextLaenge));
                    return;
                }

                // Must come before the paste; see AktualisiereVariablenListe.
                AktualisiereVariablenListe();

                // Anfangsposition TK-Zeichen
                int lSucheText = rtxText.SelectionStart + 2;

                // Variablen-Suchraster-Settings
                int lSelStart = rtxText.SelectionStart;

                string lText = rtxText.Text;

                string lVariablenText = pVariable;             // 01 -> Variable (richtiger Textbaustein)
                lVariablenText = lVariablenText.Replace(" -> ", ";");
                string[] lVariablenTextWert = lVariablenText.Split(';');

                // The displayed block is the part after " -> ", between '#' markers, the same form
                // pModel_mLadeTextKetteEvent produces.
                lVariablenText = string.Format("#{0}#", lVariablenTextWert[1]);

                // Prüfung, ob eine Variable gesetzt werden darf
                // Falls das TK-Zeichen (#) vor einer Variable editiert werden soll.
                // Wird es dann direkt von rechts angefügt, wird es nicht als Variable interpretiert ("00#01").
                if (lSelStart != 0 && lSelStart < lText.Length)
                {
                    // Between two adjacent blocks the following block's protected opening '#' is
                    // unprotected so the paste can go in front of it, and protected again
                    // afterwards at its new position behind the pasted block.
                    if (lText.Substring(lSelStart - 1, 1) == "#" && lText.Substring(lSelStart, 1) == "#")
                    {
                        rtxText.Select(lSelStart, 1);
                        rtxText.SelectionProtected = false;
                        rtxText.Select(lSelStart, 0);

                        Clipboard.Clear();
                        Clipboard.SetText(lVariablenText);
                        rtxText.Paste();
                        rtxText.Select(lSelStart + lVariablenText.Length, 1);
                        rtxText.SelectionProtected = true;
                    }
                    else
                    {
                        Clipboard.Clear();
                        Clipboard.SetText(lVariablenText);
                        rtxText.Paste();
                    }
                }
                else if (lSelStart != 0 || !lText.StartsWith("#", StringComparison.Ordinal))
                {
                    Clipboard.Clear();
                    Clipboard.SetText(lVariablenText);
                    rtxText.Paste();
                }

                // Caret at 0 in front of a leading block: the same unprotect, paste and reprotect
                // as between two blocks.
                if (lSelStart == 0 && lSelStart < lText.Length && lSelStart == 0 && lText.Substring(lSelStart, 1) == "#")
                {
                    rtxText.Select(lSelStart, 1);
                    rtxText.SelectionProtected = false;
                    rtxText.Select(lSelStart, 0);
                    Clipboard.Clear();
                    Clipboard.SetText(lVariablenText);
                    rtxText.Paste();
                    rtxText.Select(lSelStart + lVariablenText.Length, 1);
                    rtxText.SelectionProtected = true;
                }

                // The text is read again because the paste changed it; the old copy no longer
                // matches the positions.
                lText = rtxText.Text;
                // Anfangsposition Variable
                do
                {
                    lSucheText--;
                }
                while (lText.Substring(lSucheText, 1) != "#");
                int n1 = lSucheText;

                // Endposition Variable
                do
                {
                    lSucheText++;
                }
                while (lText.Substring(lSucheText, 1) != "#");
                int n2 = lSucheText;

                // Selectionbereich (Cursor auf Start Variable setzen) und Lock-Bereich der Variablen selektieren
                rtxText.Select(n1, n2 - n1 + 1);
                rtxText.SelectionBackColor = Color.LightGray;
                rtxText.Select(n1, n2 - n1 + 1);
                rtxText.SelectionProtected = true;

            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        /// <summary>
        /// Ermittelt die Position der aktuellen Variablen (z.B. #01# ist Variable 0)
        /// </summary>
        /// <returns>gibt die Position der Variablen in der Form zurück</returns>
        public int GetVariablenPosition()
        {
            try
            {
                string lSubText = rtxText.Text;
                lSubText = lSubText.Substring(0, rtxText.SelectionStart);
                int lVarPos = lSubText.Split('#').Length;
                lVarPos = (lVarPos - 1) / 2;
                return lVarPos;
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return 0;
            }
        }

        /// <summary>
        /// Steuert die Ereignisroutinen falls auf das Textfeld geklickt wird (holt die Parameter bei einer Variable ab)
        /// </summary>
        private void rtxText_Click(object sender, EventArgs e)
        {
            // A click on a protected block selects the whole block, enters variable mode and loads
            // its attribute into the panel; a click elsewhere leaves variable mode and resets the
            // panel to defaults. Clicks at position 0 in front of a block, or between two adjacent
            // blocks, change nothing, so mVariablenModus and mVariableNr keep their earlier values
            // there.
            try
            {
                //definieren der lokalen Variablen
                int lSucheText;       //gibt die #-Position in der Textbox an
                int lStart = 0;          //Anfangsposition
                int lEnd = 0;            //Endposition
                string lText = "";    // Textbox-Inhalt

                // Variablen-Suchraster-Settings
                int lSelStart = rtxText.SelectionStart;


                lText = rtxText.Text; // wird der gesamte Text der Textbox in die Lokalvariable geschrieben

                Clipboard.Clear();	 // löscht die Clipboard-Daten (dies ist zur Sicherheit eingebaut)

                // Abfrage, falls man dahinter klickt
                /// <remarks>Falls das TK-Zeichen (#) vor einer Variable editiert werden soll wird diese (& auch das TK-Zeichen(#) übersprungen. 
                /// Dies muss z.B. gemacht werden, wenn ein Textzeichen z.B. am Anfang der Textbox eingefügt werden soll. 
                /// Die Clear-Function verhindert das der Cursor das Pre-Character überspringt.</remarks>
                if (lSelStart == 0 && lSelStart < lText.Length && lText.Substring(lSelStart, 1) == "#")
                { }

                // Abfrage, ob ein TK-Zeichen davor ist und dahinter ist
                // Falls das TK-Zeichen (#) vor einer Variable editiert werden soll 
                // wird in der Mitte des TK-Attributes geklickt, wird der Variablen-
                // Match-Code jetzt übersprungen. (d.h. der Variablen-Match-Code wird nicht angerechnet)
                else if (lSelStart != 0 && lSelStart < lText.Length && lText.Substring(lSelStart - 1, 1) == "#" && lText.Substring(lSelStart, 1) == "#")
                { }

                // berechnet die Selectstart Position
                else
                {
                    lSucheText = rtxText.SelectionStart + 2;
                    ///lSucheText ist die Variable für ist gleich der Variablenposition (in der Text-Box).
                    ///Sobald die Variable aber den Wert von 3 und mehr Stellen haben soll, 
                    ///wird das Suchraster in der Textbox verschoben und es funktioniert deshalb nicht mehr richtig.'

                    lText = rtxText.Text;  /// ließt den Textbox-Text nochmals mal aus .2

                    // The caret is on a variable; mVariableNr is set before any control below is
                    // changed, because setting nudZeichenBegrenzung.Value raises ValueChanged,
                    // which writes to the attribute at mVariableNr.
                    if (rtxText.SelectionProtected) // ist diese Zeile wahr so ist der Cursor auf einer Variablen
                    {
                        mVariablenModus = true;
                        mVariableNr = GetVariablenPosition();

                        try
                        {
                            // Same search as in EinfuegenVariable. Example "Nr #Kunde# x" clicked
                            // at 5: the search starts at 7, goes back to the '#' at 3 and forward
                            // to the '#' at 9, so Select(3, 7) covers the whole block. The empty
                            // catch leaves lStart and lEnd at 0 if a search runs past the text.
                            do
                                lSucheText--;    // ließt das Lokalvariablenfeld .1  "##"
                            while (lText.Substring(lSucheText, 1) != "#");
                            lStart = lSucheText; /// Lokalvariable lStart                    

                            do
                                lSucheText++;   // ließt das Lokalvariablenfeld .1  "##"
                            while (lText.Substring(lSucheText, 1) != "#");
                            lEnd = lSucheText;  //     lokalvariable lEnd                    
                        }
                        catch { }

                        ///Selection-Anfang, Selction-Ende Funktion zum Finden des Variablen-Textes anfang und Ende (Hintergrundmarkierung)                    
                        rtxText.Select(lStart, lEnd - lStart + 1);

                        //setzt den Cursor auf den Anfang der Textbox zurück, 
                        //falls Protected=False ist oder der Select-Bereich kleiner 3 ist
                        if (!rtxText.SelectionProtected || rtxText.SelectionLength < 3)
                        {
                            rtxText.Select(0, 0);
                        }

                        //ermittelt die Position der gewählten Variablen
                        int lVariablenWert = GetVariablenPosition();

                        //aktualisieren die Zeichenschreibweise auf den, in der Liste, gewählten Wert
                        if (mTextAttributListe[lVariablenWert].ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Gross)
                        {
                            rbGross.Checked = true;
                        }

                        if (mTextAttributListe[lVariablenWert].ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Klein)
                        {
                            rbKlein.Checked = true;
                        }

                        if (mTextAttributListe[lVariablenWert].ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Normal)
                        {
                            rbNormal.Checked = true;
                        }

                        lbxVariablen.Text = mTextAttributListe[lVariablenWert].VariablenText;

                        // Assigning the value raises ValueChanged; the difference to the stored
                        // limit is 0 there, so it writes the same value back.
                        nudZeichenBegrenzung.Value = mTextAttributListe[lVariablenWert].MaximaleAnzahlZeichen;

                        // While a variable is selected its settings can be edited and it can be
                        // deleted, but no new variable can be inserted.
                        pnlMatchcodeEinstellungen.Enabled = true;
                        btnAddVariable.Enabled = false;
                        btnLoescheVariable.Enabled = true;
                        lbxVariablen.Enabled = false;
                        if (mTextAttributListe[lVariablenWert].DezimalTrenner == NeDezimalTrenner.Punkt)
                        {
                            rbPunkt.Checked = true;
                        }
                        else
                        {
                            rbKomma.Checked = true;
                        }
                    }
                    else  // wenn kein Variablenwert nach dem Klicken der Textbox angesprochen wird
                    {
                        // Mode is left before the numeric box is reset, so the ValueChanged that
                        // the reset raises does not write 0 into any attribute.
                        mVariablenModus = false;
                        mVariableNr = -1;

                        //alle Felder/ Felder-Werte auf den Default stellen.
                        rbNormal.Checked = true;

                        nudZeichenBegrenzung.Value = 0;

                        if (lbxVariablen.Items.Count != 0)
                        {
                            lbxVariablen.SelectedIndex = 0;
                        }

                        pnlMatchcodeEinstellungen.Enabled = false;
                        btnAddVariable.Enabled = true;
                        btnLoescheVariable.Enabled = false;
                        lbxVariablen.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
        }

        private void btnLoescheVariable_Click(object sender, EventArgs e)
        {
            // Relies on rtxText_Click having selected a whole block: the index is taken from the
            // selection start and the selected text is cut after lifting its protection, keeping
            // list and text in step. Cutting places the block on the clipboard.
            try
            {
                rtxText.SelectionProtected = false;
                mTextAttributListe.RemoveAt(GetVariablenPosition());
                rtxText.Cut();
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
        }

        /// <summary>
        /// Fügt beim Doppelklick in der Variablenliste die gewählte Variable ein. 
        /// Dies ist wegen der Usability seitens User nötig.
        /// </summary>
        private void lbxVariablen_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking an entry does the same as btnAddVariable.
            try
            {
                EinfuegenVariable(lbxVariablen.Text);
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }

        #region  Button Elemente für die Textbox-Settings
        #region Zeichenbegrenzung des Textes

        /// <summary>
        /// Setzt die Anzahl an Zeichen, die ein Textbaustein einnehmen darf, auf den in nudZeichenBegrenzung neu gesetzten Wert.
        /// </summary>
        private void nudZeichenBegrenzung_ValueChanged(object sender, EventArgs e)
        {
            // Applies a new limit to the selected variable only if the whole chain still fits. The
            // difference to the stored limit is passed as extra length, so the check sees the
            // total with the new value. Example: limit 35, 20 literal characters, stored limit 5,
            // new value 15: difference 10 gives 25 + 10 = 35, which fails, and the box goes back
            // to 5. That assignment raises this handler again with difference 0, which stores 5.
            try
            {
                if (mVariablenModus)
                {
                    if (mVariableNr != -1)
                    {
                        
                        int lDifferenzZeichenBegrenzung = (int)(nudZeichenBegrenzung.Value - mTextAttributListe[mVariableNr].MaximaleAnzahlZeichen);
                        // Subtracting the difference again gives the stored limit, i.e. the value
                        // before the change.
                        int lKorrigierterWert = (int)(nudZeichenBegrenzung.Value - lDifferenzZeichenBegrenzung);
                        if (!PruefeGesamtLaenge(mMaxTextLaenge, lDifferenzZeichenBegrenzung))
                        {
                            MessageBox.Show("Maximale Zeichenlänge wurde überschritten!");
                            nudZeichenBegrenzung.Value = lKorrigierterWert;
                            mTextAttributListe[mVariableNr].MaximaleAnzahlZeichen = lKorrigierterWert;
                        }
                        else
                        {
                            mTextAttributListe[mVariableNr].MaximaleAnzahlZeichen = (int)nudZeichenBegrenzung.Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);

            }
        }

        private void nudZeichenBegrenzung_Click(object sender, EventArgs e)
        {
        }
        #endregion
        #region Normale Zeichenschreibweiße für Variablenwert
        /// <summary>
        /// Handled on Click rather than on a change of Checked, so when rtxText_Click sets the
        /// radio buttons from an attribute, nothing is written back; only user clicks change the
        /// selected variable.
        /// </summary>
        private void rbNormal_Click(object sender, EventArgs e)
        {
            try
            {
                //aktualisieren der Schreibweise
                if (mVariablenModus)
                {
                    if (mVariableNr != -1)
                    {
                        mTextAttributListe[mVariableNr].ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Normal;
                    }
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }
        #endregion
        #region Großschreibung für Variablenwert
        private void rbGross_Click(object sender, EventArgs e)
        {
            try
            {
                //aktualisieren der Schreibweise
                if (mVariablenModus)
                {
                    if (mVariableNr != -1)
                    {
                        mTextAttributListe[mVariableNr].ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Gross;

                    }
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion
        #region Kleinschreibung für Variablenwert

        private void rbKlein_Click(object sender, EventArgs e)
        {
            try
            {
                // Aktualisierung der Schreibweise
                if (mVariablenModus && mVariableNr != -1)
                {
                    mTextAttributListe[mVariableNr].ZeichenSchreibweise = NeTextAttributZeichenSchreibweise.Klein;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }
        #endregion
        #region Ermitteln der Anzahl der in einem Suchtext enthaltenen Zeichen

        /// <summary>
        /// Ermittelt die Anzahl der in einem Suchtext enthaltenen Zeichen
        /// </summary>
        /// <param name="pSuchText">Tex in dem das Zeichen gesucht wird</param>
        /// <param name="pSuchzeichen">das zu suchende Zeichen</param>
        /// <returns>gibt die Zahl der vorkommenden Zeichen im Text zurück</returns>
        private int ZeichenZaehlen(string pSuchText, char pSuchzeichen)
        {
            try
            {
                int lZeichenAnzahl = 0;
                string[] lText = pSuchText.Split(pSuchzeichen);
                lZeichenAnzahl = lText.Length - 1;
                return lZeichenAnzahl;
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
                return 0;
            }
        }
        #endregion
        #region DecimalTrenner

        /// <summary>
        /// Like the case buttons, the separator is written only on user clicks and only while a
        /// variable is selected.
        /// </summary>
        private void rbPunkt_Click(object sender, EventArgs e)
        {
            try
            {
                // Aktualisierung des Dezimaltrenners
                if (mVariablenModus && mVariableNr != -1)
                {
                    mTextAttributListe[mVariableNr].DezimalTrenner = NeDezimalTrenner.Punkt;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }

        private void rbKomma_Click(object sender, EventArgs e)
        {
            try
            {
                // Aktualisierung des Dezimaltrenners
                if (mVariablenModus && mVariableNr != -1)
                {
                    mTextAttributListe[mVariableNr].DezimalTrenner = NeDezimalTrenner.Komma;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }

        }

        #endregion



        #endregion
        #endregion
        #region Formular-  Routinen

        /// <summary>
        /// Checked once, when the control loads: with no entries in the list, adding, deleting and
        /// choosing variables are turned off.
        /// </summary>
        private void NcTextKonfiguratorView_Load(object sender, EventArgs e)
        {
            try
            {
                ///wenn keine Variable in der Liste vorhanden ist, werden die Variablenliste und 
                ///die Variablen-Schaltflächen deaktiviert und sind somit für den Gebrauch nicht mehr zugänglich.
                if (lbxVariablen.Items.Count == 0)
                {
                    lbxVariablen.Enabled = false;
                    btnAddVariable.Enabled = false;
                    btnLoescheVariable.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                NcEnvironment.Log.Error(ex, false, System.Reflection.MethodInfo.GetCurrentMethod().Name);
            }
        }
        #endregion

        #region Komponenten-Designer generierter Code

        private IContainer components;
        private NcPanel pnlMatchcodeEinstellungen;
        /// <summary>
        /// The designer fields are public, so code outside this control can reach the edit box and
        /// the variable controls directly.
        /// </summary>
        public NcRichTextBox rtxText;
        public NcButton btnAddVariable;
        public NcListBox lbxVariablen;
        public NcGroupBox gbxSchriftFormatierung;
        public NcRadioButton rbKlein;
        public NcRadioButton rbGross;
        public NcRadioButton rbNormal;
        public NcLabel lbZeichenbegrenzung;
        public NumericUpDown nudZeichenBegrenzung;
        public NcButton btnLoescheVariable;
        private NcGroupBox ncGroupBox1;
        private NcGroupBox gbxDecimalTrenner;
        private NcRadioButton rbPunkt;
        private NcRadioButton rbKomma;

        /// <summary>
        /// Disposes the component container that the Nc controls were created with, then the
        /// control itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls inside the shared container and wires every event handler of this
        /// class; the numeric box Maximum of 35 set here stays in force until MaxTextLaenge is
        /// assigned.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnLoescheVariable = new NcButton(this.components);
            this.pnlMatchcodeEinstellungen = new NcPanel(this.components);
            this.gbxDecimalTrenner = new NcGroupBox(this.components);
            this.rbKomma = new NcRadioButton(this.components);
            this.rbPunkt = new NcRadioButton(this.components);
            this.ncGroupBox1 = new NcGroupBox(this.components);
            this.lbZeichenbegrenzung = new NcLabel(this.components);
            this.nudZeichenBegrenzung = new NumericUpDown();
            this.gbxSchriftFormatierung = new NcGroupBox(this.components);
            this.rbKlein = new NcRadioButton(this.components);
            this.rbGross = new NcRadioButton(this.components);
            this.rbNormal = new NcRadioButton(this.components);
            this.lbxVariablen = new NcListBox(this.components);
            this.btnAddVariable = new NcButton(this.components);
            this.rtxText = new NcRichTextBox(this.components);
            this.pnlMatchcodeEinstellungen.SuspendLayout();
            this.gbxDecimalTrenner.SuspendLayout();
            this.ncGroupBox1.SuspendLayout();
            ((ISupportInitialize)(this.nudZeichenBegrenzung)).BeginInit();
            this.gbxSchriftFormatierung.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnLoescheVariable
            // 
            this.btnLoescheVariable.Location = new Point(356, 33);
            this.btnLoescheVariable.Name = "btnLoescheVariable";
            this.btnLoescheVariable.Size = new Size(35, 23);
            this.btnLoescheVariable.TabIndex = 8;
            this.btnLoescheVariable.Text = "X";
            this.btnLoescheVariable.ToolTipText = "Variable löschen";
            this.btnLoescheVariable.UseVisualStyleBackColor = true;
            this.btnLoescheVariable.Click += new EventHandler(this.btnLoescheVariable_Click);
            // 
            // pnlMatchcodeEinstellungen
            // 
            this.pnlMatchcodeEinstellungen.Controls.Add(this.gbxDecimalTrenner);
            this.pnlMatchcodeEinstellungen.Controls.Add(this.ncGroupBox1);
            this.pnlMatchcodeEinstellungen.Controls.Add(this.gbxSchriftFormatierung);
            this.pnlMatchcodeEinstellungen.Location = new Point(3, 49);
            this.pnlMatchcodeEinstellungen.Name = "pnlMatchcodeEinstellungen";
            this.pnlMatchcodeEinstellungen.Size = new Size(388, 106);
            this.pnlMatchcodeEinstellungen.TabIndex = 7;
            // 
            // gbxDecimalTrenner
            // 
            this.gbxDecimalTrenner.Controls.Add(this.rbKomma);
            this.gbxDecimalTrenner.Controls.Add(this.rbPunkt);
            this.gbxDecimalTrenner.Location = new Point(234, 56);
            this.gbxDecimalTrenner.Name = "gbxDecimalTrenner";
            this.gbxDecimalTrenner.Size = new Size(151, 45);
            this.gbxDecimalTrenner.TabIndex = 10;
            this.gbxDecimalTrenner.TabStop = false;
            this.gbxDecimalTrenner.Text = "Dezimal-Trenner";
            // 
            // rbKomma
            // 
            this.rbKomma.AutoSize = true;
            this.rbKomma.Location = new Point(67, 19);
            this.rbKomma.Name = "rbKomma";
            this.rbKomma.Size = new Size(60, 17);
            this.rbKomma.TabIndex = 1;
            this.rbKomma.TabStop = true;
            this.rbKomma.Text = "Komma";
            this.rbKomma.UseVisualStyleBackColor = true;
            this.rbKomma.Click += new EventHandler(this.rbKomma_Click);
            // 
            // rbPunkt
            // 
            this.rbPunkt.AutoSize = true;
            this.rbPunkt.Location = new Point(8, 19);
            this.rbPunkt.Name = "rbPunkt";
            this.rbPunkt.Size = new Size(53, 17);
            this.rbPunkt.TabIndex = 0;
            this.rbPunkt.TabStop = true;
            this.rbPunkt.Text = "Punkt";
            this.rbPunkt.UseVisualStyleBackColor = true;
            this.rbPunkt.Click += new EventHandler(this.rbPunkt_Click);
            // 
            // ncGroupBox1
            // 
            this.ncGroupBox1.Controls.Add(this.lbZeichenbegrenzung);
            this.ncGroupBox1.Controls.Add(this.nudZeichenBegrenzung);
            this.ncGroupBox1.Location = new Point(6, 7);
            this.ncGroupBox1.Name = "ncGroupBox1";
            this.ncGroupBox1.Size = new Size(379, 44);
            this.ncGroupBox1.TabIndex = 9;
            this.ncGroupBox1.TabStop = false;
            this.ncGroupBox1.Text = "Zeichenbegrenzung";
            this.ncGroupBox1.ToolTipText = "Ist die Begrenzung der Zeichen auf '0' gestellt, dann wird der Inhalt der Variablen in voller Länge übertragen.";
            // 
            // lbZeichenbegrenzung
            // 
            this.lbZeichenbegrenzung.AutoSize = true;
            this.lbZeichenbegrenzung.Location = new Point(6, 16);
            this.lbZeichenbegrenzung.Name = "lbZeichenbegrenzung";
            this.lbZeichenbegrenzung.Size = new Size(180, 13);
            this.lbZeichenbegrenzung.TabIndex = 4;
            this.lbZeichenbegrenzung.Text = "Begrenzung der Zeichen-Anzahl auf:";
            this.lbZeichenbegrenzung.ToolTipText = "Ist die Begrenzung der Zeichen auf '0' gestellt, dann wird der Inhalt der Variablen in voller Länge übertragen.";
            // 
            // nudZeichenBegrenzung
            // 
            this.nudZeichenBegrenzung.Location = new Point(192, 14);
            this.nudZeichenBegrenzung.Maximum = new decimal(new int[] { 35, 0, 0, 0 });
            this.nudZeichenBegrenzung.Name = "nudZeichenBegrenzung";
            this.nudZeichenBegrenzung.Size = new Size(48, 20);
            this.nudZeichenBegrenzung.TabIndex = 6;
            this.nudZeichenBegrenzung.ValueChanged += new EventHandler(this.nudZeichenBegrenzung_ValueChanged);
            this.nudZeichenBegrenzung.Click += new EventHandler(this.nudZeichenBegrenzung_Click);
            // 
            // gbxSchriftFormatierung
            // 
            this.gbxSchriftFormatierung.Controls.Add(this.rbKlein);
            this.gbxSchriftFormatierung.Controls.Add(this.rbGross);
            this.gbxSchriftFormatierung.Controls.Add(this.rbNormal);
            this.gbxSchriftFormatierung.Location = new Point(6, 56);
            this.gbxSchriftFormatierung.Name = "gbxSchriftFormatierung";
            this.gbxSchriftFormatierung.Size = new Size(222, 45);
            this.gbxSchriftFormatierung.TabIndex = 3;
            this.gbxSchriftFormatierung.TabStop = false;
            this.gbxSchriftFormatierung.Text = "Schreibweise";
            // 
            // rbKlein
            // 
            this.rbKlein.AutoSize = true;
            this.rbKlein.Location = new Point(145, 20);
            this.rbKlein.Name = "rbKlein";
            this.rbKlein.Size = new Size(71, 17);
            this.rbKlein.TabIndex = 2;
            this.rbKlein.Text = "alles klein";
            this.rbKlein.UseVisualStyleBackColor = true;
            this.rbKlein.Click += new EventHandler(this.rbKlein_Click);
            // 
            // rbGross
            // 
            this.rbGross.AutoSize = true;
            this.rbGross.Location = new Point(69, 20);
            this.rbGross.Name = "rbGross";
            this.rbGross.Size = new Size(70, 17);
            this.rbGross.TabIndex = 1;
            this.rbGross.Text = "alles groß";
            this.rbGross.UseVisualStyleBackColor = true;
            this.rbGross.Click += new EventHandler(this.rbGross_Click);
            // 
            // rbNormal
            // 
            this.rbNormal.AutoSize = true;
            this.rbNormal.Checked = true;
            this.rbNormal.Location = new Point(7, 20);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.Size = new Size(56, 17);
            this.rbNormal.TabIndex = 0;
            this.rbNormal.TabStop = true;
            this.rbNormal.Text = "normal";
            this.rbNormal.UseVisualStyleBackColor = true;
            this.rbNormal.Click += new EventHandler(this.rbNormal_Click);
            // 
            // lbxVariablen
            // 
            this.lbxVariablen.FormattingEnabled = true;
            this.lbxVariablen.HorizontalScrollbar = true;
            this.lbxVariablen.Location = new Point(397, 4);
            this.lbxVariablen.Name = "lbxVariablen";
            this.lbxVariablen.Size = new Size(215, 147);
            this.lbxVariablen.TabIndex = 2;
            this.lbxVariablen.DoubleClick += new EventHandler(this.lbxVariablen_DoubleClick);
            // 
            // btnAddVariable
            // 
            this.btnAddVariable.Location = new Point(356, 4);
            this.btnAddVariable.Name = "btnAddVariable";
            this.btnAddVariable.Size = new Size(35, 23);
            this.btnAddVariable.TabIndex = 1;
            this.btnAddVariable.Text = "<<";
            this.btnAddVariable.UseVisualStyleBackColor = true;
            this.btnAddVariable.Click += new EventHandler(this.btnAddVariable_Click);
            // 
            // rtxText
            // 
            this.rtxText.Location = new Point(3, 3);
            this.rtxText.Name = "rtxText";
            this.rtxText.Size = new Size(347, 40);
            this.rtxText.TabIndex = 0;
            this.rtxText.Text = "";
            this.rtxText.KeyDown += new KeyEventHandler(this.rtxText_KeyDown);
            this.rtxText.Click += new EventHandler(this.rtxText_Click);
            // 
            // NcTextKonfiguratorView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Controls.Add(this.btnLoescheVariable);
            this.Controls.Add(this.pnlMatchcodeEinstellungen);
            this.Controls.Add(this.lbxVariablen);
            this.Controls.Add(this.btnAddVariable);
            this.Controls.Add(this.rtxText);
            this.Name = "NcTextKonfiguratorView";
            this.Size = new Size(615, 161);
            this.Load += new EventHandler(this.NcTextKonfiguratorView_Load);
            this.pnlMatchcodeEinstellungen.ResumeLayout(false);
            this.gbxDecimalTrenner.ResumeLayout(false);
            this.gbxDecimalTrenner.PerformLayout();
            this.ncGroupBox1.ResumeLayout(false);
            this.ncGroupBox1.PerformLayout();
            ((ISupportInitialize)(this.nudZeichenBegrenzung)).EndInit();
            this.gbxSchriftFormatierung.ResumeLayout(false);
            this.gbxSchriftFormatierung.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
