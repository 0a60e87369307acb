/*
 * Reads CSV files as NiCSVDatei objects and writes a DataTable out. Callers acknowledge each
 * processed file or hand back a failed one with an error text. Its settings are shown as a dialog
 * or an embedded UserControl and are saved and loaded explicitly.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeVio.Framework.Interface.CSVConnector
{
    public interface NiCSVConnector
    {
        UserControl KonfigurationsView { get; }
        NiCSVConnectorKonfiguration Konfiguration { get; }
        DialogResult ShowDialog();
        void EinstellungenSpeichern();
        void EinstellungenLaden();
        List<NiCSVDatei> CSVDokumenteEinlesen();
        void CSVDokumenteSchreiben(System.Data.DataTable pCSVDataTable);
        void FehlerhafteCSVDateiBehandeln(NiCSVDatei pCSVDatei, string pFehler);
        void CSVDateiQuittieren(NiCSVDatei pCSVDatei);
        event EventHandler TextChanged;
    }
}
