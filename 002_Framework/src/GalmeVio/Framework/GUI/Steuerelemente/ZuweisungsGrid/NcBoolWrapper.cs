using System;

namespace GalmeVio.Framework.GUI.Steuerelemente.ZuweisungsGrid
{
    /// <summary>
    /// Umschließt eine Variable vom Typ Boolean und stellt sie als String dar.
    /// </summary>
    public class NcBoolWrapper
    {
        /// <summary>
        /// The value is held as object so that a non-bool value can be stored and returned
        /// unchanged by GetValue.
        /// </summary>
        private object mWert;

        public NcBoolWrapper(object pWert)
        {
            SetValue(pWert);
        }

        /// <summary>
        /// Übergibt einen Wert an die Instanz
        /// </summary>
        /// <param name="pWert">Der zuzuweisende Wert</param>
        public void SetValue(object pWert)
        {
            mWert = pWert;
        }

        /// <summary>
        /// Liest einen Wert der Instanz aus.
        /// </summary>
        /// <returns>Boolscher Wert</returns>
        public object GetValue()
        {
            return mWert;
        }

        /// <summary>
        /// Liefert den Wert als String.
        /// </summary>
        public override string ToString()
        {
            // Only a boxed bool gets text. Null or any other type, e.g. the string "true", shows
            // an empty cell.
            if (mWert == null || mWert.GetType() != typeof(bool)) {
                return "";
            }

            if (Convert.ToBoolean(mWert) == true) {
                return "ja";
            } else {
                return "nein";
            }
        }
    }
}
