/*
 * Holds the settings for a MySQL connector: the connection mode, the HTTP protocol, an HTTP
 * directory with user and password, and a direct database with user and password. Every one of
 * these is a plain get/set property over a private field and carries the NaEinstellung attribute
 * with type Foto. The constructor hands its item to the NcEinstellungen base and fills in defaults
 * for the two enum settings.
 */
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Interface;
using GalmeVio.Common.Enumerations;


namespace GalmeVio.Framework.Interface.MySQLConnector
{
    public class NcPropMySQLConnector : GalmeVio.Framework.General.NcEinstellungen
    {
        /// <summary>
        /// Backing fields for the two enum settings; the constructor gives both a starting value,
        /// so neither starts at the enum's zero value.
        /// </summary>
        private NeMySQLVerbindungsArt mMySQLVerbindungsArt;
        private NeHttpProtokolle mHTTPProtokoll;

        /// <summary>
        /// Each of the eight properties carries this same attribute and setting type, so all are
        /// handled the same way as settings.
        /// </summary>
        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public NeMySQLVerbindungsArt MySQLVerbindungsArt
        {
            get { return mMySQLVerbindungsArt; }
            set { mMySQLVerbindungsArt = value; }
        }

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public NeHttpProtokolle HTTPProtokoll
        {
            get { return mHTTPProtokoll; }
            set { mHTTPProtokoll = value; }
        }

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public string HTTPVerzeichnis
        {
            get { return hTTPVerzeichnis; }
            set { hTTPVerzeichnis = value; }
        }
        /// <summary>
        /// The string settings declare their backing field after the property and get no default,
        /// so each stays null until it is assigned.
        /// </summary>
        string hTTPVerzeichnis;

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public string HTTPBenutzer
        {
            get { return hTTPBenutzer; }
            set { hTTPBenutzer = value; }
        }
        string hTTPBenutzer;

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public string HTTPPasswort
        {
            get { return hTTPPasswort; }
            set { hTTPPasswort = value; }
        }
        string hTTPPasswort;

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public string DirektDatenbank
        {
            get { return direktDatenbank; }
            set { direktDatenbank = value; }
        }
        string direktDatenbank;

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public string DirektBenutzer
        {
            get { return direktBenutzer; }
            set { direktBenutzer = value; }
        }
        string direktBenutzer;

        [NaEinstellung(NaEinstellung.NeEinstellungsTyp.Foto)]
        public string DirektPasswort
        {
            get { return direktPasswort; }
            set { direktPasswort = value; }
        }
        string direktPasswort;

        /// <summary>
        /// pItem goes to the base constructor unchanged, and the defaults are then set to
        /// PHPConnector and Http.
        /// </summary>
        public NcPropMySQLConnector( object pItem ) : base( pItem )
        {
            mMySQLVerbindungsArt = NeMySQLVerbindungsArt.PHPConnector;
            mHTTPProtokoll = NeHttpProtokolle.Http;
        }
    }
}
