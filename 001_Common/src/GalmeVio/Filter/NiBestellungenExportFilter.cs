/*
 * Order export filter that offers lists of shipping methods, payment methods, tax rates, fees,
 * credits and payment terms beside its name and Automatisiert flag.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GalmeVio.Framework.Filter.Export.Bestellungen;

namespace GalmeVio.Filter
{
    public interface NiBestellungenExportFilter : NiFilterItem
    {
        #region Properties
        string Name { get; }
        bool Automatisiert { get; }
        List<NiVersandart> Versandarten { get; }
        List<NiZahlungsart> Zahlungsarten { get; }
        List<NiSteuersatz> Steuersaetze { get; }
        List<NiGebuehr> Gebuehren { get; }
        List<NiGutschrift> Gutschriften { get; }
        List<NiZahlungsKondition> ZahlungsKonditionen { get; }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the text, caption, buttons, icon and default button that a WinForms message box
        /// uses, and returns a DialogResult.
        /// </summary>
        DialogResult AbfrageAusfuehren(string pText, string pTitel, MessageBoxButtons pButtons, MessageBoxIcon pIcon, MessageBoxDefaultButton pStandardButton);
        #endregion
    }
}
