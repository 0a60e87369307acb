using GalmeVio.Common.Logging;
using PostSharp.Laos;
using System;
using System.Data;

namespace GalmeVio.Framework.Interface.PHPDataProvider
{
    public class NcPHPAdapterInterface : NiSQLAnbieter
    {
        private string mSqlAnweisung;
        private NcPhpConnection mPhpConnection;
        private NcPhpCommand mPhpCommand;
        private NcPhpDataAdapter mPhpDataAdapter;

        [ONetLogs]
        public NcPHPAdapterInterface()
        {
            mPhpConnection = new NcPhpConnection(string.Empty);
            mPhpCommand = new NcPhpCommand(mPhpConnection);
            mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);

            this.VerbindungsdatenSetzen("");
        }

        [ONetLogs]
        public DataTable SQLAbfrageAusfuehren()
        {
            DataTable dtErgebnis = new DataTable();

            mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;
            mPhpConnection.ÜbertragungsMethode = NcPhpConnection.DatenÜbertragungsMethode.POST;
            mPhpCommand.CommandText = this.mSqlAnweisung;
            mPhpDataAdapter = new NcPhpDataAdapter(mPhpCommand);
            dtErgebnis = mPhpDataAdapter.Fill();

            return dtErgebnis;
        }

        [ONetLogs]
        public bool SQLBefehlAusfuehren()
        {
            mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;
            mPhpCommand.CommandText = this.mSqlAnweisung;
            mPhpCommand.ExecuteNonQuery();

            return true;
        }

        [ONetLogs]
        public bool SQLBefehlAusfuehren(string pSQLStatement)
        {
            mPhpCommand = mPhpConnection.CreateCommand() as NcPhpCommand;
            mPhpCommand.CommandText = pSQLStatement;
            mPhpCommand.ExecuteNonQuery();

            return true;
        }

        [ONetLogs]
        public void TransaktionStarten()
        {
        }

        [ONetLogs]
        public void TransaktionBestaetigen()
        {
        }

        [ONetLogs]
        public void TransaktionAbbrechen()
        {
        }

        [ONetLogs]
        public void VerbindungOeffnen()
        {
            mPhpConnection.Open();
        }

        [ONetLogs]
        public void VerbindungBeenden()
        {
            if (mPhpConnection.State != ConnectionState.Closed)
                mPhpConnection.Close();
        }

        [ONetLogs]
        public void VerbindungsdatenSetzen(string pVerbindungsString)
        {
            mPhpConnection.ConnectionString = pVerbindungsString;
        }

        [ONetLogs]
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

        [ONetLogs]
        public void ParameterHinzufuegen(String pParameterName, Object pParameterWert)
        {
            throw new NotSupportedException();
        }
    }
}
