namespace GalmeVio.Common.Framework.GUI
{
    public interface NiBenachrichtigungsControl
    {
        /// <summary>
        /// wird aufgerufen, wenn dieses Control angezeigt wird
        /// </summary>
        void OnControlAngezeigt();

        /// <summary>
        /// wird aufgerufen, bevor dieses Control verlassen wird
        /// </summary>
        /// <returns>bei false muss im Control das Verlassen
        /// abgebrochen werden</returns>
        bool BeforeControlVerlassen();

        /// <summary>
        /// Overload taking a pSpeichernAbfragen flag; returns bool like the parameterless check
        /// before leaving.
        /// </summary>
        bool BeforeControlVerlassen(bool pSpeichernAbfragen);
    }
}
