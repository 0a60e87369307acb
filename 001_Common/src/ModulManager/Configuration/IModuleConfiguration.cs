/*
 * Module configuration contracts: each configuration has a name and module type, a container lists
 * them, and webshop interface modules add a PHP file plus test, shipping, payment, VAT and
 * geo-zone statements.
 */
namespace ModulManager.Configuration
{
    using System.Collections.Generic;

    public interface IModuleConfiguration
    {
        string Name { get; }

        string ModuleType { get; }
    }

    public interface IModuleConfigurations
    {
        List<IModuleConfiguration> Configurations { get; }
    }

    public interface IWebshopInterfaceModule : IModuleConfiguration
    {
        string PhpFile { get; }

        string TestStatement { get; }

        string VersandartenStatement { get; }

        string ZahlungsartenStatement { get; }

        string MehrwertsteuerStatement { get; }

        string GeoZoneStatement { get; }
    }
}
