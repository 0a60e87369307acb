#region Using-Direktiven
using GalmeVio.Common;
#endregion

namespace GalmeVio.Framework.Programmsteuerung.Rechteverwaltung
{
  /// <summary>
  /// Diese Klasse verwaltet die Objekt eines Kunden.
  /// </summary>
  public class NcKunde : NiKunde
  {
    #region Felder
		/// <summary>
		/// The constructor does not set the ID, so a new customer reports 0 until it is assigned.
		/// </summary>
		private int      mKundenID;                // ID des Kunden
    private string   mRegistrierungsschluessel;// zykl. Registrierungsschlüssel
    private string   mKundenFirma;             // Firma des Kunden
    private string   mKundenName;              // Name des Kunden
    private string   mKundenVorname;           // Vorname des Kunden
    private string   mKundenStrasse;           // Strasse des Kunden
    private string   mKundenPLZ;               // PLZ des Kunden
    private string   mKundenOrt;               // Ort des Kunden
    private string   mKundenEmail;             // Email des Kunden
    private string   mKundenTelefon;           // Telefon des Kunden
    private string   mKundenFax;               // Fax des Kunden
    private string   mKundenKontoNr;           // Kontonummer des Kunden
    private string   mKundenBLZ;               // BLZ des Kunden
    private string   mKundenBank;              // Bank des Kunden
    #endregion
    #region Eigenschaften

		/// <summary>
		/// ID des Kunden
		/// </summary>
    public int KundenID
    {
      get { return mKundenID; }
      // All setters are internal, so only this assembly can fill in a customer; callers outside it
      // can only read.
      internal set { mKundenID = value; }
    }

    /// <summary>
    /// zykl. Registrierungsschlüssel
    /// </summary>
    public string Registrierungsschluessel
    {
      get { return mRegistrierungsschluessel; }
      internal set { mRegistrierungsschluessel = value; }
    }
    /// <summary>
    /// Firma des Kunden
    /// </summary>
    public string KundenFirma
    {
      get { return mKundenFirma; }
      internal set { mKundenFirma = value; }
    }
    /// <summary>
    /// Name des Kunden
    /// </summary>
    public string KundenName
    {
      get { return mKundenName; }
      internal set { mKundenName = value; }
    }
    /// <summary>
    /// Vorname des Kunden
    /// </summary>
    public string KundenVorname
    {
      get { return mKundenVorname; }
      internal set { mKundenVorname = value; }
    }
    /// <summary>
    /// Strasse des Kunden
    /// </summary>
    public string KundenStrasse
    {
      get { return mKundenStrasse; }
      internal set { mKundenStrasse = value; }
    }
    /// <summary>
    /// PLZ des Kunden
    /// </summary>
    public string KundenPLZ
    {
      // Postal codes are strings, so a code such as 01234 keeps its leading zero.
      get { return mKundenPLZ; }
      internal set { mKundenPLZ = value; }
    }
    /// <summary>
    /// Ort des Kunden
    /// </summary>
    public string KundenOrt
    {
      get { return mKundenOrt; }
      internal set { mKundenOrt = value; }
    }
    /// <summary>
    /// Email des Kunden
    /// </summary>
    public string KundenEmail
    {
      get { return mKundenEmail; }
      internal set { mKundenEmail = value; }
    }
    /// <summary>
    /// Telefon des Kunden
    /// </summary>
    public string KundenTelefon
    {
      get { return mKundenTelefon; }
      internal set { mKundenTelefon = value; }
    }
    /// <summary>
    /// Fax des Kunden
    /// </summary>
    public string KundenFax
    {
      get { return mKundenFax; }
      internal set { mKundenFax = value; }
    }
    /// <summary>
    /// Kontonummer des Kunden
    /// </summary>
    public string KundenKontoNr
    {
      // Account number and bank code are strings for the same reason: leading zeros survive and no
      // numeric range applies.
      get { return mKundenKontoNr; }
      internal set { mKundenKontoNr = value; }
    }
    /// <summary>
    /// BLZ des Kunden
    /// </summary>
    public string KundenBLZ
    {
      get { return mKundenBLZ; }
      internal set { mKundenBLZ = value; }
    }
    /// <summary>
    /// Bank des Kunden
    /// </summary>
    public string KundenBank
    {
      get { return mKundenBank; }
      internal set { mKundenBank = value; }
    }
    #endregion
		#region Konstruktoren
	
		/// <summary>
		/// Standardkonstruktor
		/// </summary>
    public NcKunde()
    {
      // Every string starts empty instead of null, so a fresh customer can be read and
      // concatenated without null checks. The internal setters do not reject null, so this holds
      // only until a caller assigns one.
      mRegistrierungsschluessel = string.Empty;
      mKundenFirma    = string.Empty;
      mKundenName     = string.Empty;
      mKundenVorname  = string.Empty;
      mKundenStrasse  = string.Empty;
      mKundenPLZ      = string.Empty;
      mKundenOrt      = string.Empty;
      mKundenEmail    = string.Empty;
      mKundenTelefon  = string.Empty;
      mKundenFax      = string.Empty;
      mKundenKontoNr  = string.Empty;
      mKundenBLZ      = string.Empty;
      mKundenBank     = string.Empty;
    }
		#endregion
	}
}
