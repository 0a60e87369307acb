/*
 * Builds the application's main window and its settings dialog as forms that host the shared
 * design controls from NcEnvironment, fills the menu bar and main menu, and adds two log tabs that
 * come to the front whenever their log gets a new entry. The constructor calls Initialize, which
 * creates the forms, menus, start page and event subscriptions in one pass. The main window is not
 * shown during construction; it appears when the startup-finished event fires, or when StarteForm
 * is called. The forms and the start page live in static fields, so every new instance replaces
 * them. Closing the main window shuts the environment down and ends the application.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalmeVio.Framework;
using GalmeVio.Framework.GUI;
using GalmeVio.Framework.GUI.Design;
using GalmeVio.Framework.GUI.Designs;
using GalmeVio.Framework.GUI.Steuerelemente;


using GalmeVio.Framework.General;
using GalmeVio.Framework.Filter;

using GalmeVio.Framework.Einstellungen;
using GalmeVio.Framework.Programmsteuerung.StartupShutdown;


namespace GalmeVio.Manager
{
    /// <summary>
    /// Keeps one shared instance in _handle, but the constructor stays public, so further instances
    /// can still be created.
    /// </summary>
    public class NcMMIManager : NcManager, NiMMIManager
    {
        #region Felder

        /// <summary>
        /// Holds the first instance constructed, whether it was created through Handle or by a
        /// direct new.
        /// </summary>
        private static NcMMIManager _handle;

        /// <summary>
        /// Creates the menu entries in ErstelleMenueleiste through New; it must exist before
        /// Initialize runs.
        /// </summary>
        private NiItem mItem;
        /// <summary>
        /// Static, so the handlers and StarteForm reach the window without an instance; each
        /// Initialize call overwrites it.
        /// </summary>
        private static NcForm mMainForm;
        private static NcForm mEinstellungenForm;
        private static NcStartseite mStartseite;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Creates an instance lazily; if one was already built with new, the constructor stored it
        /// and that instance is returned.
        /// </summary>
        public static NcMMIManager Handle
        {
            get
            {
                if (_handle == null)
                {
                    _handle = new NcMMIManager();
                }
                return _handle;
            }
        }

        public NiDesign Design
        {
            get
            {
                return null;
            }
        }

        #endregion

        #region Initialisierung

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="NcMMIManager"/> Klasse.
        /// </summary>
        public NcMMIManager()
            : base()
        {
            NcEnvironment.StartUpShutDown.StartupLog.AddMessage("Lade Grafikkomponenten...", this);
            // Only the first instance is registered, but later instances still run Initialize and
            // replace the static forms.
            if (_handle == null)
            {
                _handle = this;
            }

            // Must be set before Initialize, because ErstelleMenueleiste calls mItem.New.
            this.mItem = new NcItem();

            this.Initialize();
        }

        #endregion

        #region Methoden

        #region Initialisierungsmethoden

        private void Initialize()
        {
            GalmeVio.Framework.Konfiguration.NcKonfigurationenController konfigController = new GalmeVio.Framework.Konfiguration.NcKonfigurationenController();

            mMainForm = new NcForm();
            mMainForm.Size = new Size(1000, 700);
            mMainForm.Text = "OscWare Pro 2010";
            mMainForm.Name = "MainForm";
            mMainForm.Icon = GalmeVio.Framework.Ressourcen.Bilder.OscWare32x32;
            mMainForm.StartPosition = FormStartPosition.CenterScreen;
            // Ties the application's lifetime to the main window through mainForm_FormClosed.
            mMainForm.FormClosed += new FormClosedEventHandler(mainForm_FormClosed);

            mMainForm.Controls.Clear();
            // The explicit cast throws InvalidCastException if the design object is not a
            // UserControl.
            mMainForm.Controls.Add((UserControl)NcEnvironment.Design);
            mMainForm.FormStateSaver.SaveLocation = true;
            mMainForm.FormStateSaver.SaveSize = true;
            mMainForm.FormStateSaver.SaveWindowState = true;

            mMainForm.Resize += new EventHandler(MainFormResizeEventHandler);
            // Sets the tray icon's initial visibility; MainFormResizeEventHandler checks the same
            // setting again on each minimize.
            if (NcEnvironment.ProgrammEinstellungen.MinimierungsArt == NeProgrammMinimierungsArten.TrayIconMode)
            {
                mMainForm.ShowTrayIcon = true;
            }
            else
            {
                mMainForm.ShowTrayIcon = false;
            }

            // Fixed-size dialog without minimize or maximize buttons; only its position is saved
            // between runs.
            mEinstellungenForm = new NcForm();
            mEinstellungenForm.Size = new Size(620, 400);
            mEinstellungenForm.Text = "Einstellungen";
            mEinstellungenForm.Name = "EinstellungenForm";
            mEinstellungenForm.Icon = GalmeVio.Framework.Ressourcen.Bilder.OscWare32x32;
            mEinstellungenForm.StartPosition = FormStartPosition.CenterScreen;
            mEinstellungenForm.FormBorderStyle = FormBorderStyle.FixedDialog;
            mEinstellungenForm.MinimizeBox = false;
            mEinstellungenForm.MaximizeBox = false;
            mEinstellungenForm.Controls.Clear();
            mEinstellungenForm.Controls.Add((UserControl)NcEnvironment.EinstellungenDesign);
            mEinstellungenForm.FormStateSaver.SaveLocation = true;
            mEinstellungenForm.FormStateSaver.SaveSize = false;
            mEinstellungenForm.FormStateSaver.SaveWindowState = false;

            // Hides the logging, menu, status, toolbar and main-menu areas of the settings design.
            GalmeVio.Framework.General.NcEnvironment.EinstellungenDesign.Logging.Visible = false;
            GalmeVio.Framework.General.NcEnvironment.EinstellungenDesign.Menueleiste.Visible = false;
            GalmeVio.Framework.General.NcEnvironment.EinstellungenDesign.StatusLeiste.Visible = false;
            GalmeVio.Framework.General.NcEnvironment.EinstellungenDesign.Toolbar.Visible = false;
            GalmeVio.Framework.General.NcEnvironment.EinstellungenDesign.Hauptmenue.Visible = false;

            NcProgrammEinstellungen.EinstellungenErzeugen();

            // Fills NcEnvironment.Menueleiste and HauptMenue before ErstelleDesign places them
            // into the main design.
            this.ErstelleMenueleiste();
            this.ErstelleHauptMenue();
            this.ErstelleDesign();

            #region Startseite

            // Created here but only displayed by MMIManager_StartupFinishedEvent.
            mStartseite = new NcStartseite();

            #endregion

            // The main window is first shown from this handler, once startup has finished.
            NcEnvironment.StartUpShutDown.StartupFinishedEvent += new NcStartupShutdown.StartupFinishedEventHandler(MMIManager_StartupFinishedEvent);

            NiTransferHistorie transferHistorie = NcEnvironment.TransferHistorie;

            #region Fehlerausgabe

            // Shows the error log in a list that is wrapped in a UserControl and added as a
            // logging tab.
            NcLogginListBox fehlerList = new NcLogginListBox();
            fehlerList.Logger = NcEnvironment.ErrorLog;
            fehlerList.Dock = DockStyle.Fill;
            fehlerList.Name = "Fehlerausgabe";

            UserControl tmpFehlerausgabe = new UserControl();
            tmpFehlerausgabe.Controls.Add(fehlerList);
            tmpFehlerausgabe.Dock = DockStyle.Fill;
            // The same string is later used to look the tab up in
            // ErrorLogNeuerLogeintragEventHandler, so both must stay in step.
            NiTab tmpFehlerausgabeTab = NcEnvironment.Design.Logging.Tabs.AddTab("Fehlerausgabe", "Fehlerausgabe");
            tmpFehlerausgabeTab.Control = tmpFehlerausgabe;

            // Each new error entry brings the error tab to the front.
            NcEnvironment.ErrorLog.NeuerLogeintragEvent += new NeuerLogeintragDelegate(ErrorLogNeuerLogeintragEventHandler);

            #endregion

            #region Ereignisausgabe

            NcLogginListBox friendlyList = new NcLogginListBox();
            friendlyList.Logger = NcEnvironment.FriendlyLog;
            friendlyList.Dock = DockStyle.Fill;
            friendlyList.Name = "Ereignisausgabe";

            UserControl tmpEreignisausgabe = new UserControl();
            tmpEreignisausgabe.Controls.Add(friendlyList);
            tmpEreignisausgabe.Dock = DockStyle.Fill;
            // Reuses the tab variable for the second tab, which is keyed "Ereignisausgabe" to
            // match FriendlyLogNeuerLogeintragEventHandler.
            tmpFehlerausgabeTab = NcEnvironment.Design.Logging.Tabs.AddTab("Ereignisausgabe", "Ereignisausgabe");
            tmpFehlerausgabeTab.Control = tmpEreignisausgabe;

            NcEnvironment.FriendlyLog.NeuerLogeintragEvent += new NeuerLogeintragDelegate(FriendlyLogNeuerLogeintragEventHandler);

            #endregion
        }

        #endregion

        #region Eventhandler

        /// <summary>
        /// Acts only when the window becomes minimized; with TrayIconMode the form is sent to the
        /// tray, otherwise the tray icon is hidden.
        /// </summary>
        private void MainFormResizeEventHandler(object sender, EventArgs e)
        {
            // Minimieren nur wenn gewünscht 
            if (mMainForm.WindowState == FormWindowState.Minimized)
            {
                if (NcEnvironment.ProgrammEinstellungen.MinimierungsArt == NeProgrammMinimierungsArten.TrayIconMode)
                {
                    mMainForm.ShowTrayIcon = true;
                    mMainForm.MinimizeToTray = true;
                }
                else
                {
                    mMainForm.ShowTrayIcon = false;
                }
            }
        }

        /// <summary>
        /// Ignores the entry's data and only switches the selected tab; when both logs write in
        /// turn, the tab of the latest entry stays in front.
        /// </summary>
        private void ErrorLogNeuerLogeintragEventHandler(DateTime time, string message, string senderName)
        {
            NcEnvironment.Design.Logging.Tabs.SelectedItem = NcEnvironment.Design.Logging.Tabs["Fehlerausgabe"];
        }

        private void FriendlyLogNeuerLogeintragEventHandler(DateTime time, string message, string senderName)
        {
            NcEnvironment.Design.Logging.Tabs.SelectedItem = NcEnvironment.Design.Logging.Tabs["Ereignisausgabe"];
        }

        #region Erstellung Menüleiste, Hauptmenü und Design

        /// <summary>
        /// Requires HauptMenue to implement NiAdvancedMenue; otherwise the as cast yields null and
        /// the assignment throws.
        /// </summary>
        private void ErstelleHauptMenue()
        {
            (NcEnvironment.HauptMenue as NiAdvancedMenue).Style = NeMenueStyle.Erweitert;
        }

        /// <summary>
        /// Builds the Datei, Extras and Hilfe menus, each with one clickable subitem, and sets
        /// ExecuteLeaveEvent to false on every item created here.
        /// </summary>
        private void ErstelleMenueleiste()
        {
            NiItem dateiItem = mItem.New("Datei") as NiItem;
            dateiItem.Beschreibung = "Öffnen des Datei Menüs";
            dateiItem.ExecuteLeaveEvent = false;

            NiItem closeItem = mItem.New("Beenden") as NiItem;
            closeItem.Beschreibung = "Beenden des Programms";
            closeItem.Click += new EventHandler(CloseItem_Click);
            closeItem.ExecuteLeaveEvent = false;
            dateiItem.SubItems.Add(closeItem);

            NiItem extrasItem = mItem.New("Extras") as NiItem;
            extrasItem.Beschreibung = "Öffnen des Extras Menüs";
            extrasItem.ExecuteLeaveEvent = false;

            NiItem einstellungenItem = mItem.New("Einstellungen...") as NiItem;
            einstellungenItem.Beschreibung = "Öffnen der Programmeinstellungen";
            einstellungenItem.Icon = GalmeVio.Framework.Ressourcen.Bilder.Zahnrad24x24;
            einstellungenItem.Click += new EventHandler(this.einstellungenItem_Click);
            einstellungenItem.ExecuteLeaveEvent = false;
            extrasItem.SubItems.Add(einstellungenItem);

            NiItem hilfeItem = mItem.New("Hilfe") as NiItem;
            hilfeItem.Beschreibung = "Öffnen des Hilfe Menüs";
            hilfeItem.ExecuteLeaveEvent = false;

            NiItem infoItem = mItem.New("Info...") as NiItem;
            infoItem.Beschreibung = "Öffnen der Systeminformationen";
            infoItem.Icon = GalmeVio.Framework.Ressourcen.Bilder.Gluehlampe24x24;
            infoItem.Click += new EventHandler(this.tmpInfoItem_Click);
            infoItem.ExecuteLeaveEvent = false;
            hilfeItem.SubItems.Add(infoItem);

            // A Service menu added earlier keeps its place; if none exists, one is created and
            // added before Datei, Extras and Hilfe.
            NiItem serviceItem = (NiItem)NcEnvironment.Menueleiste.GetItem("Service");
            if (serviceItem == null)
            {
                serviceItem = mItem.New("Service") as NiItem;
                serviceItem.Beschreibung = "Öffnen des Service Menüs";
                serviceItem.ExecuteLeaveEvent = false;

                NcEnvironment.Menueleiste.AddItem(serviceItem);
            }

            NcEnvironment.Menueleiste.AddItem(dateiItem);
            NcEnvironment.Menueleiste.AddItem(extrasItem);
            NcEnvironment.Menueleiste.AddItem(hilfeItem);
        }

        /// <summary>
        /// Wraps the menu strip and the main menu in UserControls filling their slots of the main
        /// design.
        /// </summary>
        private void ErstelleDesign()
        {
            UserControl menuControl = new UserControl();
            menuControl.AutoSize = true;
            menuControl.Dock = DockStyle.Fill;
            menuControl.Height = 22;

            // The as cast yields null if the menu bar is not a MenuStrip.
            menuControl.Controls.Add(NcEnvironment.Menueleiste as MenuStrip);

            NcEnvironment.Design.Menueleiste.Control = menuControl;

            UserControl hauptmenuControl = new UserControl();
            hauptmenuControl.AutoSize = true;
            hauptmenuControl.BackColor = Color.White;
            hauptmenuControl.Dock = DockStyle.Fill;

            hauptmenuControl.Controls.Add(NcEnvironment.HauptMenue as UserControl);

            NcEnvironment.Design.Hauptmenue.Control = hauptmenuControl;
        }

        #endregion

        private void tmpInfoItem_Click(object sender, EventArgs e)
        {
            // Passes the main window to the system info display.
            NcEnvironment.SystemInfo.ZeigeSystemInfo(mMainForm);
        }

        private void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            mMainForm.WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Shows the main window first, then the start page, and then applies the start-minimized
        /// setting.
        /// </summary>
        private void MMIManager_StartupFinishedEvent()
        {
            // Frühestmöglich anzeigen dass gestartet wurde
            mMainForm.Show();

            // Übersichtsseite anzeigen
            mStartseite.Anzeigen();

            if (NcEnvironment.ProgrammEinstellungen.MinimiertStarten)
            {
                // Minimizing raises Resize, so MainFormResizeEventHandler applies the tray mode
                // here as well.
                mMainForm.WindowState = FormWindowState.Minimized;
            }
            else
            {
                // Setting TopMost and then clearing it brings the window to the front without
                // leaving it always on top.
                mMainForm.TopMost = true;
                mMainForm.TopMost = false;
            }
        }

        private void einstellungenItem_Click(object sender, EventArgs e)
        {
            // Aktuelle Einstellungen ins Formular laden
            NcProgrammEinstellungen.EinstellungenLaden();

            // ShowDialog blocks until the settings dialog is closed.
            mEinstellungenForm.ShowDialog();
        }

        private void mainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Hides the tray icon before shutdown, then ends both the message loop and the current
            // thread's loop.
            mMainForm.ShowTrayIcon = false;
            NcEnvironment.StartUpShutDown.Shutdown();
            Application.Exit();
            Application.ExitThread();
        }

        #endregion

        #region Öffentliche Methoden

        /// <summary>
        /// Only calls Shutdown; unlike mainForm_FormClosed, it does not hide the tray icon or call
        /// Application.Exit itself.
        /// </summary>
        private void CloseItem_Click(object sender, EventArgs e)
        {
            NcEnvironment.StartUpShutDown.Shutdown();
        }

        /// <summary>
        /// Requires an instance to have been constructed first; before that mMainForm is null and
        /// the Visible check throws.
        /// </summary>
        [STAThread]
        public static void StarteForm()
        {
            // Nur wenn noch nicht sichtbar, sonst wird der MainLoop gestartet
            if (!mMainForm.Visible)
            {
                mMainForm.Show();
            }
        }
        #endregion

        #endregion
    }
}
