/*
 * Wraps any value so it can be shown and sorted in form filters. The display label is worked out
 * from the value's runtime type on the first read of Bezeichnung and then cached. ToString returns
 * that label, and CompareTo orders containers by it, so lists of containers sort alphabetically by
 * what the user sees.
 */
using System;
using GalmeVio.Common.Enumerations;
using GalmeVio.Common.TOs;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Interface;

namespace GalmeVio.Framework.Filter.Vorgaenge
{
    /// <summary>
    /// Beschreibt Werte/Objekte die in Configs/Filtern der Formulare verwendet werden
    /// </summary>
    internal class NcVorgangContainer : IComparable
    {
        /// <summary>
        /// Die anzuzeigende Bezeichnung des Valuestoring-Objekts
        /// </summary>
        string mBezeichnung;

        /// <summary>
        /// Die anzuzeigende Bezeichnung des Valuestoring-Objekts
        /// </summary>
        public string Bezeichnung
        {
            get
            {
                // An empty string means "not yet computed". If GetBezeichnung itself returns an
                // empty string, the label is recomputed on every read. Changing Value after the
                // first read does not refresh the cached label.
                if (mBezeichnung == string.Empty)
                {
                    mBezeichnung = GetBezeichnung();
                }

                return mBezeichnung;
            }
        }

        public object Value { get; set; }

        public NcVorgangContainer(object pValue)
        {
            // Starts empty so that the first read of Bezeichnung triggers GetBezeichnung.
            mBezeichnung = string.Empty;

            Value = pValue;
        }

        /// <summary>
        /// Gibt die anzuzeigende Bezeichnung für den Value zurück
        /// Default: ToString()
        /// </summary>
        private string GetBezeichnung()
        {
            string ret;

            if (Value is Enum)
            {
                // Every enum value is looked up by its member name on NeVorgangsArten, whatever
                // its own enum type is.
                var fi = typeof(NeVorgangsArten).GetField(Value.ToString());
                var attributes = (NaFeldInformation[])fi.GetCustomAttributes(typeof(NaFeldInformation), false);

                // Takes AngezeigterName from the first NaFeldInformation attribute. Without one,
                // the label is the enum member name, e.g. its ToString.
                if (attributes != null && attributes.Length > 0)
                {
                    ret = attributes[0].AngezeigterName;
                }
                else
                {
                    ret = Value.ToString();
                }
            }
            else if (Value is NiInterface)
            {
                // Checks run in order and the first match wins, so a value implementing several of
                // these interfaces is labelled by the earliest matching branch.
                ret = (Value as NiInterface).InterfaceBezeichnung;
            }
            else if (Value is NiInterfaceItemGroup)
            {
                ret = (Value as NiInterfaceItemGroup).InterfaceItemGroupBezeichnung;
            }
            else if (Value is NiInterfaceItem)
            {
                ret = (Value as NiInterfaceItem).Name;
            }
            else
            {
                ret = Value.ToString();
            }

            return ret;
        }

        public override string ToString()
        {
            return Bezeichnung;
        }

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // An argument that is not an NcVorgangContainer makes this cast throw
            // InvalidCastException.
            var nvc = (NcVorgangContainer)obj;
            // Uses culture-sensitive string comparison, and a null label sorts before any non-null
            // one.
            return string.Compare(Bezeichnung, nvc.Bezeichnung);
        }

        #endregion
    }
}
