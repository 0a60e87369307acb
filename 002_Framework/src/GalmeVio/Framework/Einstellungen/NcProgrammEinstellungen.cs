/*
 * Adds two named entries, Allgemein and Verbindungseinstellungen, to the property list in the
 * middle area of the settings design, and gives each a new settings control to show;
 * EinstellungenLaden then calls OnControlAngezeigt on that same list.
 */
using GalmeVio.Framework.General;
using GalmeVio.Framework.GUI.Design;

namespace GalmeVio.Framework.Einstellungen
{
    public static class NcProgrammEinstellungen
    {
        public static void EinstellungenErzeugen()
        {
            NiProperty xAllgProp = NcEnvironment.EinstellungenDesign.Mitte.Properties.AddProperty("Allgemein", "Allgemein");
            NiProperty xVerbdProp = NcEnvironment.EinstellungenDesign.Mitte.Properties.AddProperty("Verbindungseinstellungen", "Verbindungseinstellungen");

            xAllgProp.Control = new NcAllgemeineEinstellungen();
            xVerbdProp.Control = new NcVerbindungsEinstellungen();
            
            // The result of ToString is discarded, so this line's only effect is to evaluate
            // NcEnvironment.EmailKonten.
            NcEnvironment.EmailKonten.ToString();
        }

        public static void EinstellungenLaden()
        {
            NcEnvironment.EinstellungenDesign.Mitte.Properties.OnControlAngezeigt();
        }
    }
}
