/*
 * Counterpart of the CSV connector for XML: reads files as NiXMLDatei, writes one XML string,
 * acknowledges or rejects each file with an error text, reports its interface version as a double
 * and offers a dialog or UserControl for its settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalmeVio.Framework.Interface.XMLConnector
{
    public interface NiXMLConnector
    {
        UserControl KonfigurationsView { get; }
        double XMLSchnittstellenVersion { get; }
        DialogResult ShowDialog();
        void EinstellungenSpeichern();
        void EinstellungenLaden();
        List<NiXMLDatei> XMLDokumenteEinlesen();
        void XMLDokumenteSchreiben(string pXMLDokument);
        void FehlerhafteXMLDateiBehandeln(NiXMLDatei pXMLDatei, string pFehler);
        void XMLDateiQuittieren(NiXMLDatei pXMLDatei);
        event EventHandler TextChanged;
    }
}
