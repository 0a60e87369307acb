using System;
using System.Collections.Generic;
using System.Data;
using GalmeVio;
using GalmeVio.Framework.General.Exceptions;

namespace GalmeVio.Framework.General.Helper
{
    /// <summary>
    /// Stellt allgemeine Funktionen für den Umgang mit Datenbanken zur Verfügung.
    /// </summary>
    public static class NcSQLHelper
    {
        /// <summary>
        /// Kollektiert Datensätze in einem festgelegten Schrittmaß und gibt diese als Datatable wieder zurück.
        /// Funktion dient dazu schrittweise kleine portionen Datensätze abzurufen und im Rückgabewert zuküpfen.
        /// </summary>
        /// <param name="pSQLStatement">Select-Statement ohne Limit und Ordering</param>
        /// <param name="pSchrittweite">Anzahl der SQL-Datensätze, die pro Schritt abgefragt werden sollen.</param>
        /// <returns>Datatable, mit allen abgerufenen Datensätzen</returns>
        public static DataTable SchrittweiseDatensaetzeAbrufen(NiSQLAnbieter pSQLAnbieter,string pSQLStatement, int pSchrittweite, NeDatenbankTyp pDatenbankTyp, NdAnzahlAbgerufenerDatensaetzeGeandert pMethodeZurAbrufBenachrichtigung)
        {
            try
            {
                DataTable dtTemp = null;
                DataTable dt = null;
                DataRow row = null;
                int iZwischenSchritt = 0;
                int iAnzahlGefundenerDatensaetze = 0;

                do
                {
                    // Appends MySQL "LIMIT offset,count", so pSQLStatement must not already
                    // contain a LIMIT clause. With 250 rows and a step of 100, offsets 0, 100 and
                    // 200 are queried.
                    pSQLAnbieter.SQLAnweisung = string.Format("{0} LIMIT {1},{2}", pSQLStatement, iZwischenSchritt, pSchrittweite);
                    dtTemp = pSQLAnbieter.SQLAbfrageAusfuehren();
                    if (dt == null)
                    {
                        // Clone copies only the column schema of the first page. Every page's rows
                        // are then copied in through ItemArray.
                        dt = dtTemp.Clone();
                    }
                    
                    foreach (DataRow dtRow in dtTemp.Rows)
                    {
                        row = dt.NewRow();
                        row.ItemArray = dtRow.ItemArray;
                        dt.Rows.Add(row);
                    }

                    iAnzahlGefundenerDatensaetze = dtTemp.Rows.Count;
                    iZwischenSchritt = iZwischenSchritt + pSchrittweite;

                    if (pMethodeZurAbrufBenachrichtigung != null)
                    {
                        // The callback runs once per page, after that page's rows have been added.
                        pMethodeZurAbrufBenachrichtigung(iZwischenSchritt + iAnzahlGefundenerDatensaetze);
                    }
                }
                while (iAnzahlGefundenerDatensaetze > 0 && iAnzahlGefundenerDatensaetze >= pSchrittweite);

                return dt;
            }
            catch (Exception ex)
            {
                // "throw;" rethrows and keeps the original stack trace.
                throw;
            }
        }

        public delegate void NdAnzahlAbgerufenerDatensaetzeGeandert(int pBisherAbgerufen);
        public enum NeDatenbankTyp
        {
            MySQL = 10
        }

        /// <summary>
        /// Doubles every backslash and replaces each single quote with a backtick, so O'Brien\x
        /// becomes O`Brien\\x. A null input throws.
        /// </summary>
        public static string ConvertToValidSQLParam(string pInputString)
        {
            try
            {
                string strReturn = string.Empty;
                strReturn = pInputString.Replace("\\", "\\\\").Replace("'", "`");
                return strReturn;
            }
            catch (Exception ex)
            {

                throw;
            }
        }

        /// <summary>
        /// Konventiert eine Double-Zahl zu einem Runden String im forgefertigten Format.
        /// </summary>
        /// <param name="pZahl">Konvertierende Zahl</param>
        /// <returns>string</returns>
        public static string ConvertToStringAndRound(double pZahl)
        {
            try
            {
                string strReturn = string.Empty;
                // Rounds to two decimals with Math.Round's default to-even mode. It then swaps a
                // decimal comma for a dot, so a German culture still gives "3.14" for 3.14159.
                // Trailing zeros are not padded, so 2.5 stays "2.5".
                strReturn = Convert.ToString(Math.Round(pZahl, 2)).Replace(',', '.');
                return strReturn;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Stellvertretende Klasse um einen Insert zu bauen der anhand der Keys/Values in einem Dictionary zum SQL-Statement wird
        /// </summary>
        /// <param name="pTabellenName">Tabelle in die Eingefügt werden muss</param>
        /// <param name="pTabellenSpaltenWerte">Dictionaty mit den SQL Spaltennamen und Werten</param>
        /// <returns>SQL Insert als String</returns>
        public static string SqlInsertFromDictionary(string pTabellenName, Dictionary<string, string> pTabellenSpaltenWerte)
        {
            try
            {
                string strReturn = "";
                string strSpaltenNamen = "";
                string strTabellenWerte = "";

                // Columns follow the dictionary's enumeration order. Keys and the table name go in
                // unquoted. For {a:"x", b:null} on table t the result is INSERT INTO t (a,b)
                // VALUES ('x',''). An empty dictionary gives "INSERT INTO t () VALUES () ".
                foreach (KeyValuePair<string, string> TableRow in pTabellenSpaltenWerte)
                {
                    if (strSpaltenNamen != "")
                    {
                        strSpaltenNamen = strSpaltenNamen + ",";
                    }
                    strSpaltenNamen = strSpaltenNamen + TableRow.Key.ToString();

                    if (strTabellenWerte != "")
                    {
                        strTabellenWerte = strTabellenWerte + ",";
                    }
                    if (TableRow.Value != null)
                    {
                        // Uses the same escaping as ConvertToValidSQLParam.
                        strTabellenWerte = strTabellenWerte + "'" + TableRow.Value.ToString().Replace("\\", "\\\\").Replace("'", "`") + "'";
                    }
                    else
                    {
                        strTabellenWerte = strTabellenWerte + "''";
                    }
                    
                }

                strReturn = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) ", pTabellenName, strSpaltenNamen, strTabellenWerte);

                return strReturn;
            }
            catch (Exception ex)
            {
                throw;
            }
            
        }

        /// <summary>
        /// Stellvertretende Klasse um einen Insert zu bauen der anhand der Keys/Values in einem Dictionary zum SQL-Statement wird
        /// </summary>
        /// <param name="pTabellenName">Tabelle in die Eingefügt werden muss</param>
        /// <param name="pTabellenSpaltenWerte">Dictionaty mit den SQL Spaltennamen und Werten</param>
        /// <param name="pSQLAnbieter">Datenbankanbieter</param>
        /// <returns>SQL Insert als String</returns>
        public static string SqlInsertFromDictionaryParam(string pTabellenName, Dictionary<string, object> pTabellenSpaltenWerte, ref NiSQLAnbieter pSQLAnbieter)
        {
            try
            {
                string strReturn = "";
                string strSpaltenNamen = "";
                string strTabellenWerte = "";

                // Each non-null value becomes a positional "?" and adds a parameter named @key to
                // pSQLAnbieter in the same order. Null values are written inline as '' and add no
                // parameter.
                foreach (KeyValuePair<string, object> TableRow in pTabellenSpaltenWerte)
                {
                    if (strSpaltenNamen != "")
                    {
                        strSpaltenNamen = strSpaltenNamen + ",";
                    }
                    strSpaltenNamen = strSpaltenNamen + TableRow.Key.ToString();

                    if (strTabellenWerte != "")
                    {
                        strTabellenWerte = strTabellenWerte + ",";
                    }
                    if (TableRow.Value != null)
                    {
                        strTabellenWerte = strTabellenWerte + "?";
                        pSQLAnbieter.ParameterHinzufuegen(string.Format("@{0}", TableRow.Key.ToString()), TableRow.Value);
                    }
                    else
                    {
                        strTabellenWerte = strTabellenWerte + "''";
                    }

                }

                // The parameters stay on pSQLAnbieter, so the returned text must run on that
                // provider before it receives other parameters.
                strReturn = string.Format("INSERT INTO {0} ({1}) VALUES ({2}) ", pTabellenName, strSpaltenNamen, strTabellenWerte);

                return strReturn;
            }
            catch (Exception ex)
            {
                throw;
            }

        }

        /// <summary>
        /// Sammelt die Inhalte der Felder eines Dictionary&lt;string, string&gt;
        /// und wandelt sie in ein SQL Update Statement um
        /// </summary>
        /// <param name="pTabellenName">Tabelle auf welche sich das Statement bezieht</param>
        /// <param name="pTabellenSpaltenWerte">Zu aktualisierende Spalten der Tabelle</param>
        public static string SqlUpdateFromDictionary(string pTabellenName, Dictionary<string, string> pTabellenSpaltenWerte)
        {
            try
            {
                string strReturn = "";
                string strSpaltenWerte = "";
                
                // Pairs are joined as key='value' with the same escaping as the insert, and null
                // becomes key=''. For {a:"x"} on t the result is "UPDATE t SET a='x' ".
                foreach (KeyValuePair<string, string> TableRow in pTabellenSpaltenWerte)
                {
                    if (strSpaltenWerte != "")
                    {
                        strSpaltenWerte = strSpaltenWerte + ",";
                    }
                    if (TableRow.Value != null)
                    {
                        strSpaltenWerte = strSpaltenWerte + string.Format("{0}='{1}'", TableRow.Key.ToString(), TableRow.Value.ToString().Replace("\\", "\\\\").Replace("'", "`"));    
                    }
                    else
                    {
                        strSpaltenWerte = strSpaltenWerte + string.Format("{0}=''", TableRow.Key.ToString());
                    }
                    
                }

                // No WHERE clause is added. The trailing space lets the caller append one; without
                // it every row of the table is updated.
                strReturn = string.Format("UPDATE {0} SET {1} ", pTabellenName, strSpaltenWerte);

                return strReturn;
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        /// <summary>
        /// Sammelt die Inhalte der Felder eines Dictionary&lt;string, object&gt;
        /// und wandelt sie in ein SQL Update Statement um
        /// </summary>
        /// <param name="pTabellenName">Tabelle auf welche sich das Statement bezieht</param>
        /// <param name="pTabellenSpaltenWerte">Zu aktualisierende Spalten der Tabelle</param>
        public static string SqlUpdateFromDictionaryParam(string pTabellenName, Dictionary<string, object> pTabellenSpaltenWerte, ref NiSQLAnbieter pSqlAnbieter)
        {
            try
            {
                string strReturn = "";
                string strSpaltenWerte = "";

                foreach (KeyValuePair<string, object> TableRow in pTabellenSpaltenWerte)
                {
                    if (strSpaltenWerte != "")
                    {
                        strSpaltenWerte = strSpaltenWerte + ",";
                    }
                    if (TableRow.Value != null)
                    {
                        // Each non-null value becomes key=? and adds @key to pSqlAnbieter in
                        // enumeration order. Null values are written as key='' and add no
                        // parameter.
                        strSpaltenWerte = strSpaltenWerte + string.Format("{0}={1}", TableRow.Key.ToString(), "?");
                        pSqlAnbieter.ParameterHinzufuegen(string.Format("@{0}", TableRow.Key.ToString()), TableRow.Value);
                    }
                    else
                    {
                        strSpaltenWerte = strSpaltenWerte + string.Format("{0}=''", TableRow.Key.ToString());
                    }

                }

                strReturn = string.Format("UPDATE {0} SET {1} ", pTabellenName, strSpaltenWerte);

                return strReturn;
            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
