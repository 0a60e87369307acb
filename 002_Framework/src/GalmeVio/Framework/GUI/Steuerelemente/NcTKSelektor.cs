using System;
using System.Windows.Forms;
using System.Reflection;
using GalmeVio.Framework.General;
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.GUI.Steuerelemente
{
    /// <summary>
    /// Selektor der Sicherungsobjekte
    /// </summary>
    public class NcTKSelektor : NcTreeView
    {

        private object mTKKonf;

        private Boolean mTKPropVorhanden = false;
        /// <summary> True wenn mindestens ein TvProp vorhanden ist
        /// </summary>
        public Boolean TKPropVorhanden { get { return (mTKPropVorhanden); } }

        /// <summary>
        /// Delegat für das Event wenn sich TKProp geändert haben.
        /// </summary>
        public delegate void NdTKPropGeandert(bool pTKPropVorhanden);
        /// <summary>
        /// Event wenn sich das TKProp des Steuerelementes geändert hat.
        /// </summary>
        public event NdTKPropGeandert TKPropGeandertEvent;

        /// <summary>
        /// Standardkonstruktor
        /// </summary>
        public NcTKSelektor()
            : base()
        {
            this.CheckBoxes = true;
            this.AfterCheck += new TreeViewEventHandler(this.TKSelektorAfterCheckEventHandler);
        }

        private void TKSelektorAfterCheckEventHandler(object sender, TreeViewEventArgs e)
        {
            // Kann durch versehentliches klicken auch bei Nichtuserinteraktion auftreten
            if (e.Action != TreeViewAction.Unknown)
            {
                try
                {
                    // Node.Name is the property name given in TKPropLaden. If TKPropLaden was
                    // never called, or the property is missing or read-only, the exception is only
                    // logged.
                    mTKKonf.GetType().GetProperty(e.Node.Name).SetValue(mTKKonf, e.Node.Checked, null); // Es wird die Eigenschaft des übergebenen Objektes gesetzt
                }
                catch (Exception Ex)
                {
                    NcEnvironment.ErrorLog.AddMessage(String.Format("Fehler beim setzen der TkProp-Konfiguration für das Element {0}: {1}", e.Node.Name, Ex.Message), this);
                }
            }
        }

        /// <summary>
        /// Die Templates der festzulegenden Sicherungsobjekte an den Steuerelement übergeben
        /// </summary>
        /// <param name="pTKKonf">Struktur mit Informationen und Templates übergeben</param>
        public void TKPropLaden(object pTKKonf)
        {
            mTKKonf = pTKKonf;
            int i = 0;

            // pTKKonf must not be null, since GetType is called on it directly.
            Type lKonfTyp = pTKKonf.GetType();
            PropertyInfo[] lKKProps = lKonfTyp.GetProperties(); // Typ der Konfigurationsstruktur ermitteln und den Properties holen
            TreeNode lKKnode = null;
            foreach (PropertyInfo lProp in lKKProps) // alle Properties durchlaufen
            {
                // Hole die dazugehörige ...Anzeigen-Eigenschaft. Falls nicht vorhanden ist es null
                PropertyInfo lAnzeigeProp = lKonfTyp.GetProperty(String.Format("{0}Anzeigen", lProp.Name));
                 
                // Als Zweites wird gepüft ob die Eigenschaft den Typ "bool" hat und das FeldInformation-Attribut hat.
                // Anschließen wird die dazugehörige Anzeigen-Eigenschaft geprüft. Treffen alle drei Bedingungen zu wird das Sicherungsobjekt ausgelesen
                // und die Informationen abgearbeitet und im Steuerelement dargestellt.
                if (lProp.IsDefined(typeof(NaFeldInformation), true) && lProp.PropertyType == typeof(bool) && lAnzeigeProp != null)
                {
                    NaFeldInformation fi = (NaFeldInformation)Attribute.GetCustomAttribute(lProp, typeof(NaFeldInformation)); // Informationsattribute auslesen

                    // The Anzeigen property must be bool; its value decides whether a node is
                    // added at all.
                    if ((bool)lAnzeigeProp.GetValue(mTKKonf, null))
                    {
                        //Node hinzufügen um TKProp anzuzeigen
                        //Node.Name ist der Umbenannte Name von Cleanup (bspw. 'ldfCleanup')  -> die ausgewählte Eigenschaft wird hiervon freigegeben
                        lKKnode = Nodes.Add(lProp.Name, fi.AngezeigterName); // erzählen eines neuen Sicherungsobjektes
                        lKKnode.Checked = (bool)lProp.GetValue(mTKKonf, null);
                        i++;
                    }
                }
            }

            // i counts only the nodes actually added, so properties whose Anzeigen value is false
            // do not count.
            if (i > 0)
            {
                mTKPropVorhanden = true;
            }
            else
            {
                mTKPropVorhanden = false;
            }

            // The event fires on every load, even when mTKPropVorhanden keeps its previous value.
            if (TKPropGeandertEvent != null)
            {
                TKPropGeandertEvent(mTKPropVorhanden);
            }

        }

    }
}
