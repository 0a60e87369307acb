/*
 * Per-field status for an order's status and order number.
 */
namespace GalmeVio.Common.TKs
{
    using Enumerations;

    public interface NiTkBestellStatus : NiTk
    {
        NeToMemberStatus BestellStatus { get; set; }

        NeToMemberStatus BestellNr { get; set; }
    }
}
