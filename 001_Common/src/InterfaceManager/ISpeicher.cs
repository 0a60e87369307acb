/*
 * Stores and loads named string values per module object, optionally with an attribute dictionary;
 * a flag switches encryption on or off.
 */
namespace InterfaceManager
{
    using System.Collections.Generic;

    public interface ISpeicher
    {
        void VariableSpeichern(string variablennamen, string variablenwert, object modul);

        void VariableSpeichern(string variablennamen, string variablenwert, Dictionary<string, string> attributes, object modul);

        string VariableLaden(string variablennamen, object modul);

        string VariableLaden(string variablennamen, Dictionary<string, string> attributes, object modul);

        bool VerschluesslungAktivieren { get; set; }
    }
}
