/*
 * Holds one member status per payment information field: name, designation, description, gross and
 * net payment fees, tax rate and payment condition. Each status is exposed as a read-write
 * property over a private backing field, with no checks. New acts as a factory for the component
 * and returns a fresh instance rather than a copy.
 */
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.Filter.TKs
{
    /// <summary>
    /// Technische Komponente Zahlungsinformation.
    /// </summary>
    public class NcTkZahlungsInformation : NcTk, NiTkZahlungsInformation
    {
        /// <summary>
        /// Backing fields keep the Anzeigen suffix that the public properties drop; until assigned,
        /// each holds the enum's default value.
        /// </summary>
        private Common.Enumerations.NeToMemberStatus zmNameAnzeigen;
        public Common.Enumerations.NeToMemberStatus Name
        {
            get
            {
                return this.zmNameAnzeigen;
            }
            set
            {
                this.zmNameAnzeigen = value;
            }
        }

        private Common.Enumerations.NeToMemberStatus zmBezeichnungAnzeigen;
        public Common.Enumerations.NeToMemberStatus Bezeichnung
        {
            get
            {
                return this.zmBezeichnungAnzeigen;
            }
            set
            {
                this.zmBezeichnungAnzeigen = value;
            }
        }

        private Common.Enumerations.NeToMemberStatus zmBeschreibungAnzeigen;
        public Common.Enumerations.NeToMemberStatus Beschreibung
        {
            get
            {
                return this.zmBeschreibungAnzeigen;
            }
            set
            {
                this.zmBeschreibungAnzeigen = value;
            }
        }

        /// <summary>
        /// Gross and net fees are stored independently; setting one does not touch the other.
        /// </summary>
        private Common.Enumerations.NeToMemberStatus zmZahlungsgebuehrenBruttoAnzeigen;
        public Common.Enumerations.NeToMemberStatus ZahlungsgebuehrenBrutto
        {
            get
            {
                return this.zmZahlungsgebuehrenBruttoAnzeigen;
            }
            set
            {
                this.zmZahlungsgebuehrenBruttoAnzeigen = value;
            }
        }

        private Common.Enumerations.NeToMemberStatus zmZahlungsgebuehrenNettoAnzeigen;
        public Common.Enumerations.NeToMemberStatus ZahlungsgebuehrenNetto
        {
            get
            {
                return this.zmZahlungsgebuehrenNettoAnzeigen;
            }
            set
            {
                this.zmZahlungsgebuehrenNettoAnzeigen = value;
            }
        }

        private Common.Enumerations.NeToMemberStatus zmSteuersatzAnzeigen;
        public Common.Enumerations.NeToMemberStatus Steuersatz
        {
            get
            {
                return this.zmSteuersatzAnzeigen;
            }
            set
            {
                this.zmSteuersatzAnzeigen = value;
            }
        }

        /// <summary>
        /// Like every property here, the setter accepts any value, combined flags included, without
        /// validation.
        /// </summary>
        private Common.Enumerations.NeToMemberStatus zmZahlungsKonditionAnzeigen;
        public Common.Enumerations.NeToMemberStatus ZahlungsKondition
        {
            get
            {
                return this.zmZahlungsKonditionAnzeigen;
            }
            set
            {
                this.zmZahlungsKonditionAnzeigen = value;
            }
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public NcTkZahlungsInformation() : base()
        {
        }

        /// <summary>
        /// Erzeugt neues Objekt.
        /// </summary>
        public override NiTk New()
        {
            // Every status of the new instance is at its default, not a copy of this object's
            // statuses, so callers wanting the current settings must set them again.
            return new NcTkZahlungsInformation();
        }
    }
}
