/*
 * A DataGridView row that carries an extra settable Name string next to the normal row data.
 */
using System.Windows.Forms;
using System.ComponentModel.Design.Serialization;
using GalmeVio.Framework.General;

namespace GalmeVio.Framework.GUI.Steuerelemente.IconListe
{
    class NcDataGridViewRow : DataGridViewRow
    {
        public NcDataGridViewRow()
            : base()
        {
        }
        public string Name { get; set; }
    }
}
