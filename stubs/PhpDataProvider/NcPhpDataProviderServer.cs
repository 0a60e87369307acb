// Stand-in für das PHP-Skript des Datenproviders auf dem Server eines Shops (dataprovider.php)
// und für den Lizenzserver (rechteverwaltung.php), die keine Registry anbietet.
// Ein HTTP-Server auf 127.0.0.1, der das Protokoll von NcHTTPTools/NcPhpCommand spricht:
// POST an die URL mit ?submitMethod=post, Rumpf command=executeCommand&database=<db>&commandString=<SQL>
// (Werte URL-kodiert in Encoding.Default, wie PHP sie in $_POST/$_GET dekodiert), GET mit denselben
// Werten im Query-String. Die Antwort ist <CommandResult> mit <Headers><ColHeader>, einer <Reihe> aus
// <Spalte> je Zeile, Fehler in <Errors><ExecuteError>. Das SQL läuft wirklich auf MariaDB (MySql.Data).
// Mit --lizenzserver lehnt er immer ab: jede Abfrage bekommt ein leeres Ergebnis, kein Schlüssel wird gefunden.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;
using MySql.Data.MySqlClient;
using MySql.Data.Types;

namespace PhpDataProvider
{
    /// <summary>
    /// Aufruf: PhpDataProvider.exe --port 8090 [--pfad /dataprovider.php] [--lizenzserver]
    ///   [--mysql "Server=127.0.0.1;Uid=root;Pwd="] [--datenbank shop] [--benutzer u --passwort p]
    /// </summary>
    public static class NcPhpDataProviderServer
    {
        private static Dictionary<string, string> mOptionen = new Dictionary<string, string>();

        public static void Main(string[] pArgs)
        {
            for (int i = 0; i + 1 < pArgs.Length; i++)
            {
                if (pArgs[i].StartsWith("--")) mOptionen[pArgs[i].Substring(2)] = pArgs[i + 1].StartsWith("--") ? "" : pArgs[++i];
            }
            if (Array.IndexOf(pArgs, "--lizenzserver") >= 0) mOptionen["lizenzserver"] = "";
            string lPort = Option("port", "8090");

            HttpListener lListener = new HttpListener();
            lListener.Prefixes.Add("http://127.0.0.1:" + lPort + "/");
            lListener.Start();
            Console.WriteLine("PhpDataProvider hört auf http://127.0.0.1:{0}{1}", lPort, Option("pfad", "/"));
            while (true)
            {
                HttpListenerContext lKontext = lListener.GetContext();
                try
                {
                    Beantworten(lKontext);
                }
                catch (Exception lEx)
                {
                    Console.Error.WriteLine(lEx);
                }
                finally
                {
                    lKontext.Response.Close();
                }
            }
        }

        private static string Option(string pName, string pStandard)
        {
            string lWert;
            return mOptionen.TryGetValue(pName, out lWert) ? lWert : pStandard;
        }

        private static void Beantworten(HttpListenerContext pKontext)
        {
            string lPfad = Option("pfad", "");
            if (lPfad != "" && pKontext.Request.Url.AbsolutePath != lPfad)
            {
                pKontext.Response.StatusCode = 404;
                return;
            }
            if (!Angemeldet(pKontext.Request))
            {
                pKontext.Response.StatusCode = 401;
                pKontext.Response.AddHeader("WWW-Authenticate", "Basic realm=\"dataprovider\"");
                return;
            }

            string lAnfrage;
            if (pKontext.Request.HttpMethod == "POST")
            {
                using (StreamReader lLeser = new StreamReader(pKontext.Request.InputStream, Encoding.Default))
                {
                    lAnfrage = lLeser.ReadToEnd();
                }
            }
            else
            {
                lAnfrage = pKontext.Request.Url.Query.TrimStart('?');
            }

            NameValueCollection lWerte = HttpUtility.ParseQueryString(lAnfrage, Encoding.Default);
            string lSql = lWerte["commandString"] ?? "";
            string lDatenbank = lWerte["database"];
            if (string.IsNullOrEmpty(lDatenbank)) lDatenbank = Option("datenbank", "");

            byte[] lAntwort = Encoding.Default.GetBytes(mOptionen.ContainsKey("lizenzserver") ? "<CommandResult></CommandResult>" : Ausfuehren(lDatenbank, lSql));
            pKontext.Response.ContentType = "text/xml";
            pKontext.Response.OutputStream.Write(lAntwort, 0, lAntwort.Length);
        }

        /// <summary>Basic-Anmeldung, wenn Benutzer und Passwort gesetzt sind.</summary>
        private static bool Angemeldet(HttpListenerRequest pAnfrage)
        {
            if (!mOptionen.ContainsKey("benutzer")) return true;
            string lKopf = pAnfrage.Headers["Authorization"];
            if (lKopf == null || !lKopf.StartsWith("Basic ")) return false;
            string lErwartet = Option("benutzer", "") + ":" + Option("passwort", "");
            return Encoding.UTF8.GetString(Convert.FromBase64String(lKopf.Substring(6))) == lErwartet;
        }

        /// <summary>Führt das SQL auf MariaDB aus und baut die XML-Antwort.</summary>
        private static string Ausfuehren(string pDatenbank, string pSql)
        {
            StringBuilder lXml = new StringBuilder();
            using (XmlWriter lSchreiber = XmlWriter.Create(lXml, new XmlWriterSettings { OmitXmlDeclaration = true }))
            {
                lSchreiber.WriteStartElement("CommandResult");
                try
                {
                    MySqlConnectionStringBuilder lVerbindung = new MySqlConnectionStringBuilder(Option("mysql", "Server=127.0.0.1;Uid=root;Pwd="));
                    if (pDatenbank != "") lVerbindung.Database = pDatenbank;
                    lVerbindung.AllowZeroDateTime = true;
                    using (MySqlConnection lConnection = new MySqlConnection(lVerbindung.ConnectionString))
                    using (MySqlCommand lCommand = new MySqlCommand(pSql, lConnection))
                    {
                        lConnection.Open();
                        using (MySqlDataReader lReader = lCommand.ExecuteReader())
                        {
                            if (lReader.FieldCount > 0)
                            {
                                lSchreiber.WriteStartElement("Headers");
                                for (int i = 0; i < lReader.FieldCount; i++) lSchreiber.WriteElementString("ColHeader", lReader.GetName(i));
                                lSchreiber.WriteEndElement();
                            }
                            while (lReader.Read())
                            {
                                lSchreiber.WriteStartElement("Reihe");
                                for (int i = 0; i < lReader.FieldCount; i++) lSchreiber.WriteElementString("Spalte", Text(lReader, i));
                                lSchreiber.WriteEndElement();
                            }
                        }
                    }
                }
                catch (MySqlException lEx)
                {
                    lSchreiber.WriteStartElement("Errors");
                    lSchreiber.WriteElementString("ExecuteError", lEx.Message);
                    lSchreiber.WriteEndElement();
                }
                lSchreiber.WriteEndElement();
            }
            return lXml.ToString();
        }

        /// <summary>Ein Wert als Text, wie PHP ihn von MySQL bekommt: DATE als yyyy-MM-dd, DATETIME als yyyy-MM-dd HH:mm:ss (auch Nulldaten).</summary>
        private static string Text(MySqlDataReader pReader, int pSpalte)
        {
            object lWert = pReader.GetValue(pSpalte);
            if (!(lWert is MySqlDateTime)) return Convert.ToString(lWert);
            MySqlDateTime lDatum = (MySqlDateTime)lWert;
            string lText = string.Format("{0:0000}-{1:00}-{2:00}", lDatum.Year, lDatum.Month, lDatum.Day);
            return pReader.GetDataTypeName(pSpalte) == "DATE" ? lText : string.Format("{0} {1:00}:{2:00}:{3:00}", lText, lDatum.Hour, lDatum.Minute, lDatum.Second);
        }
    }
}
