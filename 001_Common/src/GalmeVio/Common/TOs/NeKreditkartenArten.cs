/*
 * Credit card kinds, implicitly numbered 0 to 4; Andere covers others.
 */
namespace GalmeVio.Common.TOs
{
    public enum NeKreditkartenArten
    {
        AmericanExpress, Visa, MasterCard, DinersClub, Andere
    }
}
