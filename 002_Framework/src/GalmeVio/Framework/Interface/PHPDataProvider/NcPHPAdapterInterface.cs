/*
 * Runs SQL text through a PHP-backed connection, command and data adapter. A statement is stored
 * through SQLAnweisung, then SQLAbfrageAusfuehren returns its rows as a DataTable, or
 * SQLBefehlAusfuehren runs it without results. An overload takes the statement text directly.
 * Every execution builds a new command from the one shared connection.
 */
using System;
using System.Data;
using GalmeVio.Framework.Diagnose.Attribute;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    public class NcPHPAdapterInterface : NiSQLAnbieter
    {
        private string mSqlAnweisung;
        private NcPhpConnection mPhpConnection;
        private NcPhpCommand mPhpCommand;
        private NcPhpDataAdapter mPhpDataAdapter;

        [NcErrorTrace]
        public NcPHPAdapterInterface()
        {
            // The connection is created once here; the execution methods later replace the command
            // and adapter but keep this connection.
            mPhpConnection = new NcPhpConnection(string.Empty);
            mPhpCommand = new NcPhpCommand(mPhpConnection);
            mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);

            this.VerbindungsdatenSetzen("");
        }

        [NcErrorTrace]
        public DataTable SQLAbfrageAusfuehren()
        {
            DataTable dtErgebnis = new DataTable();

            // With the as cast, a command of another type yields null, and the next line then
            // throws a NullReferenceException.
            mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;
            // POST is set on the shared connection and is not reset afterwards, so later non-query
            // calls also use it.
            mPhpConnection.ÜbertragungsMethode = NcPhpConnection.DatenÜbertragungsMethode.POST;
            mPhpCommand.CommandText = this.mSqlAnweisung;
            mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);
            // Fill's table replaces the empty one created above.
            dtErgebnis = mPhpDataAdapter.Fill();

            return dtErgebnis;
        }

        [NcErrorTrace]
        public bool SQLBefehlAusfuehren()
        {
            mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;
            mPhpCommand.CommandText = this.mSqlAnweisung;
            mPhpCommand.ExecuteNonQuery();

            // Always true; failures reach the caller as exceptions from ExecuteNonQuery.
            return true;
        }

        [NcErrorTrace]
        public bool SQLBefehlAusfuehren(string pSQLStatement)
        {
            mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;
            // Uses only the argument and leaves the stored SQLAnweisung unchanged.
            mPhpCommand.CommandText = pSQLStatement;
            mPhpCommand.ExecuteNonQuery();

            return true;
        }

        [NcErrorTrace]
        public void TransaktionStarten()
        {
        }

        [NcErrorTrace]
        public void TransaktionBestaetigen()
        {
        }

        [NcErrorTrace]
        public void TransaktionAbbrechen()
        {
        }

        [NcErrorTrace]
        public void VerbindungOeffnen()
        {
            mPhpConnection.Open();
        }

        [NcErrorTrace]
        public void VerbindungBeenden()
        {
            // Close runs only if the state is not Closed, so a second call does nothing.
            if (mPhpConnection.State != ConnectionState.Closed)
                mPhpConnection.Close();
        }

        [NcErrorTrace]
        public void VerbindungsdatenSetzen(string pVerbindungsString)
        {
            mPhpConnection.ConnectionString = pVerbindungsString;
        }

        [NcErrorTrace]
        public string SQLAnweisung
        {
            get
            {
                return mSqlAnweisung;
            }
            set
            {
                mSqlAnweisung = value;
            }
        }

        [NcErrorTrace]
        public void ParameterHinzufuegen(String pParameterName, Object pParameterWert)
        {
            // Every call throws, so no parameters can be added this way.
            throw new NotSupportedException();
        }
    }
}
