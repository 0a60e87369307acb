namespace GalmeVio.Common.Enumerations
{
    public enum NeRechteStatus
    {
        /// <summary>
        /// The aliases below share these values, so a switch may name only one per group; repeated
        /// case values do not compile.
        /// </summary>
        aktiv = 10,
        inaktiv = 20,
        disabled = 30,

        // Namen, die der Rechteserver liefert (KundenRechte.Value) und die Aufrufer prüfen;
        // die Steuerelemente werten die Werte wie aktiv/inaktiv/disabled aus
        OK = aktiv,
        Freigeschaltet = aktiv,
        ignoriert = aktiv,
        VERSTECKT = inaktiv,
        VERWEIGERT = disabled,
    }
}
