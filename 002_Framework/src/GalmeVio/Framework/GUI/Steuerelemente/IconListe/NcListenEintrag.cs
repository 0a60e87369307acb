namespace GalmeVio.Framework.GUI.Steuerelemente.IconListe
{
    #region Using-Direktiven

    using global::Framework.General;

    #endregion

    /// <summary>
    /// Ein Eintrag (Zeile) der NcIconListe, bestehend aus benannten Elementen
    /// </summary>
    public class NcListenEintrag
    {
        #region Delegaten

        /// <summary>
        /// Delegat für die Änderung eines Eintrages
        /// </summary>
        /// <param name="pEintrag">Der geänderte Eintrag</param>
        public delegate void NdEintragGeandert(NcListenEintrag pEintrag);

        /// <summary>
        /// Delegat für das Klicken eines Eintrages
        /// </summary>
        /// <param name="pListenEintragNeu">Der geklickte Eintrag</param>
        /// <param name="pListenEintragAlt">Der zuvor selektierte Eintrag</param>
        public delegate void NdClickListenEintrag(NcListenEintrag pListenEintragNeu, NcListenEintrag pListenEintragAlt);

        #endregion

        #region Ereignisse

        /// <summary>
        /// Tritt auf, wenn sich ein Element des Eintrages geändert hat
        /// </summary>
        public event NdEintragGeandert EintragGeandertEvent;

        /// <summary>
        /// Tritt auf, wenn der Eintrag in der Liste geklickt wurde
        /// </summary>
        public event NdClickListenEintrag OnClickListenEintragEvent;

        #endregion

        #region Felder

        // Name des Eintrages
        private readonly string mName;

        // Liste, zu der der Eintrag gehört
        private readonly NcIconListe mIconListe;

        // Elemente des Eintrages
        private readonly NcEventDictionary<string, NcListenEintragElement> mElemente = new NcEventDictionary<string, NcListenEintragElement>();

        #endregion

        #region Eigenschaften

        /// <summary>
        /// Der Name des Eintrages (Schlüssel in der NcIconListe)
        /// </summary>
        public string Name
        {
            get
            {
                return this.mName;
            }
        }

        /// <summary>
        /// Die NcIconListe, zu der der Eintrag gehört
        /// </summary>
        public NcIconListe IconListe
        {
            get
            {
                return this.mIconListe;
            }
        }

        /// <summary>
        /// Schlüssel = Name des Elements, Wert = Element
        /// </summary>
        public NcEventDictionary<string, NcListenEintragElement> Elemente
        {
            get
            {
                return this.mElemente;
            }
        }

        #endregion

        #region Konstruktoren

        /// <summary>
        /// Erzeugt einen neuen Listeneintrag
        /// </summary>
        /// <param name="pName">Der Name des Eintrages</param>
        /// <param name="pIconListe">Die Liste, zu der der Eintrag gehört</param>
        public NcListenEintrag(string pName, NcIconListe pIconListe)
        {
            this.mName = pName;
            this.mIconListe = pIconListe;

            // Subscribing to the dictionary's add and remove events keeps every element hooked up
            // for exactly as long as it sits in mElemente, so a removed element no longer reports
            // changes for this entry.
            this.mElemente.ItemAddedEvent += this.ElementeItemAddedEventHandler;
            this.mElemente.ItemRemovedEvent += this.ElementeItemRemovedEventHandler;
        }

        #endregion

        #region Fremde Ereignisse

        private void ElementeItemAddedEventHandler(string pName, NcListenEintragElement pElement)
        {
            // The same element object added under two names is subscribed twice, and each of its
            // changes then raises EintragGeandertEvent twice.
            pElement.ElementGeandertEvent += this.ElementGeandertEventHandler;
        }

        private void ElementeItemRemovedEventHandler(string pName, NcListenEintragElement pElement)
        {
            pElement.ElementGeandertEvent -= this.ElementGeandertEventHandler;
        }

        /// <summary>
        /// Every element change is forwarded as a change of the whole entry. Listeners receive the
        /// entry, not the element that changed.
        /// </summary>
        private void ElementGeandertEventHandler()
        {
            // With no subscribers, the change is dropped.
            if (this.EintragGeandertEvent != null)
            {
                this.EintragGeandertEvent(this);
            }
        }

        #endregion

        #region Interne Methoden

        /// <summary>
        /// Meldet, dass der Eintrag geklickt wurde
        /// </summary>
        /// <param name="pListenEintragAlt">Der zuvor selektierte Eintrag</param>
        internal void ClickListenEintrag(NcListenEintrag pListenEintragAlt)
        {
            // Only code inside this assembly raises the click. This entry is passed as the new one
            // and pListenEintragAlt as the one selected before it.
            if (this.OnClickListenEintragEvent != null)
            {
                this.OnClickListenEintragEvent(this, pListenEintragAlt);
            }
        }

        #endregion
    }
}
