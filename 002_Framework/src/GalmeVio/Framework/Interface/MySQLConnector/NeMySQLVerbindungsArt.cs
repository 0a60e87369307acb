/*
 * Two MySQL connection kinds, Direkt as 10 and PHPConnector as 20, each with a NaFeldInformation
 * label; neither one is zero.
 */
using GalmeVio.Framework.General.Attribute;

namespace GalmeVio.Framework.Interface.MySQLConnector
{
    public enum NeMySQLVerbindungsArt
    {
        [NaFeldInformation("Direkter Datenbankzugriff")]
        Direkt      = 10,
        [NaFeldInformation("PHP-Connector")]
        PHPConnector = 20
    }
}
