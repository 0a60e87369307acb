/*
 * Reads and writes CSV files through the inherited file connector, using a CSV-specific
 * configuration for the delimiter and the header setting. Reading turns each document returned by
 * DokumenteEinlesen into an NcCSVDatei and has it parse its content. Writing converts a DataTable
 * to one CSV string and passes it to DokumenteSchreiben. The handling of faulty files and
 * acknowledgement is delegated to the base class. Each catch block only rethrows with throw, so
 * callers get the original exception and stack trace.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.Interface.DateiConnector;

namespace GalmeVio.Framework.Interface.CSVConnector
{   
  internal class NcCSVConnectorModel : NcDateiConnectorModel
  {
    /// <summary>
    /// The as cast yields null when the configuration held by the base is not an
    /// NcCSVConnectorKonfiguration, and CSVDokumenteSchreiben reads this property without a null
    /// check.
    /// </summary>
    public NcCSVConnectorKonfiguration CSVControllerKonfiguration
    {
      get
      {
        try
        {
          return DateiControllerKonfiguration as NcCSVConnectorKonfiguration;
        }
        catch (Exception lException)
        {
          throw;
        }
      }
    }
    #region Aufruf

    /// <summary>
    /// The base constructor stores the configuration, and CSVControllerKonfiguration reads it back
    /// from there.
    /// </summary>
    internal NcCSVConnectorModel(object pQuellItem, NcCSVConnectorKonfiguration pCSVControllerKonfiguration)
      : base(pQuellItem, pCSVControllerKonfiguration)
    {
      try
      {
      }
      catch (Exception lException)
      {
        throw;
      }
    }

    #endregion

    #region Methoden

    #region Konfigurationen

    #pragma warning disable 628
    /// <summary>
    /// Only delegates to the base loading.
    /// </summary>
    internal override void EinstellungenLaden()
    {
      try
      {
        //Aktuelle Basis-Konfiguration zum Zeitpunkt des Aufrufs Laden
        base.EinstellungenLaden();
      }
      catch (Exception lException)
      {
        throw;
      }
    }
    #pragma warning restore 628


    #pragma warning disable 628
    internal override void EinstellungenSpeichern(NeDateiVerbindungsArten pDateiVerbindungsart, string pDateiNamenMuster, string pLokalesVerzeichnis, string pFTPServer, string pFTPVerzeichnis, string pFTPBenuter, string pFTPPasswort, NeDateiEncodings pDateiEncoding)
    {
      try
      {
        //Basis-Einstellungen Speichern
        base.EinstellungenSpeichern(pDateiVerbindungsart, pDateiNamenMuster, pLokalesVerzeichnis, pFTPServer, pFTPVerzeichnis, pFTPBenuter, pFTPPasswort, pDateiEncoding);

      }
      catch (Exception lException)
      {
        throw;
      }
    }
    #pragma warning restore 628

    #endregion

    /// <summary>
    /// die CSV-Dateien über den Datei-Connector einlesen und jede in eine Tabelle zerlegen
    /// </summary>
    public List<NiCSVDatei> CSVDokumenteEinlesen()
    {
      try
      {
        List<NiCSVDatei> lCSVDateien = new List<NiCSVDatei>();

        // Each document yields exactly one NcCSVDatei, in the order DokumenteEinlesen returns
        // them; no documents gives an empty list.
        foreach (NcDokument lDokument in DokumenteEinlesen())
        {
          NcCSVDatei lCSVDatei = new NcCSVDatei(this, lDokument.DateiName, lDokument.Verzeichnis);
          // The file is parsed before it is added, so if one file fails, the exception ends the
          // whole call and no partial list is returned.
          lCSVDatei.XMLDokumentEinlesen();
          lCSVDateien.Add(lCSVDatei);
        }

        return lCSVDateien;
      }
      catch (Exception lException)
      {
        throw;
      }
    }

    /// <summary>
    /// für das Schreiben des übergebenen DataTables als CSV sorgen
    /// </summary>
    public void CSVDokumenteSchreiben(DataTable pCSVDataTable)
    {
      try
      {
        NcCSVDateiHelper lCSVDateiHelper = new NcCSVDateiHelper();
        // The delimiter must be set before TableToCSV runs, since the conversion uses it.
        lCSVDateiHelper.Delimiter = CSVControllerKonfiguration.CSVTrennzeichen;
        // The second argument is the negation of SpaltenUeberschriftenVerwenden, so it is true
        // when headers are not wanted.
        string lContent = lCSVDateiHelper.TableToCSV(pCSVDataTable, !CSVControllerKonfiguration.SpaltenUeberschriftenVerwenden);
        DokumenteSchreiben(lContent);        
      }
      catch (Exception lException)
      {
        throw;
      }
    }

    /// <summary>
    /// Fehlerhafte CSV-Datei behandeln
    /// </summary>
    public void FehlerhafteCSVDateiBehandeln(NcCSVDatei pCSVDatei, string pFehler)
    {
      try
      {
        // A CSV file is passed directly as the base document.
        FehlerhaftesDokumentBehandeln(pCSVDatei, pFehler);
      }
      catch (Exception lException)
      {
        throw;
      }
    }

    /// <summary>
    /// CSV-Datei nach dem Verarbeiten quittieren
    /// </summary>
    public void CSVDateiQuittieren(NcCSVDatei pCSVDatei)
    {
      try
      {
        DokumentQuittieren(pCSVDatei);
      }
      catch (Exception lException)
      {
        throw;
      }
    }

    #endregion //Methoden
  }
}
