/*
 * Typed persistence of settings keyed by a module object and a variable name, with an optional
 * instance string as a further key. For int, double, string, bool, enum, string dictionary, string
 * list and string array there is a save and load pair, each offered with and without the instance
 * argument. Beside the settings, it exposes a service menu, a SQL query that returns a DataTable,
 * and a database version update.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GalmeVio.Framework.General
{
    public interface NiAppSettings
    {
        /// <summary>
        /// Deletion is declared only in the form that takes an instance, so a value saved through
        /// an overload without one has no delete overload here that matches its parameters.
        /// </summary>
        void LoscheEinstellung(object pModul, string pVariablenName, string pInstanz);

        void SpeichereArrayEinstellung(object pModul, string pVariablenName, string[] pWert);
        void SpeichereArrayEinstellung(object pModul, string pVariablenName, string pInstanz, string[] pWert);
        void SpeichereIntEinstellung(object pModul, string pVariablenName, Int32 pWert);
        void SpeichereIntEinstellung(object pModul, string pVariablenName, string pInstanz, Int32 pWert);
        void SpeichereDoubleEinstellung(object pModul, string pVariablenName, Double pWert);
        void SpeichereDoubleEinstellung(object pModul, string pVariablenName, string pInstanz, Double pWert);
        void SpeichereStringEinstellung(object pModul, string pVariablenName, string pWert);
        void SpeichereStringEinstellung(object pModul, string pVariablenName, string pInstanz, string pWert);
        void SpeichereBoolEinstellung(object pModul, string pVariablenName, Boolean pWert);
        void SpeichereBoolEinstellung(object pModul, string pVariablenName, string pInstanz, Boolean pWert);
        /// <summary>
        /// Values are passed as the base Enum type, so any enum type can be saved through these two
        /// overloads.
        /// </summary>
        void SpeichereEnumEinstellung(object pModul, string pVariablenName, Enum pWert);
        void SpeichereEnumEinstellung(object pModul, string pVariablenName, string pInstanz, Enum pWert);
        void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, Dictionary<string, string> pWert);
        void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, string pInstanz, Dictionary<string, string> pWert);
        void SpeichereListEinstellung(object pModul, string pVariablenName, List<string> pWert);
        void SpeichereListEinstellung(object pModul, string pVariablenName, string pInstanz, List<string> pWert);
        /// <summary>
        /// These overloads take the list setting as a string array, beside the List&lt;string&gt;
        /// forms above.
        /// </summary>
        void SpeichereListEinstellung(object pModul, string pVariablenName, string[] pWert);
        void SpeichereListEinstellung(object pModul, string pVariablenName, string pInstanz, string[] pWert);

        Int32 LadeIntEinstellung(object pModul, string pVariablenName);
        Int32 LadeIntEinstellung(object pModul, string pVariablenName, string pInstanz);
        Double LadeDoubleEinstellung(object pModul, string pVariablenName);
        Double LadeDoubleEinstellung(object pModul, string pVariablenName, string pInstanz);
        String LadeStringEinstellung(object pModul, string pVariablenName);
        String LadeStringEinstellung(object pModul, string pVariablenName, string pInstanz);
        Boolean LadeBoolEinstellung(object pModul, string pVariablenName);
        Boolean LadeBoolEinstellung(object pModul, string pVariablenName, string pInstanz);
        /// <summary>
        /// The loader returns the base Enum type, so the concrete enum type has to be passed in and
        /// the caller casts the result back.
        /// </summary>
        Enum LadeEnumEinstellung(object pModul, string pVariablenName, Type pEnumType);
        Enum LadeEnumEinstellung(object pModul, string pVariablenName, string pInstanz, Type pEnumType);
        Dictionary<string, string> LadeDictionaryEinstellung(object pModul, string pVariablenName);
        Dictionary<string, string> LadeDictionaryEinstellung(object pModul, string pVariablenName, string pInstanz);
        List<string> LadeListEinstellung(object pModul, string pVariablenName);
        List<string> LadeListEinstellung(object pModul, string pVariablenName, string pInstanz);
        string[] LadeArrayEinstellung(object pModul, string pVariablenName);
        string[] LadeArrayEinstellung(object pModul, string pVariablenName, string pInstanz);

        void ZeigeServiceMenue();

        /// <summary>
        /// Takes the query as one plain SQL string with no parameter list and returns the result
        /// rows as a DataTable.
        /// </summary>
        DataTable SQLAbfrageAusfuehren(string pSQL);
        void AktualisiereDatenbankVersion();
    }
}
