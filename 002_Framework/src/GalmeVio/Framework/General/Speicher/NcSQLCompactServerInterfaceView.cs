/*
 * Subscribes the view to the model's new-data event, so each DataTable the model raises is passed
 * to DatenAnzeigen.
 */
using System.Data;

namespace GalmeVio.Framework.General.Speicher
{
    internal class NcSQLCompactServerInterfaceView
    {
        #region Konstruktuur

        public NcSQLCompactServerInterfaceView(NcSQLCompactServerInterfaceModel pModel)
        {
            // Removing first keeps this instance's handler registered at most once. A null model
            // throws NullReferenceException here.
            pModel.mNeueDatenVorhandenEvent -= new NeueDatenVorhandenDelegate(this.DatenAnzeigen);
            pModel.mNeueDatenVorhandenEvent += new NeueDatenVorhandenDelegate(this.DatenAnzeigen);
        }
        #endregion

        #region private Methoden

        private void DatenAnzeigen(DataTable pDaten)
        {
        }

        #endregion
    }
}
