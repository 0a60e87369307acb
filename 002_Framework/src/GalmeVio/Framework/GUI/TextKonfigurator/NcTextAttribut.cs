using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using GalmeVio;
using GalmeVio.Framework.General;


namespace GalmeVio.Framework.GUI.TextKonfigurator
{
    /// <summary>
    /// Beschreibt ein Textattribut
    /// </summary>
    [System.Serializable]
    public class NcTextAttribut
    {
        private string mText;
        private int mMaximaleAnzahlZeichen;
        private NeTextAttributTyp mAttributTyp;
        private NeDezimalTrenner mDezimalTrenner;
        private NeTextAttributZeichenSchreibweise mZeichenSchreibweise;
        /// <summary>
        /// The data set is only used at runtime. It is left out of binary and XML serialization, so
        /// Serialisieren never stores it.
        /// </summary>
        [NonSerialized]
        private Dictionary<string, string> mDatenSatz;
        private string mVariablentext;
        private string mBeispiel;

        /// <summary>
        /// Liefert oder setzt den Dezimaltrenner
        /// </summary>
        public NeDezimalTrenner DezimalTrenner
        {
            get { return mDezimalTrenner; }
            set { mDezimalTrenner = value; }
        } // DezimalTrenner

        /// <summary>
        /// Liefert oder setzt die maximale Anzahl der Zeichen
        /// </summary>
        public int MaximaleAnzahlZeichen
        {
            get { return mMaximaleAnzahlZeichen; }
            set { mMaximaleAnzahlZeichen = value; }
        } // MaximaleAnzahlZeichen

        /// <summary>
        /// Liefert oder setzt die Attribut des Textes
        /// </summary>
        public NeTextAttributTyp AttributTyp
        {
            get { return mAttributTyp; }
            set { mAttributTyp = value; }
        } // AttributTyp

        /// <summary>
        /// Liefert oder setzt die Schreibweise der Zeichen des Textes
        /// </summary>
        public NeTextAttributZeichenSchreibweise ZeichenSchreibweise
        {
            get { return mZeichenSchreibweise; }
            set { mZeichenSchreibweise = value; }
        } // ZeichenSchreibweise

        /// <summary>
        /// Liefert oder setzt den Text
        /// </summary>
        public string Text
        {
            // The steps run in this order: pick the source, truncate, then change case. Types
            // other than Fest and Variable give an empty string.
            get
            {
                string lText = "";
                if (AttributTyp == NeTextAttributTyp.Fest)
                {
                    lText = mText;
                }

                if ((AttributTyp == NeTextAttributTyp.Variable)
                    && (DatenSatz != null))
                {
                    // Reading Text for Variable overwrites mText. A missing key or a null
                    // VariablenText gives an empty string.
                    try
                    {
                        mText = DatenSatz[VariablenText].ToString();
                    }
                    catch { mText = ""; }
                    lText = mText;
                }

                // Zero or a negative limit means no limit. For example, a limit of 3 turns "Hallo"
                // into "Hal".
                if ((lText != null) && (MaximaleAnzahlZeichen > 0) && (lText.Length > MaximaleAnzahlZeichen))
                {
                    lText = lText.Substring(0, MaximaleAnzahlZeichen);
                }

                if ((lText != null) && (ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Gross))
                {
                    lText = lText.ToUpper();
                }

                if ((mText != null) && (ZeichenSchreibweise == NeTextAttributZeichenSchreibweise.Klein))
                {
                    lText = lText.ToLower();
                }
                return lText;
            }
            set { mText = value; }
        } // Text

        /// <summary>
        /// Liefert oder setzt die Datensätze eines variablen Textes
        /// </summary>
        [XmlIgnore()]
        public Dictionary<string, string> DatenSatz
        {
            get { return mDatenSatz; }
            set { mDatenSatz = value; }
        } // DatenSatz

        /// <summary>
        /// Liefert oder setzt den Text einer variablen Textbox
        /// </summary>
        public string VariablenText
        {
            get { return mVariablentext; }
            set { mVariablentext = value; }
        } // VariablenText

        /// <summary>
        /// Liefert oder setzt die Beispieldaten der Variablen
        /// </summary>
        public string Beispiel
        {
            get
            {
                // Fest returns the processed Text, truncated and with its case changed. Variable
                // returns the stored example unchanged.
                if (AttributTyp == NeTextAttributTyp.Fest)
                {
                    return Text;
                }
                else if (AttributTyp == NeTextAttributTyp.Variable)
                {
                    return mBeispiel;
                }
                return null;
            }
            set { mBeispiel = value; }
        } // Beispiel

        /// <summary>
        /// Konstruktor der Klasse NcTextAttribut
        /// </summary>
        public NcTextAttribut()
        {
        } // NcTextAttribut

        /// <summary>
        /// Liefert eine textuelle Repräsentation
        /// </summary>
        /// <returns>Textuelle Repräsentation</returns>
        public override string ToString()
        {
            // Returns the raw stored text, without truncation or case change.
            if (AttributTyp == NeTextAttributTyp.Fest)
            {
                return mText;
            }
            else if (AttributTyp == NeTextAttributTyp.Variable)
            {
                return VariablenText;
            }

            return null;
        } // ToString

    } // NcTextAttribut
} // GalmeVio.Framework.GUI.TextKonfigurator
