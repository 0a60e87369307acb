/*
 * HTTP and HTTPS, each tagged through NaFeldInformation with its URL scheme prefix.
 */
namespace GalmeVio.Common.Enumerations
{
    using GalmeVio.Framework.General.Attribute;

    public enum NeHttpProtokolle
    {
        [NaFeldInformation("http://")]
        Http = 10,
        [NaFeldInformation("https://")]
        Https = 20
    }
}
