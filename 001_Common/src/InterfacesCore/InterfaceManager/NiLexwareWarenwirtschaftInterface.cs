/*
 * Holds an NiFirma and the available filters, keyed by Type, each with an
 * NdNeueImportFilterInstanz delegate.
 */
namespace InterfacesCore.InterfaceManager
{
    using System;
    using System.Collections.Generic;
    using GalmeVio.Filter;
    using GalmeVio.Interface;

    public interface NiLexwareWarenwirtschaftInterface
    {
        Dictionary<Type, NdNeueImportFilterInstanz> VerfuegbareFilter { get; set; }

        NiFirma Firma { get; set; }
    }
}
