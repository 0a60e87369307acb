namespace GalmeVio.Common.Enumerations
{
    public enum NeRechteStatus
    {
        aktiv = 10,
        inaktiv = 20,
        disabled = 30,
        
    }
}
