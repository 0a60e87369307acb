/*
 * Address kinds, numbered in steps of ten: other, billing, delivery.
 */
namespace GalmeVio.Common.Enumerations
{
    public enum NeAdressTyp
    {
        Sonnstige = 10,
        Rechnungsadresse = 20,
        Lieferadresse = 30,
    }
}
