/*
 * Holds a price-related filter entry for an article as four independent NeToMemberStatus values:
 * price group, minimum quantity, net price and gross price. Each property passes straight through
 * to its private field with no validation, so any enum value is accepted. Members that are never
 * set keep the enum's default value. New() is the factory override for the base NcTk type.
 */
using GalmeVio.Framework.Diagnose.Attribute;
namespace GalmeVio.Framework.Filter.TKs {


    public class NcTkArtikelPreis : NcTk, GalmeVio.Common.TKs.NiTkArtikelPreis {
        
        #region Properties

        [NcErrorTrace]
        public GalmeVio.Common.Enumerations.NeToMemberStatus PreisGruppe {
            get {
                return this.mPreisGruppe;
            }
            set {
                this.mPreisGruppe = value;
            }
        }
        
        [NcErrorTrace]
        public GalmeVio.Common.Enumerations.NeToMemberStatus AbMenge {
            get {
                return this.mAbMenge;
            }
            set {
                this.mAbMenge = value;
            }
        }
        
        [NcErrorTrace]
        public GalmeVio.Common.Enumerations.NeToMemberStatus Nettopreis {
            get {
                return this.mNettopreis;
            }
            set {
                this.mNettopreis = value;
            }
        }
        
        [NcErrorTrace]
        public GalmeVio.Common.Enumerations.NeToMemberStatus Bruttopreis {
            get {
                return this.mBruttopreis;
            }
            set {
                this.mBruttopreis = value;
            }
        }

        #endregion Properties

        [NcErrorTrace]
        public NcTkArtikelPreis() : 
                base() {
        }

        [NcErrorTrace]
        public override GalmeVio.Common.TKs.NiTk New() {
            return new NcTkArtikelPreis();
        }
        private GalmeVio.Common.Enumerations.NeToMemberStatus mPreisGruppe;
        private GalmeVio.Common.Enumerations.NeToMemberStatus mAbMenge;
        private GalmeVio.Common.Enumerations.NeToMemberStatus mNettopreis;
        private GalmeVio.Common.Enumerations.NeToMemberStatus mBruttopreis;
    }
}
