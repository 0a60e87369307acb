namespace GalmeVio.Common.Enumerations
{
    [System.Flags]
    public enum NeToMemberStatus
    {
        NichtUnterstuetzt = 0b001,
        NichtGesetzt = 0b0010,
        Gesetzt = 0b0100,
        Transferieren = 0b1100,
    }
}
