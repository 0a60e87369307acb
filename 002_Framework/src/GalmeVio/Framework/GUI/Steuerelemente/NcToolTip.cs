using System.ComponentModel;
using System.Windows.Forms;


using System.Security.Permissions;
using GalmeVio.Common.Framework;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// ToolTip-Komponente für die Bereitstellung von Informationen für ein Steuerelement, das in 
    /// einer Description-Eigenschaft gespeichert ist.
    /// </summary>
    public class NcToolTip : ToolTip, GalmeVio.Common.Framework.NiRechteVerwaltedControl, GalmeVio.Common.Framework.NiControl
    {
        /// <summary>
        /// Starts empty rather than null, so an unset RechteVerwaltung reads as an empty string.
        /// </summary>
        private string mRechteVerwaltung = string.Empty;

        /// <summary>
        /// Legt die Rechte für das Steuerelement fest.
        /// </summary>
        [Description("Legt die Rechte für das Steuerelement fest.")]
        [Browsable(true)]
        [Category("GalmeVio")]
        public string RechteVerwaltung
        { 
            get { return mRechteVerwaltung; } 
            // Stores the value unchecked, so null or empty is kept as given.
            set { mRechteVerwaltung = value; } 
        }

        /// <summary>
        /// initialisiert eine Instanz der Klasse NcToolTip.
        /// </summary>
        public NcToolTip()
        { }

        /// <summary>
        /// Initialisiert eine Instanz der Klasse NcToolTip.
        /// </summary>
        /// <param name="container">Ein System.ComponentModel.IContainer, der die System.Windows.Forms.ToolTip-Komponente enthält.</param>
        public NcToolTip(System.ComponentModel.IContainer container)
        {
            // Adding this instance to the container lets the container dispose it with its other
            // components. A null container throws here.
            container.Add(this);
        } 
    }
}
