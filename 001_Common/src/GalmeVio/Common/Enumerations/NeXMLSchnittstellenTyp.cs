/*
 * XML interface types: an export and an import each for articles, orders, customers and stock,
 * numbered 10 to 80.
 */
namespace GalmeVio.Common.Enumerations
{

    public enum NeXMLSchnittstellenTyp
    {
        ArtikelExport = 10,
        ArtikelImport = 20,
        BestellungenExport = 30,
        BestellungenImport = 40,
        KundenExport = 50,
        KundenImport = 60,
        BestaendeExport = 70,
        BestaendeImport = 80,
    }

}
