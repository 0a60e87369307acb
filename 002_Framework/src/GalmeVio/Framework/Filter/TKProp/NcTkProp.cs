/*
 * Adjusts the display statuses and visibility flags that a settings component stores. TKSetzen
 * raises or lowers a member status depending on whether its value is passed on to further levels.
 * TKFeldAnzeigenSetzen decides whether a field's visibility flag may change. Subclasses implement
 * TOsKonfigurieren, and the constructor hands the export item, import item and prefix to the
 * settings base.
 */
using System;
using System.Xml.Serialization;
using GalmeVio.Common;
using GalmeVio.Interface;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TKs;
using GalmeVio.Framework.General.Helper;

namespace GalmeVio.Framework.Filter.TKProp
{
    /// <summary>
    /// Technische Komponente für allgemeine Programmeinstellungen.
    /// </summary>
    public abstract class NcTkProp : General.NcEinstellungen, NiTkProp
    {
        /// <summary>
        /// Bestimmt, wie eingestellt werden soll.
        /// </summary>
        /// <param name="pTKWert">Name TK Member-Wert</param>
        /// <param name="pWertTransferieren">Bestimmt, ob Wert an nächste Ebenen weitergegeben werden soll</param>
        /// <returns>TK-Member-Status</returns>
        protected Common.Enumerations.NeToMemberStatus TKSetzen(Common.Enumerations.NeToMemberStatus pTKWert, bool pWertTransferieren)
        {
            // With transfer requested, a status the helper reports as carrying NameAnzeigen is
            // raised to AnzeigenPflicht_WertTransferieren; any other status passes through
            // unchanged.
            if (pWertTransferieren)
            {
                if (NcEnumHelper.IsSet(pTKWert, NeToMemberStatus.NameAnzeigen))
                {
                    return Common.Enumerations.NeToMemberStatus.AnzeigenPflicht_WertTransferieren;
                }
            }
            else
            {
                // Without transfer, only the exact AnzeigenPflicht_WertTransferieren value is
                // lowered to NameAnzeigen, so NameAnzeigen raised by a transfer and then cleared
                // ends up as NameAnzeigen again.
                if (pTKWert == NeToMemberStatus.AnzeigenPflicht_WertTransferieren)
                {
                    return Common.Enumerations.NeToMemberStatus.NameAnzeigen;
                }
            }

            return pTKWert;
        }

        /// <summary>
        /// The target objects arrive as Object, so each implementation must cast them itself.
        /// </summary>
        public abstract void TOsKonfigurieren(Object pTOs);
        public bool TKFeldAnzeigenSetzen(bool pFeldWert, bool pFeldAnzeigen, bool pFeldAnzeigenNeu)
        {
            // The new flag is taken when the field is already shown or has a value; otherwise the
            // result is pFeldAnzeigen, which is false here. Example: (false, false, true) gives
            // false, (false, true, true) gives true.
            if (pFeldAnzeigen)
            {
                return pFeldAnzeigenNeu;
            }
            else
            {
                if (pFeldWert)
                {
                    return pFeldAnzeigenNeu;
                }
                else
                {
                    return pFeldAnzeigen;
                }
            }
        }

       public NcTkProp(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, string pPrefix)
            : base(pExportInterfaceItem, pImportInterfaceItem, pPrefix)
        {

        }

    }
}
