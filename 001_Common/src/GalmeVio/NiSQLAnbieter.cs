/*
 * SQL access contract: connection setup, opening and closing, a statement with parameters run as a
 * DataTable query or as a bool-returning command, and transaction start, commit and abort.
 */
namespace GalmeVio
{
    using System.Data;

    public interface NiSQLAnbieter
    {
        DataTable SQLAbfrageAusfuehren();

        bool SQLBefehlAusfuehren();

        bool SQLBefehlAusfuehren(string pSQLStatement);

        void TransaktionStarten();

        void TransaktionBestaetigen();

        void TransaktionAbbrechen();

        void VerbindungOeffnen();

        void VerbindungBeenden();

        void VerbindungsdatenSetzen(string VerbindungsString);

        void ParameterHinzufuegen(string pParameterName, object pParameterWert);

        string SQLAnweisung { get; set; }
    }
}
