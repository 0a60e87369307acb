/*
 * Two article status values are defined: aktiv is 10 and inaktiv is 20.
 */
namespace GalmeVio.Filter.Artikel
{
    public enum NeArtikelStatus
    {
        aktiv = 10,
        inaktiv = 20
    }
}
