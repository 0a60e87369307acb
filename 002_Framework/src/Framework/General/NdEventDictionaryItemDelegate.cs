using System;

namespace Framework.General
{
    /// <summary>
    /// Delegate, der aufgerufen wird wenn ein Eintrag aus dem DynEventDictionary entfernt wird
    /// </summary>
    public delegate void NdEventDictionaryItemDelegate<K, V>(K pKey, V pValue);
}
