/*
 * Holds one NeToMemberStatus flag per column of a transfer-history entry and starts every flag at
 * nein. The constructor sets them by reflection, and New hands out a fresh instance built the same
 * way.
 */
using System.Reflection;

using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.Filter.TKs;

namespace GalmeVio.Framework.Filter.TransferHistorie
{
    internal class NcTkTransferHistorieEintrag : NcTk, NiTk
    {
        public NeToMemberStatus Nr { get; set; }
        public NeToMemberStatus QuellSystem { get; set; }
        public NeToMemberStatus QuellInstanz { get; set; }
        public NeToMemberStatus ZielSystem { get; set; }
        public NeToMemberStatus ZielInstanz { get; set; }
        public NeToMemberStatus Transferart { get; set; }
        public NeToMemberStatus TransferKey { get; set; }
        public NeToMemberStatus TrennPfeil { get; set; }
        public NeToMemberStatus Datum { get; set; }

        public NcTkTransferHistorieEintrag()
        {
            try
            {
                // GetProperties reads the runtime type's public properties, inherited ones
                // included, so a subclass's NeToMemberStatus properties are reset too.
                PropertyInfo[] pi1 = GetType().GetProperties();

                foreach (PropertyInfo pi in pi1)
                {
                    if (pi.PropertyType == typeof(NeToMemberStatus))
                    {
                        pi.SetValue(this, NeToMemberStatus.nein, null); 
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Returns a new entry, never this one, so its flags start at nein.
        /// </summary>
        public override NiTk New()
        {
            return new NcTkTransferHistorieEintrag();
        }
    }
}
