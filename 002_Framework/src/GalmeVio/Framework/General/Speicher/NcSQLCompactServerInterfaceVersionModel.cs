/*
 * Creates and migrates a settings database through a shared model object that runs SQL statements
 * and queries. The constructor creates the database and its AppSettings and DatenbankInfo tables
 * if the database is missing, and records version 1.0. AktualisiereDatenbankVersion reads the
 * recorded version and copies the database file to the temp directory. It then applies migrations
 * one version at a time, adding a DatenbankInfo row for each step, and deletes the copy at the
 * end. The backup path is kept in a field between SichereDatenbank and
 * LoescheTempDatenbankSicherung.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace GalmeVio.Framework.General.Speicher
{
	class NcSQLCompactServerInterfaceVersionModel
	{
		/// <summary>
		/// Version read from DatenbankInfo; it also drives the migration loop and is part of the
		/// backup file name.
		/// </summary>
		private string mAktuelleDatenbankVersion;
		private string mAktuelleSicherungsDatei;
		private NcSQLCompactServerInterfaceModel mModel;

		public string AktuelleDatenbankVersion
		{
			get
			{
				return mAktuelleDatenbankVersion;
			}
		}

		public NcSQLCompactServerInterfaceVersionModel(NcSQLCompactServerInterfaceModel pModel)
		{
			mAktuelleDatenbankVersion = string.Empty;
			mAktuelleSicherungsDatei = string.Empty;

			mModel = pModel;

			// Runs on construction, so the database exists before any update call.
			PruefenObDatenbankVorhandenUndAnlegen();
		}


		/// <summary>
		/// Prüft ob die Datenbank für die Applikationen auf der Instanz vorhanden ist.
		/// Falls nicht, wird diese angelegt.
		/// </summary>
		public void PruefenObDatenbankVorhandenUndAnlegen()
		{
			// Tables are only created when the database itself was missing.
			if (!mModel.DatenbankVorhanden())
			{
				mModel.DatenbankErstellen();
				ErstelleTabellen();
			}
		}

		/// <summary>
		/// Erstellt die Datenbanktabellen die notwendig sind.
		/// </summary>
		public void ErstelleTabellen()
		{
			DataTable lSQLAnNachrichtenErgebnis = new DataTable();

			// A null result is treated as a missing table, so tables that already exist are left
			// as they are.
			lSQLAnNachrichtenErgebnis = mModel.SQLAbfrageAusfuehren("SELECT * FROM AppSettings");
			if (lSQLAnNachrichtenErgebnis == null)
			{
				mModel.SQLBefehlAusfuehren("CREATE TABLE AppSettings (ID bigint IDENTITY(0,1),Name nvarchar(1000),Instanz nvarchar(1000),KeyName nvarchar(1000),Value ntext)");
			}

			lSQLAnNachrichtenErgebnis = mModel.SQLAbfrageAusfuehren("SELECT * FROM DatenbankInfo");
			if (lSQLAnNachrichtenErgebnis == null)
			{
				mModel.SQLBefehlAusfuehren("CREATE TABLE DatenbankInfo (ID bigint IDENTITY(1,1),DBVersion nvarchar(100),ErstelltAm DATETIME DEFAULT (GETDATE()))");
			}

			// Adds a 1.0 row on every call, whether or not tables were just created; 1.0 is the
			// start of the migration chain.
			String lSQLDatenhinzufuegen = String.Format("INSERT INTO DatenbankInfo (DBVersion) VALUES ('1.0')");
			mModel.SQLBefehlAusfuehren(lSQLDatenhinzufuegen);
		}

		/// <summary>
		/// Aktualisiert die Datenbank auf die aktuelle Version.
		/// </summary>
		public void AktualisiereDatenbankVersion()
		{
			DataTable lSQLAnNachrichtenErgebnis = new DataTable();
			// MAX on the text column compares strings, so rows "1.0" and "1.1" give "1.1".
			String lSQLBefehl = "SELECT MAX(DBVersion) AS DBVersion FROM DatenbankInfo Order By DBVersion DESC";
			lSQLAnNachrichtenErgebnis = mModel.SQLAbfrageAusfuehren(lSQLBefehl);

			if (lSQLAnNachrichtenErgebnis != null && lSQLAnNachrichtenErgebnis.Rows.Count > 0)
			{
				mAktuelleDatenbankVersion = lSQLAnNachrichtenErgebnis.Rows[0]["DBVersion"].ToString();
			}
			else
			{
				// With no version row or a failed query, nothing is backed up or changed.
				return;
			}

			// The backup is taken before any schema change, so the file name carries the version
			// before migration.
			SichereDatenbank();

			Boolean lDatenAktuell = false;

			do
			{
				// Each case upgrades one step and sets the next version, so a start at 1.0 runs
				// 1.0 to 1.1, then 1.1 to 1.2, then stops at 1.2; an unknown version ends the loop
				// with no changes.
				switch (mAktuelleDatenbankVersion)
				{
					case "1.0":
						lSQLBefehl = "CREATE TABLE TransferHistorie (ID BIGINT IDENTITY(1,1), QuellSystem NVARCHAR(100), QuellInstanz NVARCHAR(100),ZielSystem NVARCHAR(100), ZielInstanz NVARCHAR(100),Transferart NVARCHAR(100), TransferKey NVARCHAR(100))";

						mModel.SQLBefehlAusfuehren(lSQLBefehl);
						NeueDatenbankVersionErstellen("1.1");
						mAktuelleDatenbankVersion = "1.1";
						break;
					case "1.1":
						lSQLBefehl = "ALTER TABLE TransferHistorie ADD Datum datetime";
						mModel.SQLBefehlAusfuehren(lSQLBefehl);

						lSQLBefehl = "SELECT * FROM AppSettings WHERE Name LIKE 'GalmeVio.Interface.%.NcDomain%'";
						lSQLAnNachrichtenErgebnis = mModel.SQLAbfrageAusfuehren(lSQLBefehl);

						if (lSQLAnNachrichtenErgebnis != null)
						{
							foreach (DataRow lAktRow in lSQLAnNachrichtenErgebnis.Rows)
							{
								String lKeyName = lAktRow["Name"].ToString();
								// Example: "GalmeVio.Interface.Mail.NcDomainSrv1.Host" gives key
								// "GalmeVio.Interface.Mail.NcDomain", instance "Srv1" and key part
								// "Host".
								lKeyName = lKeyName.Substring(0, lKeyName.IndexOf("NcDomain") + 8);
								String lInstanzName = lAktRow["Name"].ToString();
								lInstanzName = lInstanzName.Substring(lKeyName.Length, lInstanzName.Length - lKeyName.Length);
								lInstanzName = lInstanzName.Substring(0, lInstanzName.LastIndexOf("."));

								// Rows with nothing between NcDomain and the last dot are left
								// unchanged.
								if (!string.IsNullOrEmpty(lInstanzName))
								{
									String lKeyNamePart = lAktRow["Name"].ToString();
									Int32 lStart = lKeyNamePart.LastIndexOf(lInstanzName) + 1 + lInstanzName.Length;
									lKeyNamePart = lKeyNamePart.Substring(lStart, lKeyNamePart.Length - lStart);

									// The new row stores "key.keypart" as Name and the instance in
									// Instanz; single quotes are doubled to fit in SQL literals.
									lSQLBefehl = string.Format("INSERT INTO AppSettings (Name,Instanz, Value) VALUES ('{0}.{1}', '{2}', '{3}')", lKeyName.Replace("'", "''"), lKeyNamePart.Replace("'", "''"), lInstanzName.Replace("'", "''"), lAktRow["Value"].ToString().Replace("'", "''"));
									mModel.SQLBefehlAusfuehren(lSQLBefehl);
									// The old row is deleted only after its replacement has been
									// inserted.
									lSQLBefehl = string.Format("DELETE FROM AppSettings WHERE ID = '{0}'", lAktRow["ID"]);
									mModel.SQLBefehlAusfuehren(lSQLBefehl);
								}
							}
						}

						NeueDatenbankVersionErstellen("1.2");
						mAktuelleDatenbankVersion = "1.2";
						break;
					case "1.2":
						lDatenAktuell = true;
						break;
					default:
						lDatenAktuell = true;
						break;
				}

			} while (lDatenAktuell == false);

			LoescheTempDatenbankSicherung();
		}

		/// <summary>
		/// Erstellt in der Datenbanktabelle einen neuen Versionseintrag.
		/// </summary>
		private void NeueDatenbankVersionErstellen(String pVersion)
		{
			// ErstelltAm is filled by the column default.
			String lSQLBefehl = String.Format("INSERT INTO DatenbankInfo (DBVersion) VALUES ('{0}')", pVersion, DateTime.Now.Date.ToShortDateString());
			mModel.SQLBefehlAusfuehren(lSQLBefehl);
		}

		/// <summary>
		/// Sichert die Datenbak ins /temp Verzeichnis, bezogen auf das Programmverzeichnis.
		/// </summary>
		public void SichereDatenbank()
		{
			String lPfad = NcEnvironment.TempVerzeichnis + Path.DirectorySeparatorChar;
			DirectoryInfo lDir = new DirectoryInfo(lPfad);
			if (!lDir.Exists)
			{
				lDir.Create();
			}

			String lDatenbankPfad = String.Empty;
			String lNeuerDatenbankPfad = String.Empty;

			lDatenbankPfad = String.Format("{0}{1}", NcEnvironment.ProgrammVerzeichnis, "AppSettings.sdf");
			// The name combines the date, the time of day with colons replaced by hyphens, and the
			// version being backed up.
			lNeuerDatenbankPfad = String.Format("{0}{1}-{2}-{3}.sdf", lPfad, DateTime.Now.Date.ToString("dd.MM.yyyy HH-mm-ss").Replace(":", "-").ToString(), DateTime.Now.TimeOfDay.ToString().Replace(":", "-").ToString(), mAktuelleDatenbankVersion);
			mAktuelleSicherungsDatei = lNeuerDatenbankPfad;

			// File.Copy without overwrite throws if the target name already exists.
			File.Copy(lDatenbankPfad, lNeuerDatenbankPfad);
		}


		/// <summary>
		/// Löscht eine ggf. erstellte Datenbanksicherung.
		/// </summary>
		public void LoescheTempDatenbankSicherung()
		{
			// Not reached if a migration throws, so the backup stays in that case.
			File.Delete(mAktuelleSicherungsDatei);
		}
	}
}
