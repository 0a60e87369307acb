// Stand-in für BytesRoad.Net.Ftp (FtpItem, FtpItemType), das keine Registry anbietet.
// Die Einträge entstehen aus der LIST-Ausgabe, die System.Net.FtpWebRequest
// (ListDirectoryDetails) vom Server holt; erkannt werden das Unix-Format
// (vsftpd, pyftpdlib, ProFTPD) und das DOS-Format (IIS).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace BytesRoad.Net.Ftp
{
    /// <summary>
    /// Art eines Eintrags im Verzeichnis des FTP-Servers.
    /// </summary>
    public enum FtpItemType
    {
        /// <summary>Eine Datei.</summary>
        File,

        /// <summary>Ein Verzeichnis.</summary>
        Directory,

        /// <summary>Ein symbolischer Verweis (Ziel unbekannt, daher weder Datei noch Verzeichnis).</summary>
        Link
    }

    /// <summary>
    /// Ein Eintrag im Verzeichnis des FTP-Servers.
    /// </summary>
    public class FtpItem
    {
        /// <summary>
        /// Legt einen Eintrag an.
        /// </summary>
        /// <param name="pName">Name des Eintrags (ohne Pfad).</param>
        /// <param name="pArt">Art des Eintrags.</param>
        public FtpItem(string pName, FtpItemType pArt)
        {
            Name = pName;
            ItemType = pArt;
        }

        /// <summary>Name des Eintrags (ohne Pfad).</summary>
        public string Name { get; private set; }

        /// <summary>Art des Eintrags.</summary>
        public FtpItemType ItemType { get; private set; }

        /// <inheritdoc/>
        public override string ToString()
        {
            return string.Format("{0} ({1})", Name, ItemType);
        }
    }

    /// <summary>
    /// Zerlegt die Ausgabe des LIST-Befehls in <see cref="FtpItem"/>s.
    /// </summary>
    internal static class FtpListenLeser
    {
        /// <summary>
        /// Unix-Format: <c>-rw-r--r--   1 owner group   1234 Dec 10 17:52 name</c>
        /// (Jahr statt Uhrzeit bei älteren Dateien; Besitzer/Gruppe fehlen bei manchen Servern).
        /// </summary>
        private static readonly Regex mUnixZeile = new Regex(
            @"^(?<art>[-dlbcps])[-rwxsStTlL]{9}\S*\s+.*?\d+\s+[A-Za-z]{3}\s+\d{1,2}\s+(?:\d{1,2}:\d{2}|\d{4})\s(?<name>.+)$",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// DOS-Format: <c>12-10-26  05:52PM       &lt;DIR&gt;          name</c> bzw. mit Größe statt &lt;DIR&gt;.
        /// </summary>
        private static readonly Regex mDosZeile = new Regex(
            @"^\d{1,2}-\d{1,2}-\d{2,4}\s+\d{1,2}:\d{2}\s*(?:[AaPp][Mm])?\s+(?<groesse><DIR>|\d+)\s+(?<name>.+)$",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Zerlegt die LIST-Ausgabe. Zeilen, die keinen Eintrag beschreiben ("total 8"), sowie "." und ".." werden übergangen.
        /// </summary>
        /// <param name="pListe">Die LIST-Ausgabe des Servers.</param>
        /// <returns>Die Einträge in der Reihenfolge des Servers.</returns>
        internal static FtpItem[] Lesen(string pListe)
        {
            List<FtpItem> lEintraege = new List<FtpItem>();

            using (StringReader lLeser = new StringReader(pListe ?? string.Empty))
            {
                string lZeile;

                while ((lZeile = lLeser.ReadLine()) != null)
                {
                    FtpItem lEintrag = ZeileLesen(lZeile.TrimEnd('\r'));

                    if (lEintrag != null && lEintrag.Name != "." && lEintrag.Name != "..")
                    {
                        lEintraege.Add(lEintrag);
                    }
                }
            }

            return lEintraege.ToArray();
        }

        /// <summary>
        /// Zerlegt eine Zeile der LIST-Ausgabe.
        /// </summary>
        /// <param name="pZeile">Die Zeile.</param>
        /// <returns>Der Eintrag oder <c>null</c>, wenn die Zeile keinen beschreibt.</returns>
        private static FtpItem ZeileLesen(string pZeile)
        {
            Match lTreffer = mUnixZeile.Match(pZeile);

            if (lTreffer.Success)
            {
                string lName = lTreffer.Groups["name"].Value;

                switch (lTreffer.Groups["art"].Value)
                {
                    case "d":
                        return new FtpItem(lName, FtpItemType.Directory);

                    case "l":
                        // "name -> ziel": nur der Name des Verweises zählt.
                        int lPfeil = lName.IndexOf(" -> ", StringComparison.Ordinal);
                        return new FtpItem(lPfeil >= 0 ? lName.Substring(0, lPfeil) : lName, FtpItemType.Link);

                    default:
                        return new FtpItem(lName, FtpItemType.File);
                }
            }

            lTreffer = mDosZeile.Match(pZeile);

            if (lTreffer.Success)
            {
                bool lIstVerzeichnis = lTreffer.Groups["groesse"].Value == "<DIR>";
                return new FtpItem(lTreffer.Groups["name"].Value, lIstVerzeichnis ? FtpItemType.Directory : FtpItemType.File);
            }

            return null;
        }
    }
}
