using System.Windows.Forms;

namespace GalmeVio.Framework.GUI.Steuerelemente.IconListe
{
    /// <summary>
    /// Beschreibt ein Element mit Icon oder Text für NcIconList
    /// </summary>
    public class NcListenEintragElement
    {
        public delegate void NdElementGeandert();

        /// <summary>
        /// Tritt auf, wenn das Element von außen an dem Controll geändert wird
        /// </summary>
        /// <remarks>Für interne Verwendung</remarks>
        public event NdElementGeandert ElementGeandertEvent;

        public delegate void NdClikElement(NcListenEintragElement pElement);

        /// <summary>
        /// Tritt auf, wenn das Element oder ein ListenEintrag geklickt wurde, indem sich dieses Element befindet
        /// </summary>
        public event NdClikElement OnClickElementEvent;

        public delegate void NdMouseEnterElement(NcListenEintragElement pElement);

        /// <summary>
        /// Tritt auf, wenn der Mauszeiger über den Bereich des Elements läuft
        /// </summary>
        public event NdMouseEnterElement OnMouseEnterElementEvent;
            

        public delegate void NdMouseLeaveElement(NcListenEintragElement pElement);

        /// <summary>
        /// Tritt auf, wenn der Mauszeiger den Bereich des Elements verlässt
        /// </summary>
        public event NdMouseLeaveElement OnMouseLeaveElementEvent;
            

        /// <summary>
        /// Empty-string defaults keep these getters from returning null unless null is set
        /// explicitly.
        /// </summary>
        private string mName = string.Empty;
        private string mBezeichnung = string.Empty;
        private string mToolTipText = string.Empty;

        private object mValue;

        private bool mAutoSize = true;

        private NeElementTypen mTyp;
        private DataGridViewContentAlignment mAusrichtung = DataGridViewContentAlignment.MiddleLeft;

        /// <summary>
        /// Bennent den Eintrag, später über den Namen im NcIconList zugreifbar
        /// </summary>
        public string Name
        {
            get { return mName ;}
            private set { mName = value;}
        }

        /// <summary>
        /// Fügt den Text hinzu, der im Icon Controll bennant ist
        /// </summary>
        public string Bezeichnung
        {
            get { return mBezeichnung; }
            set { mBezeichnung = value; }
        }

        /// <summary>
        /// Legt fest, ob das Element die Breite an den Inhalt angleichen soll
        /// </summary>
        public bool AutoSize
        {
            get { return mAutoSize; }
            set { mAutoSize = value; } 
        }

        /// <summary>
        /// Legt fest, wie das Element innerhalb des Eintrages ausgerichtet wird
        /// </summary>
        public DataGridViewContentAlignment Ausrichtung
        {
            get { return mAusrichtung; }
            set { mAusrichtung = value; } 
        }
            

        /// <summary>
        /// Value, das zum Anzeigen des Elements geparst werden muss
        /// Es können nur Bilder oder Text dargestellt werden
        /// </summary>
        public object Value
        {
            get
            {
                return mValue;
            }

            // Changing Value, Typ or ToolTipText raises ElementGeandertEvent so the control can
            // redraw. Bezeichnung, AutoSize and Ausrichtung do not, so changing them alone sends
            // no notification.
            set
            {
                mValue = value;
                // Without subscribers the event field is null, and invoking it would throw a
                // NullReferenceException.
                if(ElementGeandertEvent != null)
                {
                    ElementGeandertEvent();
                }
            }
        }

        /// <summary>
        /// Bestimmt die Elementart des Elements
        /// </summary>
        /// <value>
        /// Ein EleemntTyp
        /// </value>
        public NeElementTypen Typ
        {
            get
            {
                return mTyp;
            }

            set
            {
                mTyp = value;
                if (ElementGeandertEvent != null)
                {
                    ElementGeandertEvent();
                }
            }
           
        }

        public string ToolTipText
        {
            get
            {
                return mToolTipText;
            }

            set
            {
                mToolTipText = value;
                if (ElementGeandertEvent != null)
                {
                    ElementGeandertEvent();
                }
            }
        }

        /// <summary>
        /// The name is stored without checking, so null or duplicate names are accepted here. The
        /// name cannot be changed after construction.
        /// </summary>
        public NcListenEintragElement(string pName)
        {
            mName = pName;
        }

        /// <summary>
        /// Builds a detached copy with the same settings. Event subscribers are not carried over,
        /// so the copy raises nothing to the original's listeners.
        /// </summary>
        internal NcListenEintragElement Kopieren()
        {
            // The new element has no ElementGeandertEvent handlers yet, so setting Typ, Value and
            // ToolTipText here notifies nobody. Value is assigned as is, not cloned.
            NcListenEintragElement element = new NcListenEintragElement(Name)
                                                 {
                                                     Name = Name,
                                                     Typ = Typ,
                                                     Value = Value,
                                                     AutoSize = AutoSize,
                                                     Ausrichtung = Ausrichtung,
                                                     Bezeichnung = Bezeichnung,
                                                     ToolTipText = ToolTipText
                                                 };
            return element;
        }

        /// <summary>
        /// The list calls this when the element or its entry is clicked and passes this element to
        /// the handlers. Nothing happens when no one has subscribed.
        /// </summary>
        internal void ElementGeklickt()
        {
            if (OnClickElementEvent != null)
            {
                OnClickElementEvent.Invoke(this);
            }
        }

        internal void MouseEnterElement()
        {
            if (OnMouseEnterElementEvent != null)
            {
                OnMouseEnterElementEvent.Invoke(this);
            }
        }

        internal void MouseLeaveElement()
        {
            if (OnMouseLeaveElementEvent != null)
            {
                OnMouseLeaveElementEvent.Invoke(this);
            }
        }
    }
}
