/*
 * Deletes, saves and loads settings keyed by a module object and a variable name, with each
 * operation offered in four scopes: no extra key, an export interface, an export interface item,
 * or a pair of export and import interface items. Saving takes the value as object, while loading
 * returns it as the type argument T chosen by the caller.
 */
using Framework.General;
using GalmeVio.Interface;

namespace GalmeVio.Framework.General
{
    public interface NiAppData
    {
        void EinstellungLoeschen(object pModul, string pVariablenName);
        void EinstellungLoeschen(object pModul, string pVariablenName, NiInterface pExportInterface);
        void EinstellungLoeschen(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem);
        void EinstellungLoeschen(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem);
        void EinstellungSpeichern(object pModul, string pVariablenName, object pWert);
        void EinstellungSpeichern(object pModul, string pVariablenName, NiInterface pExportInterface, object pWert);
        void EinstellungSpeichern(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, object pWert);
        void EinstellungSpeichern(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, object pWert);
        /// <summary>
        /// Each of the four loaders has a save and a delete overload with the same scope
        /// parameters.
        /// </summary>
        T EinstellungLaden<T>(object pModul, string pVariablenName);
        T EinstellungLaden<T>(object pModul, string pVariablenName, NiInterface pExportInterface);
        T EinstellungLaden<T>(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem);
        T EinstellungLaden<T>(object pModul, string pVariablenName, NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem);
    }
}
