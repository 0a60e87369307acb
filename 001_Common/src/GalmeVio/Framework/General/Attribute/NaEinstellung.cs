namespace GalmeVio.Framework.General.Attribute
{
    /// <summary>
    /// Attribute setzt Einstellungsart für Eigenschaft, Feld fest.
    /// Einstellungen im GIFO sind feste Bestandteile von ImportFiltern
    /// </summary>   
    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field)]
    public class NaEinstellung : System.Attribute
    {
        /// <summary>
        /// Orgnanisiert die Einstellungen im GIFO nach gelichen Typ.
        /// </summary>
        public enum NeEinstellungsTyp
        {
            /// <summary>
            /// allgemeine Einstellung, immer im GIFO anzeigen 
            /// </summary>
            Allgemein = 10,
            /// <summary>
            /// abhängig von Quelle im GIFO anzeigen
            /// </summary>
            QuellAbhaengig = 20,
            /// <summary>
            /// abhängig von Ziel im GIFO anzeigen
            /// </summary>
            ZielAbhaengig = 30,
            /// <summary>
            /// abhängig von Ziel und Quelle im GIFO anzeigen
            /// => Beziehung, Quelle=Shop + Ziel=Versandart => Versandart-Einstellung
            /// </summary>
            QuellUndZielAbhaengig = 40,
            /// <summary>
            /// Namen, unter denen die Einstellungsklassen die Typen führen
            /// (NcEinstellungen unterscheidet Int, Quell, Ziel und QuellZiel)
            /// </summary>
            Int = Allgemein,
            einstellung = Allgemein,
            Quell = QuellAbhaengig,
            /// <summary>
            /// Default equals QuellAbhaengig (20), not Allgemein (10).
            /// </summary>
            Default = QuellAbhaengig,
            Foto = QuellAbhaengig,
            Ziel = ZielAbhaengig,
            QuellZiel = QuellUndZielAbhaengig,
            /// <summary>
            /// CheckBox and AlleTIs both equal QuellUndZielAbhaengig (40), so reflection reading
            /// the value sees them as identical.
            /// </summary>
            CheckBox = QuellUndZielAbhaengig,
            AlleTIs = QuellUndZielAbhaengig
        }
        /// <summary>
        /// Einstellungstyp
        /// </summary>
        public NeEinstellungsTyp EinstellungsTyp { get; set; }
        /// <summary>
        /// Konstruktor von NaEinstellung
        /// </summary>
        /// <param name="pEinstellungsTyp">NeEinstellungsTyp</param>
        public NaEinstellung(NeEinstellungsTyp pEinstellungsTyp)
        {
            // There is no parameterless constructor, so every use names a type. The public setter
            // also allows it as a named argument.
            EinstellungsTyp = pEinstellungsTyp;
        }
    }
}
