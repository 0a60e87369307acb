/*
 * Holds filter settings for customer address fields as ten pairs of flags, one value flag and one
 * "Anzeigen" flag per field. The constructor passes the two interface items and the prefix to
 * NcTkProp and then sets all twenty flags to true. TOsKonfigurieren takes a list of NiToKunde
 * objects and, for each customer, rewrites the matching KundenAdresse.Tk fields through the
 * inherited TKSetzen. Only fields whose Anzeigen flag is true are touched, so the Anzeigen flag
 * decides whether a field is processed and the value flag is what goes into TKSetzen.
 */
using GalmeVio.Framework.Diagnose.Attribute;
namespace GalmeVio.Framework.Filter.TKProp
{
    /// <summary>
    /// Filtereinstellungen für Kundendaten-TIs
    /// </summary>
    /// <remarks>
    /// PostSharp-Attribute van Interesse:
    /// NaFeldInformation, NaEinstellung
    /// </remarks>
    public class NcTkPropKunden : NcTkProp
    {
        /// <summary>
        /// Backing fields come in pairs: mX is the value handed to TKSetzen and mXAnzeigen decides
        /// whether field X is processed at all; both default to true in the constructor.
        /// </summary>
        bool mAnrede;
        bool mAnredeAnzeigen;
        bool mFirma;
        bool mFirmaAnzeigen;
        bool mNachname;
        bool mNachnameAnzeigen;
        bool mVorname;
        bool mVornameAnzeigen;
        bool mStrasse;
        bool mStrasseAnzeigen;
        bool mPLZ;
        bool mPLZAnzeigen;
        bool mOrt;
        bool mOrtAnzeigen;
        bool mLand;
        bool mLandAnzeigen;
        bool mTelefon;
        bool mTelefonAnzeigen;
        bool mFax;
        bool mFaxAnzeigen;

        /// <summary>
        /// Only the value property of each pair carries NaEinstellung (type AlleTIs) and
        /// NaFeldInformation with the field's label; the matching Anzeigen property has neither
        /// attribute.
        /// </summary>
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Anrede")]
        public bool Anrede { get { return mAnrede;  } set { mAnrede=value;} }
        /// <summary>
        /// Gates the Anrede step in TOsKonfigurieren; when false, Tk.Anrede is left as it is
        /// whatever Anrede holds.
        /// </summary>
        public bool AnredeAnzeigen { get { return mAnredeAnzeigen;  } set { mAnredeAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Firma")]
        public bool Firma { get { return mFirma;  } set { mFirma=value;} }
        public bool FirmaAnzeigen { get { return mFirmaAnzeigen;  } set { mFirmaAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Nachname")]
        public bool Nachname { get { return mNachname;  } set { mNachname=value;} }
        public bool NachnameAnzeigen { get { return mNachnameAnzeigen;  } set { mNachnameAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Vorname")]
        public bool Vorname { get { return mVorname;  } set { mVorname=value;} }
        public bool VornameAnzeigen { get { return mVornameAnzeigen;  } set { mVornameAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Straße")]
        public bool Strasse { get { return mStrasse;  } set { mStrasse=value;} }
        public bool StrasseAnzeigen { get { return mStrasseAnzeigen;  } set { mStrasseAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("PLZ")]
        public bool PLZ { get { return mPLZ;  } set { mPLZ=value;} }
        public bool PLZAnzeigen { get { return mPLZAnzeigen;  } set { mPLZAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Ort")]
        public bool Ort { get { return mOrt;  } set { mOrt=value;} }
        public bool OrtAnzeigen { get { return mOrtAnzeigen;  } set { mOrtAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Land")]
        public bool Land { get { return mLand;  } set { mLand=value;} }
        public bool LandAnzeigen { get { return mLandAnzeigen;  } set { mLandAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Telefon")]
        public bool Telefon { get { return mTelefon;  } set { mTelefon=value;} }
        public bool TelefonAnzeigen { get { return mTelefonAnzeigen;  } set { mTelefonAnzeigen=value;} }
        [GalmeVio.Framework.General.Attribute.NaEinstellung(GalmeVio.Framework.General.Attribute.NaEinstellung.NeEinstellungsTyp.AlleTIs)]
        [GalmeVio.Framework.General.Attribute.NaFeldInformation("Fax")]
        public bool Fax { get { return mFax;  } set { mFax=value;} }
        public bool FaxAnzeigen { get { return mFaxAnzeigen;  } set { mFaxAnzeigen=value;} }


        /// <summary>
        /// Both interface items and the prefix go unchanged to the NcTkProp constructor; nothing
        /// here checks them.
        /// </summary>
        public NcTkPropKunden(GalmeVio.Interface.NiInterfaceItem pExportInterfaceItem, GalmeVio.Interface.NiInterfaceItem pImportInterfaceItem, string pPrefix)
            : base(pExportInterfaceItem, pImportInterfaceItem, pPrefix)
        {
            // Every flag starts as true, so a fresh instance processes all ten fields and passes
            // true to TKSetzen for each of them.
            mAnrede = true;
            mAnredeAnzeigen = true;
            mFirma = true;
            mFirmaAnzeigen = true;
            mNachname = true;
            mNachnameAnzeigen = true;
            mVorname = true;
            mVornameAnzeigen = true;
            mStrasse = true;
            mStrasseAnzeigen = true;
            mPLZ = true;
            mPLZAnzeigen = true;
            mOrt = true;
            mOrtAnzeigen = true;
            mLand = true;
            mLandAnzeigen = true;
            mTelefon = true;
            mTelefonAnzeigen = true;
            mFax = true;
            mFaxAnzeigen = true;
        }
        
        /// <summary>
        /// Applies the flags to every customer in the list in place, with no return value; the
        /// caller's objects are changed directly.
        /// </summary>
        [NcErrorTrace]
        public override void TOsKonfigurieren(object pTOs)
        {
            // A null argument is rejected with NexArgumentException before any type check or loop.
            if (pTOs == null)
            {
                throw new GalmeVio.Framework.General.Exceptions.NexArgumentException("Null statt TOs zur Konfiguration übergeben!");
            }
            // The check compares the exact runtime type, so a type derived from List<NiToKunde>,
            // an array or any other collection of NiToKunde is also rejected; an empty list passes
            // and leaves nothing changed.
            if (pTOs.GetType() != typeof(System.Collections.Generic.List<GalmeVio.Common.TOs.NiToKunde>))
            {
                throw new GalmeVio.Framework.General.Exceptions.NexArgumentException("Keine Artikelliste zur Konfiguration übergeben!");
            }

            // Each element and its KundenAdresse.Tk are dereferenced without a null check, so a
            // null at either level throws partway through, after earlier customers in the list
            // have already been changed.
            foreach (GalmeVio.Common.TOs.NiToKunde lToArtikel in ((System.Collections.Generic.List<GalmeVio.Common.TOs.NiToKunde>)pTOs))
            {
                // Example: with AnredeAnzeigen true and Anrede false, Tk.Anrede becomes
                // TKSetzen(old Tk.Anrede, false); with AnredeAnzeigen false, TKSetzen is not
                // called and Tk.Anrede keeps its old value.
                if (AnredeAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Anrede = TKSetzen(lToArtikel.KundenAdresse.Tk.Anrede, Anrede);
                if (FirmaAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Firma = TKSetzen(lToArtikel.KundenAdresse.Tk.Firma, Firma);
                if (NachnameAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Nachname = TKSetzen(lToArtikel.KundenAdresse.Tk.Nachname, Nachname);
                if (VornameAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Vorname = TKSetzen(lToArtikel.KundenAdresse.Tk.Vorname, Vorname);
                if (StrasseAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Strasse = TKSetzen(lToArtikel.KundenAdresse.Tk.Strasse, Strasse);
                if (PLZAnzeigen)
                    lToArtikel.KundenAdresse.Tk.PLZ = TKSetzen(lToArtikel.KundenAdresse.Tk.PLZ, PLZ);
                if (OrtAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Ort = TKSetzen(lToArtikel.KundenAdresse.Tk.Ort, Ort);
                if (LandAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Land = TKSetzen(lToArtikel.KundenAdresse.Tk.Land, Land);
                if (TelefonAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Telefon = TKSetzen(lToArtikel.KundenAdresse.Tk.Telefon, Telefon);
                // Fax is the last of the ten fields, handled in the same order as the property
                // pairs are declared; each field is updated on its own, so changing one pair of
                // flags does not affect the other nine.
                if (FaxAnzeigen)
                    lToArtikel.KundenAdresse.Tk.Fax = TKSetzen(lToArtikel.KundenAdresse.Tk.Fax, Fax);
            }
        }
    }
}
