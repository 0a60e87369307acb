namespace GalmeVio.Framework.General.Threading
{
    /// <summary>
    /// Delegat für die Programmierung von Threads ohne Parameter.
    /// </summary>
    public delegate void            NdAufgabe();
    /// <summary>
    /// Delegat für die Programmierung von Threads mit Parameter.
    /// </summary>
    public delegate void            NdAufgabeP<P>(P pArg);
    /// <summary>
    /// Delegat für die Programmierung von Threads ohne Parameter und mit Rückgabewert.
    /// </summary>
    public delegate R               NdAufgabeR<R>();
    /// <summary>
    /// Delegat für die Programmierung von Threads mit Parameter und Rückgabewert.
    /// </summary>
    public delegate R               NdAufgabePR<P, R>(P pArg);
}
