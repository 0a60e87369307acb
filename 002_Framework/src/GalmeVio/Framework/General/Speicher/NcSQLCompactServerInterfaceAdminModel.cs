/*
 * Passes SQL from a UI control to an NcSQLCompactServerInterfaceModel and returns results through
 * two events. One event receives the raw DataTable of any query, and the other receives the list
 * of table names read from INFORMATION_SCHEMA.TABLES. Subscribers must be attached before either
 * method is called, because the handlers are invoked without a null check.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GalmeVio.Framework.General.Exceptions;
using System.Windows.Forms;

namespace GalmeVio.Framework.General.Speicher
{
    /// <summary>
    /// Bridge zw. dem Control und SQLServerInterfaceModel.
    /// </summary>
    public class NcSQLCompactServerInterfaceAdminModel
    {
        #region Felder

        /// <summary>
        /// Backing delegates for the custom events below; both methods invoke them directly.
        /// </summary>
        private NeueDatenVorhandenDelegate mNeueDatenVorhandenHandler;
        private NeueTabellenVorhandenDelegate mNeueTabellenVorhandenHandler;
        private NcSQLCompactServerInterfaceModel mModel;

        #endregion

        #region Delegates

        public event NeueDatenVorhandenDelegate mNeueDatenVorhandenEvent
        {
            // Synchronized locks the instance during add and remove, so concurrent subscriptions
            // cannot lose a handler.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mNeueDatenVorhandenHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mNeueDatenVorhandenHandler -= value;
            }
        }

        public event NeueTabellenVorhandenDelegate mNeueTabellenVorhandenEvent
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                mNeueTabellenVorhandenHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                mNeueTabellenVorhandenHandler -= value;
            }
        }

        #endregion

        #region Konstruktoren

        public NcSQLCompactServerInterfaceAdminModel(NcSQLCompactServerInterfaceModel pModel)
        {
            mModel = new NcSQLCompactServerInterfaceModel();            
            // The passed model replaces the one just created, so every query goes to the caller's
            // model.
            mModel = pModel;
        }

        #endregion

        #region Methoden

        /// <summary>
        /// SQLBefehl zur Ausführung an den SQLModel geben
        /// </summary>
        /// <param name="pSQL"></param>
        public void SQLAusfuehren(string pSQL)
        {
            DataTable vRueckgabeErgebnis = new DataTable();
            vRueckgabeErgebnis = mModel.SQLAbfrageAusfuehren(pSQL);
            // The model's result is forwarded as-is, including null.
            mNeueDatenVorhandenHandler(vRueckgabeErgebnis);
        }

        /// <summary>
        /// Tablle auslesen
        /// </summary>
        public void TabellenAuslesen()
        {
            DataTable vAntwort = new DataTable();
            // Lists every table name the engine reports in its information schema.
            String vSQL = "SELECT TABLE_NAME FROM INFORMATION_SCHEMA.TABLES";
            vAntwort = mModel.SQLAbfrageAusfuehren(vSQL);
            // A null result raises no event, so subscribers receive nothing rather than an empty
            // list.
            if (vAntwort == null)
            {
            }
            else
            {
                List<String> vStrings = new List<string>();
                foreach (DataRow vZeile in vAntwort.Rows)
                {
                    // Each name is converted with ToString, so the list keeps the row order
                    // returned by the query.
                    vStrings.Add(vZeile["TABLE_NAME"].ToString());
                }
                mNeueTabellenVorhandenHandler(vStrings);
            }
        }

        #endregion
    }
}
