using System;
using System.Collections.Generic;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Ein Wert in einer Zelle des NcZuweisungsGrid, der über einen
    /// zur EditArt passenden Dialog bearbeitet wird.
    /// </summary>
    public class NcZuweisungsItem
    {
        #region Delegaten

        /// <summary>
        /// Delegat für die benutzerdefinierte Bearbeitung
        /// </summary>
        /// <param name="pZuweisungsItem">Das zu bearbeitende Item</param>
        public delegate void NdCustomEdit(NcZuweisungsItem pZuweisungsItem);

        #endregion

        #region Ereignisse

        /// <summary>
        /// Tritt bei EditArt Custom auf, wenn der Wert bearbeitet werden soll
        /// </summary>
        public event NdCustomEdit CustomEditEvent;

        #endregion

        #region Felder

        /// <summary>
        /// Without a value the cell is treated as a required field. This flag lets it stay empty.
        /// </summary>
        private bool mEingabeIstOptional;
        private NeEditArt mEditArt;
        /// <summary>
        /// Starts as an empty list, so the selection dialog gets no null list unless a caller
        /// assigns one.
        /// </summary>
        private List<object> mAuswahlItems = new List<object>();
        private object mValue;

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Legt fest, ob das Feld leer bleiben darf
        /// (sonst wird die Zelle als Pflichtfeld markiert)
        /// </summary>
        public bool EingabeIstOptional
        {
            get { return mEingabeIstOptional; }
            set { mEingabeIstOptional = value; }
        }

        /// <summary>
        /// Legt fest, wie der Wert bearbeitet wird
        /// </summary>
        public NeEditArt EditArt
        {
            get { return mEditArt; }
            set { mEditArt = value; }
        }

        /// <summary>
        /// Die auswählbaren Werte bei EditArt AuswahlListe
        /// </summary>
        public List<object> AuswahlItems
        {
            get { return mAuswahlItems; }
            set { mAuswahlItems = value; }
        }

        /// <summary>
        /// Der zugewiesene Wert
        /// </summary>
        public object Value
        {
            get { return mValue; }
            set { mValue = value; }
        }

        #endregion

        #region Methoden

        /// <summary>
        /// Löst die benutzerdefinierte Bearbeitung aus
        /// </summary>
        public void CustomEditAusloesen()
        {
            // With no subscriber, Custom editing does nothing and Value stays unchanged.
            if (CustomEditEvent != null)
            {
                CustomEditEvent(this);
            }
        }

        /// <summary>
        /// Liefert den Wert als Text für die Anzeige in der Zelle
        /// </summary>
        public override string ToString()
        {
            // Convert.ToString returns an empty string for a null Value, so an unset cell shows as
            // blank.
            return Convert.ToString(mValue);
        }

        #endregion
    }
}
