using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Runtime.CompilerServices;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.General.Speicher
{
    /// <summary>
    /// Schnittstelle zur Datenbank
    /// </summary>
    public class NcSQLCompactServerInterfaceModel
    {
        #region Event

        private NeueDatenVorhandenDelegate mNeueDatenVorhanden;

        /// <summary>
        /// Tritt auf wenn neue Daten von einer anderen Maschine vorhanden sind
        /// </summary>
        public event NeueDatenVorhandenDelegate mNeueDatenVorhandenEvent
        {
            // Synchronized locks on this instance while a handler is added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { mNeueDatenVorhanden += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mNeueDatenVorhanden -= value; }
        }
        #endregion

        #region Felder

        /// <summary>
        /// Verzeichniss in dem sich die Datenbank befindet
        /// </summary>
        private string mPfadDB;

        private string mConnectionString;

        private SqlCeConnection mConn;

        /// <summary>
        /// mCmd is shared by all methods. Parameters added to it belong to the next
        /// SQLBefehlAusfuehren or SQLAbfrageAusfuehren call, which removes them again.
        /// </summary>
        private SqlCeCommand mCmd;

        private SqlCeTransaction mTransaktion;
        #endregion

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public NcSQLCompactServerInterfaceModel()
        {

            mPfadDB = string.Empty;
            mConnectionString = string.Empty;
            mConn = new SqlCeConnection();
            mCmd = new SqlCeCommand();

            try
            {
                // ProgrammVerzeichnis is concatenated directly, so it must end with a path
                // separator. NcAppDataVersionModel copies the same file for its backup.
                mPfadDB = string.Format(@"{0}AppSettings.sdf", NcEnvironment.ProgrammVerzeichnis);

                mConnectionString = String.Format(@"Data Source={0};encryption mode=platform default;Password=DB_PASSWORD_PLACEHOLDER;",mPfadDB );
                this.mConn.ConnectionString = mConnectionString;
                this.mCmd.Connection = mConn;

            }
            catch (Exception e) { throw e; }
        }

        #region Einstellungen aus- und einschreiben


        /// <summary>
        /// Löscht die Einstellung eines Moduls aus der Einstellungsdatenbank (speziell mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void LoscheEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                // Deletes every row with this name and instance. List, array and dictionary
                // settings are therefore removed completely.
                string lName = String.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lLoescheSQL = String.Empty;

                lLoescheSQL = "DELETE AppSettings WHERE Name = @Name AND Instanz = @Instanz";
                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                this.SQLBefehlAusfuehren(lLoescheSQL);
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Schreibt eine Einstellung eines Moduls in die Einstellungsdatenbank
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert den es zu speichern gilt.</param>
        private void SpeichereEinstellung(object pModul, string pVariablenName, string pWert)
        {
            try
            {
                string sql = string.Empty;
                // The stored name is "Modul.Variable". A module whose ToString returns "Opc" and
                // the variable "Port" give "Opc.Port". pModul must not be null.
                string names = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                // Settings without an instance are stored with Instanz = ''. The instance
                // overloads called with an empty string therefore address the same rows.
                sql = "DELETE AppSettings WHERE Name = @Name AND Instanz = '' ";

                mCmd.Parameters.AddWithValue("@Name", names);

                // The delete and the insert run as separate transactions, so an exception during
                // the insert leaves the setting deleted.
                this.SQLBefehlAusfuehren(sql);
                string wert = EscapeSQLCommand(pWert);
                sql = "INSERT INTO AppSettings (Name, Instanz, KeyName,Value) values (@Name, '', '', @Wert)";
                // Added again because SQLBefehlAusfuehren cleared the parameters after the delete.
                mCmd.Parameters.AddWithValue("@Name", names);
                mCmd.Parameters.AddWithValue("@Wert", wert);

                SQLBefehlAusfuehren(sql);

            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Schreibt eine Einstellung eines Moduls in die Einstellungsdatenbank (speziell mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <param name="pWert">Wert den es zu speichern gilt.</param>
        private void SpeichereEinstellung(object pModul, string pVariablenName, string pInstanz, string pWert)
        {
            try
            {

                string lSql = string.Empty;
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);

                lSql = "DELETE AppSettings WHERE Name = @Name AND Instanz = @Instanz ";

                mCmd.Parameters.AddWithValue("@Name",lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                this.SQLBefehlAusfuehren(lSql);

                string lWertEscaped = EscapeSQLCommand(pWert);
                object lWert = DBNull.Value;
                // With an instance, null and empty values are stored as DBNull. Reading them back
                // gives an empty string, because DBNull converts to "". The overload without an
                // instance stores an empty string unchanged.
                if (String.IsNullOrEmpty(lWertEscaped))
                {
                    lWert = DBNull.Value;
                }
                else
                {
                    lWert = lWertEscaped;
                }
                lSql = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) values (@Name, @Instanz, '', @Wert)";

                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);
                mCmd.Parameters.AddWithValue("@Wert", lWert);

                this.SQLBefehlAusfuehren(lSql);

            }
            catch (Exception e) { throw e; }
        }


        /// <summary>
        /// Bereitet einen Wert zum Eintragen in die Datenbank vor; der Wert wird unverändert übernommen, da er als Parameter übergeben wird.
        /// </summary>
        /// <param name="pSQL">Wert, der eingetragen werden soll.</param>
        private string EscapeSQLCommand(string pSQL)
        {
            string rtn;
            try
            {
                rtn = pSQL;
            }
            catch (Exception e) { throw e; }
            return rtn;
        }


        /// <summary>
        /// Speichert eine Ganzzahl Einstellung ins Register
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereIntEinstellung(object pModul, string pVariablenName, int pWert)
        {
            // lösche alte Einstellung und speicher neue
            try { SpeichereEinstellung(pModul, pVariablenName, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Ganzzahl Einstellung mit Instanz ins Register
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereIntEinstellung(object pModul, string pVariablenName, string pInstanz, int pWert)
        {
            // lösche alte Einstellung und speicher neue
            try { SpeichereEinstellung(pModul, pVariablenName, pInstanz, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }


        //* Weitere speichereEinstellung Funktionen *




        /// <summary>
        /// Speichert eine double Einstellung
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereDoubleEinstellung(object pModul, string pVariablenName, double pWert)
        {
            try { SpeichereEinstellung(pModul, pVariablenName, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine double Einstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereDoubleEinstellung(object pModul, string pVariablenName, string pInstanz, double pWert)
        {
            try { SpeichereEinstellung(pModul, pVariablenName, pInstanz, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine String Einstellung
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereStringEinstellung(object pModul, string pVariablenName, string pWert)
        {
            // pWert must not be null, because calling ToString on it throws
            // NullReferenceException.
            try { SpeichereEinstellung(pModul, pVariablenName, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine String Einstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereStringEinstellung(object pModul, string pVariablenName, string pInstanz, string pWert)
        {
            try { SpeichereEinstellung(pModul, pVariablenName, pInstanz, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Boolsche Einstellung
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereBoolEinstellung(object pModul, string pVariablenName, bool pWert)
        {
            // Stored as "True" or "False", which Convert.ToBoolean reads back.
            try { SpeichereEinstellung(pModul, pVariablenName, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Boolsche Einstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereBoolEinstellung(object pModul, string pVariablenName, string pInstanz, bool pWert)
        {
            try { SpeichereEinstellung(pModul, pVariablenName, pInstanz, pWert.ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Enumwertige Einstellung
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereEnumEinstellung(object pModul, string pVariablenName, Enum pWert)
        {
            // Stored as the underlying number, for example "2". Convert.ToInt32 throws
            // OverflowException for enum values outside the int range.
            try { SpeichereEinstellung(pModul, pVariablenName, Convert.ToInt32(pWert).ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Enumwertige Einstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereEnumEinstellung(object pModul, string pVariablenName, string pInstanz, Enum pWert)
        {

            try { SpeichereEinstellung(pModul, pVariablenName, pInstanz, Convert.ToInt32(pWert).ToString()); }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Dictionaryeinstellung
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, Dictionary<string, string> pWert)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                int i = 0;
                string lSQL = string.Empty;

                lSQL = "DELETE AppSettings WHERE Name = @Name AND Instanz = '' ";

                mCmd.Parameters.AddWithValue("@Name", lName);

                this.SQLBefehlAusfuehren(lSQL);

                // Each key becomes one row, with the key in KeyName. For an empty dictionary only
                // the delete runs, so loading afterwards throws NexAppSettingNichtGefunden.
                foreach (string lKey in pWert.Keys)
                {
                    // A null value in the dictionary throws at ToString.
                    string lWert = EscapeSQLCommand(pWert[lKey].ToString());

                    lSQL = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) values (@Name,'',@KeyName,@Wert)";

                    mCmd.Parameters.AddWithValue("@Name", lName);
                    mCmd.Parameters.AddWithValue("@KeyName", lKey);
                    mCmd.Parameters.AddWithValue("@Wert", lWert);

                    this.SQLBefehlAusfuehren(lSQL);

                    i++;
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Dictionaryeinstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, string pInstanz, Dictionary<string, string> pWert)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                int i = 0;
                string lSQL = string.Empty;

                lSQL = "DELETE AppSettings WHERE Name = @Name AND Instanz = @Instanz";

                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                this.SQLBefehlAusfuehren(lSQL);

                // Same row layout as without an instance, with every row also carrying the
                // instance.
                foreach (string lKey in pWert.Keys)
                {
                    string lWert = EscapeSQLCommand(pWert[lKey].ToString());

                    lSQL = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) values (@Name,@Instanz,@KeyName,@Wert)";

                    mCmd.Parameters.AddWithValue("@Name", lName);
                    mCmd.Parameters.AddWithValue("@Instanz", pInstanz);
                    mCmd.Parameters.AddWithValue("@KeyName", lKey);
                    mCmd.Parameters.AddWithValue("@Wert", lWert);

                    this.SQLBefehlAusfuehren(lSQL);

                    i++;
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Listeneinstellung
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereListEinstellung(object pModul, string pVariablenName, List<string> pWert)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lLoeschSql = string.Empty;

                lLoeschSql = "DELETE AppSettings WHERE Name = @Name AND Instanz = '' ";

                mCmd.Parameters.AddWithValue("@Name", lName);

                this.SQLBefehlAusfuehren(lLoeschSql);

                // The index is written to KeyName as "0", "1" and so on. Loading ignores it and
                // relies on ORDER BY ID, which follows insertion order.
                for (int i = 0; i < pWert.Count; i++)
                {
                    string lValue = EscapeSQLCommand(pWert[i].ToString());

                    string lInsert = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) VALUES (@Name,'',@KeyName,@Value)";

                    mCmd.Parameters.AddWithValue("@Name", lName);
                    mCmd.Parameters.AddWithValue("@KeyName" ,i.ToString());
                    mCmd.Parameters.AddWithValue("@Value", lValue);

                    this.SQLBefehlAusfuehren(lInsert);

                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Listeneinstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereListEinstellung(object pModul, string pVariablenName, string pInstanz, List<string> pWert)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lLoeschSql = string.Empty;

                lLoeschSql = "DELETE AppSettings WHERE Name = @Name AND Instanz = @Instanz";

                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                this.SQLBefehlAusfuehren(lLoeschSql);

                for (int i = 0; i < pWert.Count; i++)
                {
                    string lValue = EscapeSQLCommand(pWert[i].ToString());

                    string lInsert = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) values (@Name,@Instanz,@KeyName,@Value)";

                    mCmd.Parameters.AddWithValue("@Name", lName);
                    mCmd.Parameters.AddWithValue("@Instanz", pInstanz);
                    mCmd.Parameters.AddWithValue("@KeyName" ,i.ToString());
                    mCmd.Parameters.AddWithValue("@Value" ,lValue);

                    this.SQLBefehlAusfuehren(lInsert);

                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Arraywertige einstellung.
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        public void SpeichereArrayEinstellung(object pModul, string pVariablenName, string[] pWert)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lLoeschSql = string.Empty;

                lLoeschSql = "DELETE AppSettings WHERE Name = @Name AND Instanz = '' ";

                mCmd.Parameters.AddWithValue("@Name", lName);

                this.SQLBefehlAusfuehren(lLoeschSql);

                // Same layout as the list variant: one row per element, with the index in KeyName.
                for (int i = 0; i < pWert.Length; i++)
                {
                    string lValue = EscapeSQLCommand(pWert[i].ToString());

                    string lInsert = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) values (@Name,'',@KeyName,@Value)";

                    mCmd.Parameters.AddWithValue("@Name", lName);
                    mCmd.Parameters.AddWithValue("@KeyName", i.ToString());
                    mCmd.Parameters.AddWithValue("@Value", lValue);

                    this.SQLBefehlAusfuehren(lInsert);
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Speichert eine Arraywertige einstellung (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert werden soll.</param>
        /// <param name="pWert">Wert der Einstellung.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        public void SpeichereArrayEinstellung(object pModul, string pVariablenName, string pInstanz, string[] pWert)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lLoeschSql = string.Empty;

                lLoeschSql = "DELETE AppSettings WHERE Name = @Name AND Instanz = @Instanz";
                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                this.SQLBefehlAusfuehren(lLoeschSql);

                for (int i = 0; i < pWert.Length; i++)
                {
                    string lValue = EscapeSQLCommand(pWert[i].ToString());

                    string lInsert = "INSERT INTO AppSettings (Name,Instanz,KeyName,Value) VALUES (@Name,@Instanz,@KeyName,@Value)";

                    mCmd.Parameters.AddWithValue("@Name", lName);
                    mCmd.Parameters.AddWithValue("@Instanz", pInstanz);
                    mCmd.Parameters.AddWithValue("@KeyName", i.ToString());
                    mCmd.Parameters.AddWithValue("@Value", lValue);

                    this.SQLBefehlAusfuehren(lInsert);
                }
            }
            catch (Exception e) { throw e; }
        }
        #endregion


        #region Einstellungen laden
        /// <summary>
        /// Lädt Einstellung aus AppSetting-Datenbank
        /// </summary>
        /// <returns>Variablenwert als string (muss bei ungleich-string Wert anschließend konvertiert werden)</returns>
        private string LadeEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                string lSql = string.Empty;
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);

                System.Data.DataTable lTable = new DataTable();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = '' ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);
                lTable = this.SQLAbfrageAusfuehren(lSql);
                if(lTable != null)
                {
                    if (lTable.Rows.Count > 0)
                    {
                        // Only the first row by ID is returned. For a name saved as a list, array
                        // or dictionary, this yields its first value.
                        return lTable.Rows[0]["Value"].ToString();
                    }
                    else
                    {
                        // An empty result and a failed query are both reported as "not found".
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                }

            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Einstellung aus AppSetting-Datenbank (mit Instanz)
        /// </summary>
        /// <returns>Variablenwert als string (muss bei ungleich-string Wert anschließend konvertiert werden)</returns>
        private string LadeEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                string lSql = string.Empty;
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);

                System.Data.DataTable lTable = new DataTable();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = @Instanz ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);
                lTable = this.SQLAbfrageAusfuehren(lSql);

                if(lTable != null)
                {
                    if (lTable.Rows.Count > 0)
                    {
                        return lTable.Rows[0]["Value"].ToString();
                    }
                    else
                    {
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} der Instanz {2} wurde nicht gefunden!", pVariablenName, pModul, pInstanz));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} der Instanz {2} wurde nicht gefunden!", pVariablenName, pModul, pInstanz));
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Ganzzahl-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public int LadeIntEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                int lErgebnis;

                try
                {
                    // Only ArgumentException is caught here, and UngueltigesVariablenFormatMelden
                    // then always throws a NexException wrapping it. Other exceptions, including
                    // NexAppSettingNichtGefunden, leave the method through the outer catch.
                    lErgebnis = Convert.ToInt32(LadeEinstellung(pModul, pVariablenName));
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName, e);
                    lErgebnis = 0;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Ganzzahl-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public int LadeIntEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                int lErgebnis;

                try
                {
                    lErgebnis = Convert.ToInt32(LadeEinstellung(pModul, pVariablenName, pInstanz));
                }
                catch (ArgumentException e)
                {
                    // The variable is reported as "Name:Instanz", for example "Port:Main".
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName + ":" + pInstanz, e);
                    lErgebnis = 0;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        //* Weitere ladeEinstellung Funktionen *


        /// <summary>
        /// Lädt Double-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public double LadeDoubleEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                double lErgebnis;

                try
                {
                    // Parsed with the current culture, so it has to match the culture that was
                    // used when saving.
                    lErgebnis = Convert.ToDouble(LadeEinstellung(pModul, pVariablenName));
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName, e);
                    lErgebnis = 0.0;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Double-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public double LadeDoubleEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                double lErgebnis;

                try
                {
                    lErgebnis = Convert.ToDouble(LadeEinstellung(pModul, pVariablenName, pInstanz));
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName + ":" + pInstanz, e);
                    lErgebnis = 0.0;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt String-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public string LadeStringEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                string lErgebnis;

                try
                {
                    lErgebnis = LadeEinstellung(pModul, pVariablenName);
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName, e);
                    lErgebnis = "";
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt String-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public string LadeStringEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                string lErgebnis;

                try
                {
                    lErgebnis = LadeEinstellung(pModul, pVariablenName, pInstanz);
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName + ":" + pInstanz, e);
                    lErgebnis = "";
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Boolsche-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public bool LadeBoolEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                bool lErgebnis;

                try
                {
                    lErgebnis = Convert.ToBoolean(LadeEinstellung(pModul, pVariablenName));
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName, e);
                    lErgebnis = true;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Boolsche-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public bool LadeBoolEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                bool lErgebnis;

                try
                {
                    lErgebnis = Convert.ToBoolean(LadeEinstellung(pModul, pVariablenName, pInstanz));
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName + ":" + pInstanz, e);
                    lErgebnis = true;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Enum-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pEnumType">Type (mittels typeof(@lt;EnumType@>) ermittelt - TypazConverter equivalent)</param>
        /// <returns>Wert der Einstellung.</returns>
        public Enum LadeEnumEinstellung(object pModul, string pVariablenName, Type pEnumType)
        {
            try
            {
                Enum lErgebnis;

                try
                {
                    // Enum.Parse accepts member names as well as the numeric strings written by
                    // SpeichereEnumEinstellung. A number without a defined member is returned as
                    // that number cast to the enum. An unknown name throws ArgumentException and
                    // is reported as a wrong format.
                    lErgebnis = Enum.Parse(pEnumType, LadeEinstellung(pModul, pVariablenName)) as Enum;
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName, e);
                    lErgebnis = null;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }

        }

        /// <summary>
        /// Lädt Enum-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <param name="pEnumType">Type (mittels typeof(@lt;EnumType@>) ermittelt - TypazConverter equivalent)</param>
        /// <returns>Wert der Einstellung.</returns>
        public Enum LadeEnumEinstellung(object pModul, string pVariablenName, string pInstanz, Type pEnumType)
        {
            try
            {
                Enum lErgebnis;

                try
                {
                    lErgebnis = Enum.Parse(pEnumType, LadeEinstellung(pModul, pVariablenName, pInstanz)) as Enum;
                }
                catch (ArgumentException e)
                {
                    UngueltigesVariablenFormatMelden(pModul, pVariablenName + ":" + pInstanz, e);
                    lErgebnis = null;
                }

                return lErgebnis;
            }
            catch (Exception e) { throw e; }

        }

        /// <summary>
        /// Lädt Dictionary-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public Dictionary<string, string> LadeDictionaryEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lSql = string.Empty;

                System.Data.DataTable lTable = new DataTable();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = '' ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);

                lTable = SQLAbfrageAusfuehren(lSql);
                if(lTable != null)
                {

                    if (lTable.Rows.Count > 0)
                    {
                        Dictionary<string, string> lWerte = new Dictionary<string, string>();

                        string lKey = "";
                        string lWert = "";

                        foreach (DataRow lZeile in lTable.Rows)
                        {
                            // Keys and values are trimmed, so whitespace around stored values is
                            // lost on load.
                            lKey = lZeile["KeyName"].ToString().Trim();
                            lWert = lZeile["Value"].ToString().Trim();

                            // Two keys that differ only in surrounding spaces become equal after
                            // trimming, and Add then throws ArgumentException.
                            lWerte.Add(lKey, lWert);
                        }
                        return lWerte;
                    }
                    else
                    {
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Dictionary-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public Dictionary<string, string> LadeDictionaryEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lSql = string.Empty;

                System.Data.DataTable lTable = new System.Data.DataTable();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = @Instanz ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                lTable = SQLAbfrageAusfuehren(lSql);
                Dictionary<string, string> lWerte = new Dictionary<string, string>();
                string lKey = "";
                string lWert = "";

                if(lTable != null)
                {
                    if (lTable.Rows.Count > 0)
                    {

                        foreach (DataRow lZeile in lTable.Rows)
                        {
                            lKey = lZeile["KeyName"].ToString().Trim();
                            lWert = lZeile["Value"].ToString().Trim();

                            lWerte.Add(lKey, lWert);
                        }
                        return lWerte;
                    }
                    else
                    {
                        // The message does not include the instance, unlike the one in the scalar
                        // loader.
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                }

            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Liste-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public List<string> LadeListEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lSql = string.Empty;

                System.Data.DataTable lTable = new System.Data.DataTable();
                List<string> lWerte = new List<string>();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = '' ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);

                lTable = SQLAbfrageAusfuehren(lSql);
                if(lTable != null)
                {
                    if (lTable.Rows.Count > 0)
                    {


                        string lWert = "";

                        foreach (DataRow lZeile in lTable.Rows)
                        {
                            lWert = lZeile["Value"].ToString().Trim();

                            // Values arrive in ID order, which is the order they were saved in.
                            lWerte.Add(lWert);
                        }
                        return lWerte;
                    }
                    else
                    {
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                }

            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt List-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public List<string> LadeListEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lSql = string.Empty;

                System.Data.DataTable lTable = new System.Data.DataTable();
                List<string> lWerte = new List<string>();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = @Instanz ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                lTable = SQLAbfrageAusfuehren(lSql);
                if(lTable != null)
                {
                    if (lTable.Rows.Count > 0)
                    {


                        string lWert = "";

                        foreach (DataRow lZeile in lTable.Rows)
                        {
                            lWert = lZeile["Value"].ToString().Trim();

                            lWerte.Add(lWert);
                        }
                        return lWerte;
                    }
                    else
                    {
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul)); 
                }

            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Array-Einstellung aus AppSettings
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <returns>Wert der Einstellung.</returns>
        public string[] LadeArrayEinstellung(object pModul, string pVariablenName)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lSql = string.Empty;

                System.Data.DataTable lTable = new System.Data.DataTable();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = '' ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);

                lTable = SQLAbfrageAusfuehren(lSql);
                if(lTable != null)
                {

                    if (lTable.Rows.Count > 0)
                    {
                        // The array holds one entry per stored row, in ID order.
                        string[] lWerte = new string[lTable.Rows.Count];

                        int i = 0;
                        string lWert = "";

                        foreach (DataRow lZeile in lTable.Rows)
                        {
                            lWert = lZeile["Value"].ToString().Trim();

                            lWerte[i] = lWert;
                            i++;
                        }
                        return lWerte;
                    }
                    else
                    {
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                }

            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Lädt Array-Einstellung aus AppSettings (mit Instanz)
        /// </summary>
        /// <param name="pModul">Modul von dem die Einstellung stammt.</param>
        /// <param name="pVariablenName">Name unter der die Einstellung gespeichert wurde.</param>
        /// <param name="pInstanz">Instanz der Einstellung des Moduls</param>
        /// <returns>Wert der Einstellung.</returns>
        public string[] LadeArrayEinstellung(object pModul, string pVariablenName, string pInstanz)
        {
            try
            {
                string lName = string.Format("{0}.{1}", pModul.ToString(), pVariablenName);
                string lSql = string.Empty;

                System.Data.DataTable lTable = new System.Data.DataTable();

                lSql = "SELECT * FROM AppSettings  WHERE Name = @Name AND Instanz = @Instanz ORDER BY ID";
                mCmd.Parameters.AddWithValue("@Name", lName);
                mCmd.Parameters.AddWithValue("@Instanz", pInstanz);

                lTable = SQLAbfrageAusfuehren(lSql);
                if(lTable != null)
                {
                    if (lTable.Rows.Count > 0)
                    {
                        string[] lWerte = new string[lTable.Rows.Count];

                        int i = 0;
                        string lWert = "";

                        foreach (DataRow lZeile in lTable.Rows)
                        {
                            lWert = lZeile["Value"].ToString().Trim();

                            lWerte[i] = lWert;
                            i++;
                        }
                        return lWerte;
                    }
                    else
                    {
                        throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                    }
                }
                else
                {
                    throw new NexAppSettingNichtGefunden(String.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Fragt alle Einstellungen ab.
        /// </summary>
        /// <returns>DataTable, welche die Einstellungen enthält oder null.</returns>
        public DataTable FrageKomplettenTabellenInhaltAb()
        {
            try
            {
                // Returns null when the query fails, including when the table does not exist.
                System.Data.DataTable lTable = SQLAbfrageAusfuehren("SELECT * FROM AppSettings ORDER BY ID");
                return lTable;
            }
            catch (Exception e) { throw e; }

        }
        #endregion

        #region Datenbankfunktionen
        /// <summary>
        /// Überprüft ob die Datenbankdatei vorhanden ist
        /// </summary>
        /// <returns>true, wenn Datenbank vorhanden</returns>
        internal bool DatenbankVorhanden()
        {
            try
            {
                SqlCeConnection lCon = new SqlCeConnection(mConnectionString);

                // Only checks that the database file named in the connection string exists. The
                // file is not opened.
                if (System.IO.File.Exists(lCon.Database))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e) { throw e; }
        }


        /// <summary>
        /// Erstellt die Datenbank
        /// </summary>
        internal void DatenbankErstellen()
        {
            try
            {
                SqlCeEngine lEngine = new SqlCeEngine(mConnectionString);
                // CreateDatabase fails if the file already exists, so callers check
                // DatenbankVorhanden first.
                lEngine.CreateDatabase();
            }
            catch (Exception e) { throw e; }
        }
        #endregion


        #region SQL
        /// <summary>
        /// Führt einen SQL-Befehl aus
        /// </summary>
        /// <param name="pSQL">SQL-Befehl</param>
        public void SQLBefehlAusfuehren(string pSQL)
        {
            try
            {
                try
                {
                    // Close first so that Open does not fail on a connection left open by an
                    // earlier call. Closing a connection that is already closed has no effect.
                    mCmd.CommandText = pSQL;
                    mConn.Close();
                    mConn.Open();


                    // Every command runs in its own transaction on a freshly opened connection,
                    // which is closed again in the finally block.
                    mTransaktion = mConn.BeginTransaction();
                    mCmd.Transaction = mTransaktion;
                    mCmd.ExecuteNonQuery();
                    mTransaktion.Commit();
                }
                catch (Exception e)
                {
                    try
                    {
                        // Rollback can fail itself, for example when Open failed and mTransaktion
                        // still refers to an earlier, finished transaction. That error is dropped
                        // so the original exception is the one rethrown.
                        mTransaktion.Rollback();
                    }
                    catch { }

                    throw e;
                }
                finally
                {
                    try
                    {
                        mConn.Close();
                        // Parameters are cleared after every execution. Each caller therefore has
                        // to add its parameters again right before each command, as the save
                        // methods do between their DELETE and INSERT.
                        mCmd.Parameters.Clear();
                    }
                    catch { }
                }
            }
            catch (Exception e) { throw e; }
        }

        /// <summary>
        /// Führt eine SQL-Abfrage auf der Datenbank aus
        /// </summary>
        /// <param name="pSQL">SQL-Befehl</param>
        /// <returns>Ergebnistabelle</returns>
        public System.Data.DataTable SQLAbfrageAusfuehren(string pSQL)
        {
            try
            {

                mCmd.CommandText = pSQL;

                // The adapter is bound to mCmd, so the query uses the parameters the caller added
                // just before this call.
                System.Data.SqlServerCe.SqlCeDataAdapter lAdapter = new SqlCeDataAdapter(mCmd);
                DataTable lTable = new DataTable();

                try
                {
                    // Unlike SQLBefehlAusfuehren, the connection is not closed first. If it is
                    // still open, Open throws and the call ends in the null result below.
                    mConn.Open();
                    mTransaktion = mConn.BeginTransaction();
                    mCmd.Transaction = mTransaktion;
                    lAdapter.Fill(lTable);
                    mTransaktion.Commit();

                    return lTable;

                }
                catch (Exception)
                {
                    try
                    {
                        mTransaktion.Rollback();
                    }
                    catch { }

                    // Every failure becomes null, including a missing table or a syntax error.
                    // Callers treat null as "not found" or "table missing".
                    return null;
                }
                finally
                {
                    try
                    {
                        mConn.Close();
                        mCmd.Parameters.Clear();
                    }
                    catch { }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #endregion

        #region Fehler



        /// <summary>
        /// Meldet einen ungültigen Datentyp einer Variablen, indem eine Exception ausgelöst wird
        /// </summary>
        private void UngueltigesVariablenFormatMelden(object pModul, string pVariablenName, Exception pException)
        {
            try
            {
                // Always throws. Callers receive a NexException whose inner exception is the
                // conversion error.
                throw new NexException(string.Format("Wert der Variablen {0}->{1} hat den falschen Datentyp", pModul.ToString(), pVariablenName), pException);
            }
            catch (Exception e) { throw e; }
        }
        #endregion

    }
}
