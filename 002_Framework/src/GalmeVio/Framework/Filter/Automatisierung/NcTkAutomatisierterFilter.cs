/// @file  GalmeVio/Framework/Filter/Automatisierung/NcTkAutomatisierterFilter.cs
/// @brief Technischer Kontext für automatisierte Filter
namespace GalmeVio.Framework.Filter.Automatisierung
{
    using GalmeVio.Common.Enumerations;
    using GalmeVio.Common.TKs;
    using GalmeVio.Framework.Filter.TKs;
    using GalmeVio.Framework.Diagnose.Attribute;

    /// @class NcTkAutomatisierterFilter 
    /// @brief Filter für Automatisierung
    ///        {Note}Der Filter bekommt in allen Properties hard Codes die die Eigenschaften des Filters beschreiben 
    internal class NcTkAutomatisierterFilter : NcTk, NiTk
    {
        /// <summary>
        /// Each field holds the status of one filter member as a NeToMemberStatus. No field is read
        /// or written except through its matching public property, which is what lets the
        /// constructor reach all of them by reflection.
        /// </summary>
        private NeToMemberStatus name;
        private NeToMemberStatus exportFilterController;
        private NeToMemberStatus exportInterfaceItemName;
        private NeToMemberStatus importInterfaceItemName;
        private NeToMemberStatus filterKategorie;
        private NeToMemberStatus trennPfeil;
        private NeToMemberStatus abrufintervall;
        private NeToMemberStatus automatischStarten;
        private NeToMemberStatus status;
        private NeToMemberStatus startTimer;
        private NeToMemberStatus beendenTimer;

        /// <summary>
        /// Like every property below, this is a plain pass-through to its field with no check, so
        /// any NeToMemberStatus value assigned after construction is stored exactly as given.
        /// </summary>
        public NeToMemberStatus Name
        {
            [NcErrorTrace]
            get { return this.name; }
            [NcErrorTrace]
            set { this.name = value; }
        }

        public NeToMemberStatus ExportFilterController
        {
            [NcErrorTrace]
            get { return this.exportFilterController; }

            [NcErrorTrace]
            set { this.exportFilterController = value; }
        }

        public NeToMemberStatus ExportInterfaceItemName
        {
            [NcErrorTrace]
            get { return this.exportInterfaceItemName; }

            [NcErrorTrace]
            set { this.exportInterfaceItemName = value; }
        }

        public NeToMemberStatus ImportInterfaceItemName
        {
            [NcErrorTrace]
            get { return this.importInterfaceItemName; }

            [NcErrorTrace]
            set { this.importInterfaceItemName = value; }
        }

        public NeToMemberStatus FilterKategorie
        {
            [NcErrorTrace]
            get { return this.filterKategorie; }
            [NcErrorTrace]
            set { this.filterKategorie = value; }
        }

        public NeToMemberStatus TrennPfeil
        {
            [NcErrorTrace]
            get { return this.trennPfeil; }
            [NcErrorTrace]
            set { this.trennPfeil = value; }
        }

        public NeToMemberStatus Abrufintervall
        {
            [NcErrorTrace]
            get { return this.abrufintervall; }
            [NcErrorTrace]
            set { this.abrufintervall = value; }
        }

        public NeToMemberStatus AutomatischStarten
        {
            [NcErrorTrace]
            get { return this.automatischStarten; }
            [NcErrorTrace]
            set { this.automatischStarten = value; }
        }

        public NeToMemberStatus Status
        {
            [NcErrorTrace]
            get { return this.status; }
            [NcErrorTrace]
            set { this.status = value; }
        }

        public NeToMemberStatus StartTimer
        {
            [NcErrorTrace]
            get { return this.startTimer; }
            [NcErrorTrace]
            set { this.startTimer = value; }
        }

        /// <summary>
        /// A status added as a new field must also get a public property of this type, like this
        /// one. Otherwise the constructor leaves it at the enum's default value instead of IsQuery.
        /// </summary>
        public NeToMemberStatus BeendenTimer
        {
            [NcErrorTrace]
            get { return this.beendenTimer; }
            [NcErrorTrace]
            set { this.beendenTimer = value; }
        }

        //// @fn NcTkAutomatisierterFilter()
        //// @brief Konstruktor für Automatisierten Filter  
        //// @param Keine  
        [NcErrorTrace]
        public NcTkAutomatisierterFilter()
        {
                // GetType() yields the runtime type, so the loop also visits public properties of
                // a subclass or ones inherited from NcTk, not just the eleven declared here.
                foreach (var property1 in this.GetType().GetProperties())
                {
                    // The comparison is on the exact declared property type, so properties of any
                    // other type, such as a nullable NeToMemberStatus, are skipped.
                    if (property1.PropertyType == typeof(NeToMemberStatus))
                    {
                        // Setting the value through the property rather than the field runs the
                        // setter. After construction, all eleven statuses declared here read
                        // IsQuery.
                        property1.SetValue(this, NeToMemberStatus.IsQuery, null);
                    }
                }
        }

        //// \fn New()
        //// \brief Erstellt einen neuen Automatisierten Filter
        //// \param Keine
        [NcErrorTrace]
        public override NiTk New()
        {
                // Returns a fresh instance built by the constructor, so the new object starts with
                // every status at IsQuery and carries over none of this instance's values.
                return new NcTkAutomatisierterFilter();
        }
    }
}
