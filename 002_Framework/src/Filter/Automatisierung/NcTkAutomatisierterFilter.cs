/// @file  GalmeVio/Framework/Filter/Automatisierung/NcTkAutomatisierterFilter.cs
/// @brief Technischer Kontext für automatisierte Filter
namespace GalmeVio.Framework.Filter.Automatisierung
{
    using GalmeVio.Common.Enumerations;
    using GalmeVio.Common.TKs;
    using GalmeVio.Framework.Filter.TKs;

    /// @class NcTkAutomatisierterFilter 
    /// @brief Filter für Automatisierung
    ///        {Note}Der Filter bekommt in allen Properties hard Codes die die Eigenschaften des Filters beschreiben 
    internal class NcTkAutomatisierterFilter : NcTk, NiTk
    {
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

        public NeToMemberStatus Name
        {
            [M]
            get { return this.name; }
            [M]
            set { this.name = value; }
        }

        public NeToMemberStatus ExportFilterController
        {
            [M]
            get { return this.exportFilterController; }

            [M]
            set { this.exportFilterController = value; }
        }

        public NeToMemberStatus ExportInterfaceItemName
        {
            [M]
            get { return this.exportInterfaceItemName; }

            [M]
            set { this.exportInterfaceItemName = value; }
        }

        public NeToMemberStatus ImportInterfaceItemName
        {
            [M]
            get { return this.importInterfaceItemName; }

            [M]
            set { this.importInterfaceItemName = value; }
        }

        public NeToMemberStatus FilterKategorie
        {
            [M]
            get { return this.filterKategorie; }
            [M]
            set { this.filterKategorie = value; }
        }

        public NeToMemberStatus TrennPfeil
        {
            [M]
            get { return this.trennPfeil; }
            [M]
            set { this.trennPfeil = value; }
        }

        public NeToMemberStatus Abrufintervall
        {
            [M]
            get { return this.abrufintervall; }
            [M]
            set { this.abrufintervall = value; }
        }

        public NeToMemberStatus AutomatischStarten
        {
            [M]
            get { return this.automatischStarten; }
            [M]
            set { this.automatischStarten = value; }
        }

        public NeToMemberStatus Status
        {
            [M]
            get { return this.status; }
            [M]
            set { this.status = value; }
        }

        public NeToMemberStatus StartTimer
        {
            [M]
            get { return this.startTimer; }
            [M]
            set { this.startTimer = value; }
        }

        public NeToMemberStatus BeendenTimer
        {
            [M]
            get { return this.beendenTimer; }
            [M]
            set { this.beendenTimer = value; }
        }

        //// @fn NcTkAutomatisierterFilter()
        //// @brief Konstruktor für Automatisierten Filter  
        //// @param Keine  
        [M]
        public NcTkAutomatisierterFilter()
        {
                foreach (var property1 in this.GetType().GetProperties())
                {
                    if (property1.PropertyType == typeof(NeToMemberStatus))
                    {
                        property1.SetValue(this, NeToMemberStatus.IsQuery, null);
                    }
                }
        }

        //// \fn New()
        //// \brief Erstellt einen neuen Automatisierten Filter
        //// \param Keine
        [M]
        public override NiTk New()
        {
                return new NcTkAutomatisierterFilter();
        }
    }
}
