namespace GalmeVio.Common.Enumerations
{
    [System.Flags]
    public enum NeToMemberStatus
    {
        /// <summary>
        /// No member is 0, so default(NeToMemberStatus) matches no named value.
        /// </summary>
        NichtUnterstuetzt = 0b001,
        NichtGesetzt = 0b0010,
        Gesetzt = 0b0100,
        /// <summary>
        /// 0b1100 is 0b1000 | Gesetzt, so HasFlag(Gesetzt) is also true for Transferieren and its
        /// aliases.
        /// </summary>
        Transferieren = 0b1100,

        // Feld nicht angezeigt: womit ein TK beginnt und was die Selektoren abwählen
        Default = NichtGesetzt,
        KeinVorhanden = NichtGesetzt,
        NotSelected = NichtGesetzt,
        nein = NichtGesetzt,
        Dirty = NichtGesetzt,
        IsQuery = NichtGesetzt,

        // Feld angezeigt (NcDataGridView zeigt die Spalte, wenn Angezeigt gesetzt ist)
        Angezeigt = Gesetzt,
        Draw = Gesetzt,
        NameAnzeigen = Gesetzt,
        Clean = Gesetzt,
        bereit = Gesetzt,
        Abgespeichert = Gesetzt,
        DisplayWert = Gesetzt,

        // Feld angezeigt und Wert transferiert
        AnzeigenPflicht_WertTransferieren = Transferieren,
        FehlerBeimLesen = Transferieren,
        DisplayMitGlobalemBezugswert = Transferieren,
    }
}
