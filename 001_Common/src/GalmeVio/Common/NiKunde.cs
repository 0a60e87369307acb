/*
 * Read-only customer record, also returned by NiRechteverwaltung.Kunde: ID, registration key,
 * company, name, postal address, email, phone, fax and bank account data.
 */
namespace GalmeVio.Common
{
    public interface NiKunde
    {
        int KundenID { get; }

        string Registrierungsschluessel { get; }

        string KundenFirma { get; }

        string KundenName { get; }

        string KundenVorname { get; }

        string KundenStrasse { get; }

        string KundenPLZ { get; }

        string KundenOrt { get; }

        string KundenEmail { get; }

        string KundenTelefon { get; }

        string KundenFax { get; }

        string KundenKontoNr { get; }

        string KundenBLZ { get; }

        string KundenBank { get; }
    }
}
