namespace GalmeVio.Framework.General.Speicher
{
    using System.Collections.Generic;
    using System.Data;
    using GalmeVio.Framework.GUI.Steuerelemente;
    using System;
    using GalmeVio.Framework.Programmsteuerung.StartupShutdown;
    
    /// <summary>
    /// Der Controller beinhaltet spezifische Funktionen für die Zugriffe
    /// auf die lokale Datenhaltungsschicht.
    /// </summary>
    public sealed class NcSQLCompactServerInterfaceController: NiAppSettings
    {
        /// <summary>
        /// Das Datenmodell der Komponente.
        /// </summary>
        private NcSQLCompactServerInterfaceModel mModel;
        
        /// <summary>
        /// Die Oberfläche der Komponente.
        /// </summary>
        private NcSQLCompactServerInterfaceView mView;
        
        /// <summary>
        /// Das Adminmodel, in dem SQL-Statements ausgeführt werden können.
        /// </summary>
        private NcSQLCompactServerInterfaceAdminModel mModelAdmin;
        
        /// <summary>
        /// Die Adminview, die Ausführung von SQL-Statements ermöglicht.
        /// </summary>
        private NcSQLCompactServerInterfaceAdminView mViewAdmin;
        
        /// <summary>
        /// Das Datenmodell, das für die Datenbank-Versionierung verwendet wird.
        /// </summary>
        private NcSQLCompactServerInterfaceVersionModel mModelVersion;
        
        /// <summary>
        /// Instanzvariable des Singletons
        /// </summary>
        private static NcSQLCompactServerInterfaceController mInstance;
        
        /// <summary>
        /// Objekt zur Synchronisierung von zugriffen. Soll das asynchrone Verhalten
        /// der lokalen Einstellungen unterbinden.
        /// </summary>
        private object mThisLock;
        
        /// <summary>
        /// Referenz auf den NcSQLCompactServerInterfaceController
        /// </summary>
        public static NcSQLCompactServerInterfaceController Instance
        {
            get
            {
                if ((mInstance == null))
                {
                    // Created lazily on first access, with no locking around the null check.
                    // Whoever touches Instance first pays for the constructor, including the
                    // database version update and the startup subscription. If the first access
                    // comes after StartupEvent has been raised, the handler that wires the admin
                    // view and the menu entry does not run for that raise.
                    mInstance = new NcSQLCompactServerInterfaceController();
                }
                return mInstance;
            }
        }
        
        /// <summary>
        /// Konstruktor
        /// </summary>
        private NcSQLCompactServerInterfaceController()
        {
            // Threadsynchronisierung erzeugen
            this.mThisLock = new object();
            // The plain model must exist first, because the version model, the view and the admin
            // model are all built on this same instance. They therefore share one model object
            // rather than each getting its own.
            this.mModel = new NcSQLCompactServerInterfaceModel();
            // The version model is created here but only used after all views exist. The update
            // below runs once the whole object graph is in place.
            this.mModelVersion = new NcSQLCompactServerInterfaceVersionModel(this.mModel);
            this.mView = new NcSQLCompactServerInterfaceView(this.mModel);
            
            // The admin model wraps the same mModel. The admin view is then bound to the admin
            // model, so mModelAdmin must be assigned before mViewAdmin is constructed.
            this.mModelAdmin = new NcSQLCompactServerInterfaceAdminModel(this.mModel);
            this.mViewAdmin = new NcSQLCompactServerInterfaceAdminView(this.mModelAdmin);
            // A failed version update must not abort construction. Without this catch, Instance
            // would throw and mInstance would stay null, so every later access would retry the
            // constructor.
            try
            {
                // Runs outside mThisLock. No other caller can reach this object yet, because
                // mInstance is assigned only after the constructor returns.
                this.mModelVersion.AktualisiereDatenbankVersion();
            }
            catch (System.Exception exp)
            {
                // Only the exception message is logged, and the controller continues. The database
                // may be left at its previous version, and the startup subscription below still
                // happens.
                NcEnvironment.ErrorLog.AddMessage(string.Format("Update der lokalen DB fehlgeschlagen!\n\n {0}", exp.Message), this);
            }
            // Bei StartUpShutdown-Ereignissen in der eigenen Methode abfangen
            NcEnvironment.StartUpShutDown.StartupEvent += new NcStartupShutdown.StartupEventHandler(this.StartUpShutDown_StartupEventHandler);
        }
        
        /// <summary>
        /// Event-Handler für StartUpShutdown-Ereignisse
        /// </summary>
        private void StartUpShutDown_StartupEventHandler()
        {
            // ausgelagerten SQL-Ausführungs-Button mit Ereignismethode verknüpfen
            this.mViewAdmin.btnSqlAbfrageAusfuehren.Click -= new System.EventHandler(this.btnSqlAbfrageAusfuehrenClickEventHandler);
            // The -= just above drops any earlier subscription of the same method on this
            // instance. Delegates compare equal by target and method, so the fresh delegate
            // matches. Removing a handler that was never added does nothing. Together, a repeated
            // StartupEvent still leaves exactly one Click handler.
            this.mViewAdmin.btnSqlAbfrageAusfuehren.Click += new System.EventHandler(this.btnSqlAbfrageAusfuehrenClickEventHandler);

            // Ereignisse der Admin-Comboboxen abfangen
            this.mViewAdmin.Load -= new System.EventHandler(this.cbxTabellenAuswahlLoadEventHandler);
            // Same remove-then-add pattern, so the table list is read only once per Load even if
            // startup fires again.
            this.mViewAdmin.Load += new System.EventHandler(this.cbxTabellenAuswahlLoadEventHandler);
            this.mViewAdmin.cbxTabellenAuswahl.SelectedIndexChanged -= new System.EventHandler(this.cbxTabellenAuswahlSelectedIndexChangedEventHandler);
            // Same remove-then-add pattern for the combobox, so one selection change runs one
            // query.
            this.mViewAdmin.cbxTabellenAuswahl.SelectedIndexChanged += new System.EventHandler(this.cbxTabellenAuswahlSelectedIndexChangedEventHandler);
            
            // Komponente am Hauptmenü anmelden
            this.RegistriereAmHauptmenue();
        }
        
        /// <summary>
        /// Einstellung der Admin-Tabellencombobox
        /// </summary>
        private void cbxTabellenAuswahlLoadEventHandler(object sender, System.EventArgs e)
        {
            // Re-reads the table list each time the admin view raises Load, so tables created
            // since the last load appear.
            this.mModelAdmin.TabellenAuslesen();
        }
        
        /// <summary>
        /// Klick auf die Admin-Tabellencombobox
        /// </summary>
        private void cbxTabellenAuswahlSelectedIndexChangedEventHandler(object sender, System.EventArgs e)
        {
            // SQL-Query zusammensetzen
            string sqlCommand = string.Format("SELECT * FROM [{0}]", this.mViewAdmin.cbxTabellenAuswahl.SelectedItem.ToString().Replace("]", "]]"));
            // The table name is placed in square brackets, and any ']' in it is doubled so it
            // cannot close the bracket early. For example, a]b becomes [a]]b].
            this.mModelAdmin.SQLAusfuehren(sqlCommand);
        }
        
        /// <summary>
        /// Klick auf den Menüpunkt
        /// </summary>
        private void tmpServiceMenueItem_Click(object sender, System.EventArgs e)
        {
            // Entry point from the menu item added in RegistriereAmHauptmenue.
            this.ZeigeServiceMenue();
        }
        
        /// <summary>
        /// Führt eine SQL-Abfrage aus
        /// </summary>
        private void btnSqlAbfrageAusfuehrenClickEventHandler(object sender, System.EventArgs e)
        {
            string sqlQuery = string.Empty;
            sqlQuery = this.mViewAdmin.txtSQL.Text.ToString();
            // The text from txtSQL is handed to the admin model exactly as typed, with no change
            // or check in this class.
            this.mModelAdmin.SQLAusfuehren(sqlQuery);
        }
        
        /// <summary>
        /// Komponente am Hauptmenü "Service" anmelden
        /// </summary>
        private void RegistriereAmHauptmenue()
        {
            // Menüpunkte anhängen...
            NiItem newItem = new NcItem();
            
            // ggf. Menü "Service" ergänzen, falls es nicht bereits existiert
            NiItem serviceMenueItem = ((NiItem)(NcEnvironment.Menueleiste.GetItem("Service")));
            // The "Service" menu is shared. Other components may already have created it, so it is
            // created only when GetItem finds nothing.
            if ((serviceMenueItem == null))
            {
                // The NcItem instance serves only as a factory via New. The result is cast with
                // "as", so a New result that is not an NiItem would surface as null in the next
                // line.
                serviceMenueItem = newItem.New("Service") as NiItem;
                serviceMenueItem.Beschreibung = "Öffnen des Service Menüs";
                serviceMenueItem.ExecuteLeaveEvent = false;
                // Added to the menu bar only when newly created. An existing menu is reused as it
                // is, apart from the rights setting below.
                NcEnvironment.Menueleiste.AddItem(serviceMenueItem);
            }
            // Menüpunkt nach Zugriffsrechte art etablieren
            serviceMenueItem.RechteVerwaltung = "Service";
            
            // Menüpunkt "Lokale DB-Verwaltung..." anhängen
            NiItem tmpServiceMenueItem = newItem.New("Lokale DB-Verwaltung...") as NiItem;
            // The rights setting just above is applied whether or not the menu already existed, so
            // an existing "Service" menu is also put under "Service" rights. Each call of this
            // method appends another "Lokale DB-Verwaltung..." entry. Only the event handlers in
            // the startup handler use the remove-then-add pattern.
            tmpServiceMenueItem.Beschreibung = "Öffnen der lokalen DB-Verwaltung";
            tmpServiceMenueItem.Click += new System.EventHandler(this.tmpServiceMenueItem_Click);
            tmpServiceMenueItem.ExecuteLeaveEvent = false;
            serviceMenueItem.SubItems.Add(tmpServiceMenueItem);
            // Forces a redraw so the new entries appear without waiting for another repaint.
            NcEnvironment.Menueleiste.Invalidate();
        }
        
        /// <summary>
        /// Öffnet das Admin-Fenster
        /// </summary>
        public void ZeigeServiceMenue()
        {
            // Only shows the admin window. The table list is filled by the Load handler wired at
            // startup.
            this.mViewAdmin.Show();
        }
        
        /// <summary>
        /// Löscht eine Einstellung
        /// </summary>
        /// <param name="pModul">Modulbezeichnung</param>
        /// <param name="pVariablenName">Variablenbezeichnung</param>
        public void LoscheEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            // All public access to mModel and mModelVersion goes through mThisLock, so this
            // controller never lets two threads use the model at the same time. Code that reaches
            // the model another way, such as the views bound to it, is not covered by this lock.
            lock (this.mThisLock)
            {
                this.mModel.LoscheEinstellung(pModul, pVariablenName, pInstanz);
            }
        }
        
        /// <summary>
        /// Führt eine Datenabfrage aus.
        /// </summary>
        /// <param name="pSQL">Der auszuführende SQL-Befehl.</param>
        /// <returns>Die resultierende Datentabelle.</returns>
        public DataTable SQLAbfrageAusfuehren(string pSQL)
        {
            DataTable returnValueExpr;
            lock (this.mThisLock)
            {
                // The lock covers only the query itself. The DataTable is handed to the caller
                // after the lock is released.
                returnValueExpr = this.mModel.SQLAbfrageAusfuehren(pSQL);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Führt einen Nonquery-SQL-Befehl aus.
        /// </summary>
        /// <param name="pSQL">Der auszuführende SQL-Befehl.</param>
        public void SQLBefehlAusfuehren(string pSQL)
        {
            // Uses the same lock as the reads, so a read never overlaps with a write issued
            // through this controller.
            lock (this.mThisLock)
            {
                this.mModel.SQLBefehlAusfuehren(pSQL);
            }
        }
        
        /// <summary>
        /// Speichert ein String-Array als Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereArrayEinstellung(object pModul, string pVariablenName, string[] pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereArrayEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert ein String-Array als Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereArrayEinstellung(object pModul, string pVariablenName, string pInstanz, string[] pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereArrayEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Int-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereIntEinstellung(object pModul, string pVariablenName, int pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereIntEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Int-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereIntEinstellung(object pModul, string pVariablenName, string pInstanz, int pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereIntEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Double-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereDoubleEinstellung(object pModul, string pVariablenName, double pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereDoubleEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Double-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereDoubleEinstellung(object pModul, string pVariablenName, string pInstanz, double pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereDoubleEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }

        /// <summary>
        /// Speichert eine String-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereStringEinstellung(object pModul, string pVariablenName, string pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereStringEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine String-Einstellung
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereStringEinstellung(object pModul, string pVariablenName, string pInstanz, string pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereStringEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Bool-Einstellung
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereBoolEinstellung(object pModul, string pVariablenName, bool pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereBoolEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Bool-Einstellung
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereBoolEinstellung(object pModul, string pVariablenName, string pInstanz, bool pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereBoolEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Enum-Einstellung
        /// </summary>
        /// <param name="pModul">Modul-Name</param>
        /// <param name="pVariablenName">Variablen-Name</param>
        /// <param name="pWert">Zu speichernder Wert</param>
        public void SpeichereEnumEinstellung(object pModul, string pVariablenName, System.Enum pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereEnumEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine Enum-Einstellung
        /// </summary>
        /// <param name="pModul">Modul-Name</param>
        /// <param name="pVariablenName">Variablen-Name</param>
        /// <param name="pWert">Zu speichernder Wert</param>
        public void SpeichereEnumEinstellung(object pModul, string pVariablenName, string pInstanz, System.Enum pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereEnumEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert ein Dictionary
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, System.Collections.Generic.Dictionary<string, string> pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereDictionaryEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert ein Dictionary
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, string pInstanz, System.Collections.Generic.Dictionary<string, string> pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereDictionaryEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine List
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereListEinstellung(object pModul, string pVariablenName, System.Collections.Generic.List<string> pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereListEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine List
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereListEinstellung(object pModul, string pVariablenName, string[] pWert)
        {
            lock (this.mThisLock)
            {
                // The string[] overload of the list setter goes through the array path, the same
                // one SpeichereArrayEinstellung uses, not through SpeichereListEinstellung of the
                // model.
                this.mModel.SpeichereArrayEinstellung(pModul, pVariablenName, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine List
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereListEinstellung(object pModul, string pVariablenName, string pInstanz, System.Collections.Generic.List<string> pWert)
        {
            lock (this.mThisLock)
            {
                this.mModel.SpeichereListEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }
        
        /// <summary>
        /// Speichert eine List
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <param name="pWert">Wert der Einstellung</param>
        public void SpeichereListEinstellung(object pModul, string pVariablenName, string pInstanz, string[] pWert)
        {
            lock (this.mThisLock)
            {
                // With an instance, string[] is stored through the array path as well, the same as
                // the instance-aware SpeichereArrayEinstellung.
                this.mModel.SpeichereArrayEinstellung(pModul, pVariablenName, pInstanz, pWert);
            }
        }

        /// <summary>
        /// Ermittelt eine Int-Einstellung
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Int-Wert der Einstellung</returns>
        public int LadeIntEinstellung(object pModul, string pVariablenName)
        {
            int returnValueExpr;
            // The lock is held only for the model call. The value is copied to a local so it can
            // be returned after the lock is released. The same pattern repeats in every Lade
            // method below.
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeIntEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Int-Einstellung
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Int-Wert der Einstellung</returns>
        public int LadeIntEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            int returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeIntEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Double-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Double-Wert der Einstellung</returns>
        public double LadeDoubleEinstellung(object pModul, string pVariablenName)
        {
            double returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeDoubleEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Double-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Double-Wert der Einstellung</returns>
        public double LadeDoubleEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            double returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeDoubleEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine String-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>String-Wert der Einstellung</returns>
        public string LadeStringEinstellung(object pModul, string pVariablenName)
        {
            string returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeStringEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine String-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>String-Wert der Einstellung</returns>
        public string LadeStringEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            string returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeStringEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Bool-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Bool-Wert der Einstellung</returns>
        public bool LadeBoolEinstellung(object pModul, string pVariablenName)
        {
            bool returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeBoolEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Bool-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Bool-Wert der Einstellung</returns>
        public bool LadeBoolEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            bool returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeBoolEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }

        /// <summary>
        /// Läd eine Enum-Einstellung
        /// </summary>
        /// <param name="pModul">Modul-Name</param>
        /// <param name="pVariablenName">Variablen-Name</param>
        /// <param name="pEnumType">Typ des zu ladenden Enums</param>
        /// <returns>Geladene Einstllung</returns>
        public System.Enum LadeEnumEinstellung(object pModul, string pVariablenName, System.Type pEnumType)
        {
            System.Enum returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeEnumEinstellung(pModul, pVariablenName, pEnumType);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Läd eine Enum-Einstellung
        /// </summary>
        /// <param name="pModul">Modul-Name</param>
        /// <param name="pVariablenName">Variablen-Name</param>
        /// <param name="pEnumType">Typ des zu ladenden Enums</param>
        /// <returns>Geladene Einstllung</returns>
        public System.Enum LadeEnumEinstellung(object pModul, string pVariablenName, string pInstanz, System.Type pEnumType)
        {
            System.Enum returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeEnumEinstellung(pModul, pVariablenName, pInstanz, pEnumType);
            }
            return returnValueExpr;
        }

        /// <summary>
        /// Ermittelt eine Dictionary-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Dictionary-Wert der Einstellung</returns>
        public System.Collections.Generic.Dictionary<string, string> LadeDictionaryEinstellung(object pModul, string pVariablenName)
        {
            System.Collections.Generic.Dictionary<string, string> returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeDictionaryEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Dictionary-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Dictionary-Wert der Einstellung</returns>
        public System.Collections.Generic.Dictionary<string, string> LadeDictionaryEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            System.Collections.Generic.Dictionary<string, string> returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeDictionaryEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine List-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>List-Wert der Einstellung</returns>
        public System.Collections.Generic.List<string> LadeListEinstellung(object pModul, string pVariablenName)
        {
            System.Collections.Generic.List<string> returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeListEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine List-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>List-Wert der Einstellung</returns>
        public System.Collections.Generic.List<string> LadeListEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            System.Collections.Generic.List<string> returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeListEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Array-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Array-Wert der Einstellung</returns>
        public string[] LadeArrayEinstellung(object pModul, string pVariablenName)
        {
            string[] returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeArrayEinstellung(pModul, pVariablenName);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Ermittelt eine Array-Einstellung.
        /// </summary>
        /// <param name="pModul">Modulname</param>
        /// <param name="pVariablenName">Variablenname</param>
        /// <returns>Array-Wert der Einstellung</returns>
        public string[] LadeArrayEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            string[] returnValueExpr;
            lock (this.mThisLock)
            {
                returnValueExpr = this.mModel.LadeArrayEinstellung(pModul, pVariablenName, pInstanz);
            }
            return returnValueExpr;
        }
        
        /// <summary>
        /// Aktualisiert die lokale Datenbank auf die aktuelle Version.
        /// </summary>
        public void AktualisiereDatenbankVersion()
        {
            // Unlike the call in the constructor, this runs under mThisLock and has no catch, so a
            // failed update reaches the caller.
            lock (this.mThisLock)
            {
                // Shares mThisLock with all reads and writes. Settings access through this
                // controller waits until the update has finished.
                this.mModelVersion.AktualisiereDatenbankVersion();
            }
        }
    }
}
