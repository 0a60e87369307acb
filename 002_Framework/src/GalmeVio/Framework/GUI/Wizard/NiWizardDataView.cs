/*
 * A contract for a wizard data view: GetDaten and SetDaten pass untyped object data, and three
 * string properties describe it. Status is a nullable NeEinstellungenStatus, so null is a valid
 * value.
 */
using System;

using GalmeVio.Common.Filter;

namespace GalmeVio.Framework.GUI.Wizard
{
    public interface NiWizardDataView
    {
        object GetDaten();

        void SetDaten(object pDaten);

        String WizardZustandName { get; }
        String Beschreibung { get; }
        String Bezeichnung { get; }

        Nullable<NeEinstellungenStatus> Status { get; }

        void StatusErmitteln();
    }
}
