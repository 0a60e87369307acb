/*
 * Looks up an image for an enum value. It reads the NaIconInformation attribute on the matching
 * enum field, picks the icon name for the requested size, and reads the property of that name from
 * the Bilder class. A missing argument, field, attribute, name or property yields null.
 */
using System;
using System.Drawing;
using System.Reflection;
using GalmeVio.Framework.General.Attribute;
using GalmeVio.Framework.Ressourcen;

namespace GalmeVio.Framework.General.Helper
{
    public static class NcIconHelper
    {
        /// <summary>
        /// Liefert das Icon eines Enums zurück.
        /// </summary>
        /// <param name="pEnumTyp">Typ des Enum</param>
        /// <param name="pWert">Ausgewählter Wert vom Enum</param>
        /// <param name="pIconGroesse">Größe des Icons</param>
        /// <returns>Das Icon des Enums oder null, wenn kein Icon definiert ist.</returns>
        public static Image GetIcon(Type pEnumTyp, object pWert, NeIconGroessen pIconGroesse)
        {
            if (pEnumTyp == null || pWert == null)
            {
                return null;
            }

            // ToString gives the member name only for a single defined value; an undefined number
            // or a combined flags value finds no field, so fi is null.
            FieldInfo fi = pEnumTyp.GetField(pWert.ToString());
            if (fi == null)
            {
                return null;
            }

            // Inherited attributes are not searched, and only the first attribute found is used
            // below.
            NaIconInformation[] attributes = (NaIconInformation[])
                fi.GetCustomAttributes(typeof(NaIconInformation), false);

            if (attributes == null || attributes.Length == 0)
            {
                return null;
            }

            string iconName = string.Empty;
            switch (pIconGroesse)
            {
                case NeIconGroessen.Groesse16x16:
                    iconName = attributes[0].Icon16x16;
                    break;
                case NeIconGroessen.Groesse24x24:
                    iconName = attributes[0].Icon24x24;
                    break;
                case NeIconGroessen.Groesse72x72:
                    iconName = attributes[0].Icon72x72;
                    break;
                // Any other NeIconGroessen value gets no icon.
                default:
                    return null;
            }

            if (String.IsNullOrEmpty(iconName))
            {
                return null;
            }

            Type t = typeof(Bilder);
            PropertyInfo pi = t.GetProperty(iconName);

            if (pi == null)
            {
                return null;
            }

            // A new Bilder object is passed as the target so that an instance property can be
            // read; for a static property the target is ignored.
            Image returnImage = (Image)pi.GetValue(new Bilder(), null);
            return returnImage;
        }
    }
}
