/*
 * Manages license checks and access rights for one customer against a remote rights server reached
 * through NcPHPAdapterInterface, and is exposed as a lazily created singleton through Handle. On
 * first access it sets the server URL, retries until a test query succeeds, reads the stored
 * license key from the app settings and loads the matching customer's ID and master data. The
 * license checks look up the Kunden table by key, and a key that is found is written back to the
 * settings. Rights come from KundenRechte in one query and are flattened into a dictionary keyed
 * by "->"-joined paths, with each entry's status derived from its ancestors. PruefeRecht and
 * GetRechte answer from that cache.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.Framework;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Exceptions;
using System.Data;
using GalmeVio.Framework.Interface.PHPDataProvider;
using GalmeVio.Common;

namespace GalmeVio.Framework.Programmsteuerung.Rechteverwaltung
{
    public class NcRechteverwaltung : NiRechteverwaltung
    {
        /// <summary>
        /// Singleton instance; Handle creates and initialises it on first read, and the public
        /// setter can replace it.
        /// </summary>
        private static NcRechteverwaltung mHandle;
        /// <summary>
        /// Shared query channel for every method here: each one assigns SQLAnweisung and then
        /// executes, so the statement and its execution must stay paired.
        /// </summary>
        private NcPHPAdapterInterface mSQLAnbieter;
        private NcKunde mKunde;
        private string mRegistrierungsschluessel;
        /// <summary>
        /// Stays 0 until RufeKundenNr or RufeKundeAb finds a matching row.
        /// </summary>
        private int mKundenID;
        /// <summary>
        /// Rights cache keyed by full path such as "Parent-&gt;Child". Values are the effective
        /// status after inheritance, filled by EinzelnesRechtZusammensetzen.
        /// </summary>
        private Dictionary<string, NeRechteStatus> mOfflineRechte;

        /// <summary>
        /// KundenID des eingeloggten Kunden
        /// </summary>
        public int KundenID
        {
            get
            {
                return mKundenID;
            }
        }

        public NiKunde Kunde
        {
            get { return mKunde; }
        }

        /// <summary>
        /// Handle auf NcRechteverwaltung
        /// </summary>
        public static NcRechteverwaltung Handle
        {
            get 
            {
                // Initialisation runs only on this first access. It blocks until the server
                // answers and can raise the proxy dialog.
                if (mHandle == null)
                {
                    mHandle = new NcRechteverwaltung();
                    mHandle.Initialisieren();
                }

                return mHandle; 
            }
            set { mHandle = value; }
        }

        /// <summary>
        /// Registrierungsschluessel des Eingeloggten Kunden
        /// </summary>
        public string Registrierungsschluessel
        {
            get { return mRegistrierungsschluessel; }
            private set { mRegistrierungsschluessel = value; }
        }

        #region Konstruktor

        private NcRechteverwaltung()
        {
            mSQLAnbieter = new NcPHPAdapterInterface();
            mKunde = new NcKunde();
            mRegistrierungsschluessel = string.Empty;
            mOfflineRechte = new Dictionary<string, NeRechteStatus>();
        }

        /// <summary>
        /// Stellt die Verbindung zum Rechteserver her und lädt den Kunden zum gespeicherten Lizenzschlüssel
        /// </summary>
        private void Initialisieren()
        {
            try
            {
                // The connection settings pass the server URL and select POST as the transfer
                // method for the adapter.
                string lNeueVerbindungInSettings = string.Format("Url={0}; ÜbertragungsMethode=post;",
                                NcEnvironment.RechteServerPfad);

                mSQLAnbieter.VerbindungsdatenSetzen(lNeueVerbindungInSettings);

                // No retry limit: the proxy settings dialog reappears after each failed test until
                // a query succeeds.
                while (!TesteVerbindungZumRechteserver())
                {
                    NcEnvironment.Proxy.ProxyEinstellungenAnzeigen();
                }

                try
                {
                    // A missing setting is not an error here. The empty key then matches no
                    // customer, so KundenID stays unchanged and RufeKundeAb searches by it as is.
                    mRegistrierungsschluessel = NcEnvironment.AppSettings.LadeStringEinstellung(this, "LizenzKey");
                }
                catch (NexAppSettingNichtGefunden)
                {
                    mRegistrierungsschluessel = string.Empty;
                }

                // Order matters: RufeKundenNr sets mKundenID, which RufeKundeAb uses to select the
                // customer row.
                RufeKundenNr(mRegistrierungsschluessel);
                RufeKundeAb();
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        private bool TesteVerbindungZumRechteserver()
        {
            try
            {
                DataTable lResult = new DataTable();


                // Any cheap one-row query works as a probe; only whether execution throws is
                // evaluated, not the result.
                mSQLAnbieter.SQLAnweisung = "SELECT KundenID FROM Kunden LIMIT 0,1";
                try
                {
                    mSQLAnbieter.SQLAbfrageAusfuehren();
                }
                catch
                {
                    // Every exception from the query counts as "no connection", so server-side SQL
                    // errors also trigger the proxy dialog.
                    return false;
                }

                return true;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Maskiert einen Textwert für die Verwendung in einer SQL-Anweisung
        /// </summary>
        private static string MaskiereSqlWert(string pWert)
        {
            if (pWert == null)
                return null;

            // Backslashes are doubled and single quotes doubled, so the value stays inside the
            // surrounding quotes; e.g. O'Br\x becomes O''Br\\x. A null input stays null, and
            // string.Format then inserts nothing between the quotes.
            return pWert.Replace("\\", "\\\\").Replace("'", "''");
        }

        /// <summary>
        /// Durchsucht die Lizenzen nach dem übergebenen Lizenzschlüssel und fragt die zugehörige Kundennummer ab
        /// </summary>
        /// <param name="pLizenzschluessel"></param>
        public void RufeKundenNr(string pLizenzschluessel)
        {
            try
            {
                DataTable lResult = new DataTable();
                string lKundennr = string.Empty;

                lKundennr = string.Format("SELECT KundenID FROM Kunden WHERE LizenzKey = '{0}'", MaskiereSqlWert(pLizenzschluessel));

                mSQLAnbieter.SQLAnweisung = lKundennr;
                lResult = mSQLAnbieter.SQLAbfrageAusfuehren();

                // With no match, mKundenID and the stored setting keep their previous values. With
                // several matches, only the first row is used.
                if (lResult.Rows.Count > 0)
                {
                    // Persisting here means the next start's Initialisieren finds the key without
                    // asking again.
                    NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "LizenzKey", pLizenzschluessel);
                    mKundenID = Convert.ToInt32(lResult.Rows[0]["KundenID"]);
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        public bool PruefeLizenzSchluessel()
        {
            try
            {
                try
                {
                    // Reloads the key from the settings each call, so a key saved by an earlier
                    // successful check is picked up.
                    mRegistrierungsschluessel = NcEnvironment.AppSettings.LadeStringEinstellung(this, "LizenzKey");
                }
                catch (NexAppSettingNichtGefunden)
                {
                    mRegistrierungsschluessel = string.Empty;
                }

                // The loop re-tests the field mRegistrierungsschluessel. PruefeSchluessel writes
                // that field only on success, so the loop ends once the field holds a key the
                // server knows, or when the user closes the dialog with Beendet.
                while (!PruefeSchluessel(mRegistrierungsschluessel))
                {
                    // The dialog receives the rights manager from NcEnvironment, not this instance
                    // directly.
                    NcFormRegKeyInput lLizenFennsterNochmal = new NcFormRegKeyInput(NcEnvironment.Rechteverwaltung);
                    lLizenFennsterNochmal.ShowDialog();

                    if (lLizenFennsterNochmal.Beendet)
                        return false;
                }

                // Runs only after a valid key is confirmed, refreshing the customer ID and then
                // the customer data, as in Initialisieren.
                RufeKundenNr(mRegistrierungsschluessel);
                RufeKundeAb();

                return true;
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Prüft - ob für den übergebenen Lizenzschlüssel eine Testlizenz zur verfügung steht
        /// </summary>
        /// <param name="pLizenzschluessel"></param>
        /// <returns></returns>
        public bool PruefeTestlizenzVorhanden(string pLizenzschluessel)
        {
            try
            {
                DataTable lResult = new DataTable();
                string lKundennr = string.Empty;

                lKundennr = string.Format("SELECT TestLizenzDatum FROM Kunden WHERE LizenzKey = '{0}'", MaskiereSqlWert(pLizenzschluessel));

                mSQLAnbieter.SQLAnweisung = lKundennr;
                lResult = mSQLAnbieter.SQLAbfrageAusfuehren();

                // Compares the date as text: the value "0000-00-00" means no test license. If no
                // customer has the key, Rows[0] throws and the exception propagates to the caller.
                if (lResult.Rows[0]["TestLizenzDatum"].ToString() == "0000-00-00")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Prüft - ob für den übergebenen Lizenzschlüssel eine Testlizenz zur verfügung steht, die 
        /// noch nicht abgelaufen ist
        /// </summary>
        /// <param name="pLizenzschluessel"></param>
        /// <returns></returns>
        public bool PruefeTestlizenzGueltig(string pLizenzschluessel)
        {
            try
            {
                DataTable lResult = new DataTable();
                string lKundennr = string.Empty;

                // The expiry comparison happens on the server against its own clock via NOW(), so
                // the client's local time plays no role.
                lKundennr = string.Format("SELECT * FROM Kunden WHERE LizenzKey = '{0}'  AND TestLizenzDatum > NOW()", MaskiereSqlWert(pLizenzschluessel));

                mSQLAnbieter.SQLAnweisung = lKundennr;
                lResult = mSQLAnbieter.SQLAbfrageAusfuehren();

                if (lResult.Rows.Count == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Prüft ob für den übergebenen Lizenzschlüssel auf dem Server eine Lizenz existiert
        /// </summary>
        /// <param name="pLizenzschluessel"></param>
        /// <returns></returns>
        internal bool PruefeSchluessel(string pLizenzschluessel)
        {
            try
            {
                // Null or empty keys are rejected without a server round trip.
                if (string.IsNullOrEmpty(pLizenzschluessel))
                {
                    return false;
                }
                else
                {
                    DataTable lResult = new DataTable();
                    string lKundennr = string.Empty;

                    lKundennr = string.Format("SELECT KundenID FROM Kunden WHERE LizenzKey = '{0}'", MaskiereSqlWert(pLizenzschluessel));

                    mSQLAnbieter.SQLAnweisung = lKundennr;
                    lResult = mSQLAnbieter.SQLAbfrageAusfuehren();

                    if (lResult.Rows.Count == 0)
                    {
                        return false;
                    }
                    else
                    {
                        // Success has two side effects, saving the key in the settings and setting
                        // the field that PruefeLizenzSchluessel's loop tests.
                        NcEnvironment.AppSettings.SpeichereStringEinstellung(this, "LizenzKey", pLizenzschluessel);
                        mRegistrierungsschluessel = pLizenzschluessel;
                        return true;
                    }
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Fragt die Kundendaten ab
        /// </summary>
        internal void RufeKundeAb()
        {
            try
            {
                string lSQLAbfrage = string.Empty;
                DataTable lResult = new DataTable();

                // The numeric ID is inserted as a quoted literal. If no row matches, mKunde keeps
                // its previous contents.
                lSQLAbfrage = string.Format("SELECT * FROM Kunden WHERE KundenID = '{0}'", mKundenID);

                mSQLAnbieter.SQLAnweisung = lSQLAbfrage;
                lResult = mSQLAnbieter.SQLAbfrageAusfuehren();

                if (lResult.Rows.Count != 0)
                {
                    mKunde.KundenID = Convert.ToInt32(lResult.Rows[0]["KundenID"].ToString());
                    mKunde.KundenFirma = lResult.Rows[0]["KundenFirma"].ToString();
                    mKunde.KundenName = lResult.Rows[0]["KundenName"].ToString();
                    mKunde.KundenVorname = lResult.Rows[0]["KundenVorname"].ToString();
                    mKunde.KundenStrasse = lResult.Rows[0]["KundenStrasse"].ToString();
                    mKunde.KundenPLZ = lResult.Rows[0]["KundenPLZ"].ToString();
                    mKunde.KundenOrt = lResult.Rows[0]["KundenOrt"].ToString();
                    mKunde.KundenTelefon = lResult.Rows[0]["KundenTelefon"].ToString();
                    mKunde.KundenFax = lResult.Rows[0]["KundenFax"].ToString();
                    mKunde.KundenBank = lResult.Rows[0]["KundenBank"].ToString();
                    mKunde.KundenBLZ = lResult.Rows[0]["KundenBLZ"].ToString();
                    mKunde.KundenKontoNr = lResult.Rows[0]["KundenKontoNr"].ToString();

                    mKunde.Registrierungsschluessel = lResult.Rows[0]["LizenzKey"].ToString();
                    // Re-synchronises the field from the loaded row so KundenID and Kunde.KundenID
                    // agree.
                    mKundenID = mKunde.KundenID;
                }
            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns every OK entry below pSchluessel, at any depth, as the path remainder after the
        /// prefix. Example: with "Menue-&gt;Datei" and "Menue-&gt;Datei-&gt;Neu" both OK,
        /// GetRechte("Menue") yields "Datei" and "Datei-&gt;Neu". It reads only the cache and does
        /// not load it, so before the first PruefeRecht it returns an empty list.
        /// </summary>
        public List<string> GetRechte(string pSchluessel)
        {
            try
            {
                List<string> lListe = new List<string>();

                foreach (KeyValuePair<string, NeRechteStatus> lKeyPaar in mOfflineRechte)
                {
                    if (lKeyPaar.Key.StartsWith(pSchluessel + "->") && lKeyPaar.Key != pSchluessel && lKeyPaar.Value == NeRechteStatus.OK)
                    {
                        // Start index skips the prefix plus the two characters of "->"; the length
                        // takes the rest of the key.
                        lListe.Add(lKeyPaar.Key.Substring(pSchluessel.Length + 2, lKeyPaar.Key.Length - pSchluessel.Length - 2));
                    }
                }

                return lListe;
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Rechte Handling
        /// <summary>
        /// Holt alle Rechte des Kunden, die PArentID = 0 haben. Führt zu einem rekursiven Aufruf der weiteren Unterrechte
        /// </summary>
        private void AlleKundenRechteAbrufen()
        {
            try
            {
                DataTable lRechteTable = new DataTable();
                // The customer ID is read through NcEnvironment.Rechteverwaltung rather than this
                // instance, so it reflects whichever manager the environment holds.
                string lKundenID = NcEnvironment.Rechteverwaltung.Kunde.KundenID.ToString();

                // All of the customer's rights rows come in one query; the tree is then resolved
                // locally with DataTable.Select instead of one query per level.
                string lSQLAbfrage = string.Format("SELECT ID, KeyName, Value, ParentID FROM KundenRechte WHERE KundenID = '{0}' ", lKundenID);

                mSQLAnbieter.SQLAnweisung = lSQLAbfrage;
                lRechteTable = mSQLAnbieter.SQLAbfrageAusfuehren();

                // Root entries are those with ParentID 0. They start with an empty path and an OK
                // inherited status, so their own values apply unchanged.
                EinzelnesRechtZusammensetzen(lRechteTable, "0", "", NeRechteStatus.OK);

            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Setzt die Rechte gemäß In Tabelle KundenRechte hinterlegter Verweise zusammen
        /// </summary>
        /// <param name="pKundenRechteDataTable">speicher für die ganze Tabelle</param>
        /// <param name="pParentID">ParentID die weiter vererbt wird um kind Elemente zu verlinken</param>
        /// <param name="pTeilKey">Teilschlüssel, derzeit in Bearbeitung</param>
        private void EinzelnesRechtZusammensetzen(DataTable pKundenRechteDataTable, string pParentID, string pTeilKey, NeRechteStatus pWert)
        {
            try
            {
                // Selects the direct children of pParentID. The recursion below passes each row's
                // ID as the next parent.
                DataRow[] lResult = pKundenRechteDataTable.Select(string.Format("ParentID='{0}'", pParentID));


                foreach (DataRow lRow in lResult)
                {
                    string lKeyRow = string.Empty;

                    if (!string.IsNullOrEmpty(pTeilKey))
                    {
                        lKeyRow = string.Format("{0}->{1}", pTeilKey, lRow["KeyName"].ToString());
                    }
                    else
                    {
                        lKeyRow = lRow["KeyName"].ToString();
                    }

                    // Value must parse as a NeRechteStatus member name or number, otherwise
                    // Enum.Parse throws and the whole load fails.
                    NeRechteStatus lWert = (NeRechteStatus)Enum.Parse(typeof(NeRechteStatus), lRow["Value"].ToString());
                    
                    // An OK parent leaves the child's own value. Otherwise VERWEIGERT on either
                    // side wins, and every other combination becomes VERSTECKT. Example: parent
                    // VERSTECKT with child OK gives VERSTECKT; parent VERSTECKT with child
                    // VERWEIGERT gives VERWEIGERT.
                    if (pWert != NeRechteStatus.OK)
                    {
                        if (lWert == NeRechteStatus.VERWEIGERT || pWert == NeRechteStatus.VERWEIGERT)
                        {
                            lWert = NeRechteStatus.VERWEIGERT;
                        }
                        else
                        {
                            lWert = NeRechteStatus.VERSTECKT;
                        }
                    }

                    EinzelnesRechtZusammensetzen(pKundenRechteDataTable, lRow["ID"].ToString(), lKeyRow, lWert);
                }


                // The entry for the current path is added after its children have been processed,
                // so children enter the cache first. For a duplicate path, the first value stored
                // wins. The root call with an empty path adds nothing.
                if (!string.IsNullOrEmpty(pTeilKey) && !mOfflineRechte.ContainsKey(pTeilKey))
                {
                    mOfflineRechte.Add(pTeilKey, pWert);
                }

            }
            catch (Exception Ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Prüft - ob der übergebene String gültig ist - und gibt auf Grundlage dieses Rechtes - dann ein Mitglied von NERechteStatus zurück
        /// </summary>
        /// <param name="pRechtePfad">Pfad für das gewünschte Recht!</param>
        /// <param name="pNameSteuerelement">FullName des SteuerElementes, das auf Probleme im Rechte Handling angesprochen wird</param>
        /// <returns></returns>
        public NeRechteStatus PruefeRecht(string pRechtePfad, string pNameSteuerelement)
        {
            try
            {
                // Lazy load: an empty cache triggers the server query. If the customer has no
                // rights at all, the cache stays empty and every call queries again; once filled,
                // this class does not reload it.
                if (mOfflineRechte.Count <= 0)
                {
                    //Hohle die Rechte des Users 
                    AlleKundenRechteAbrufen();
                }

                // Unknown paths are logged with the control name and treated as denied rather than
                // raising an error.
                if (!mOfflineRechte.ContainsKey(pRechtePfad))
                {
                    string lErrorMessage = string.Format("Rechteverwaltung: Für '{0}' wurde das Recht '{1}' nicht gefunden.", pNameSteuerelement, pRechtePfad);
                    NcEnvironment.ErrorLog.AddMessage(lErrorMessage, this);
                    return NeRechteStatus.VERWEIGERT;
                }
                else
                {
                    return mOfflineRechte[pRechtePfad];
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
        #endregion
    }
}
