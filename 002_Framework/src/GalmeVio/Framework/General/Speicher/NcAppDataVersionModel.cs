/*
 * Creates the database behind NcAppDataModel when it is missing and steps its stored version
 * forward. AktualisiereDatenbankVorStartUp reads the highest version in DatenbankInfo, copies
 * AppSettings.sdf from the program directory into the temp folder, and then applies schema and
 * data changes one version at a time. AktualisiereDatenbankNachStartUp continues from the version
 * held in mAktuelleDatenbankVersion and then deletes that copy, so it relies on the pre-startup
 * pass having run first. From 1.2 on, both passes delegate to NcUpdate_2_0, and each step records
 * its new version through NeueDatenbankVersionErstellen.
 */
using System;
using System.IO;
using System.Data;
using GalmeVio.Framework.General.Speicher.DBUpdates;

namespace GalmeVio.Framework.General.Speicher
{
	internal class NcAppDataVersionModel
	{
		#region Variablen
		/// <summary>
		/// Empty until the pre-startup pass reads a version. Both upgrade loops switch on it, and
		/// it forms the last part of the backup file name.
		/// </summary>
		private string mAktuelleDatenbankVersion;
        /// <summary>
        /// Full path of the copy made by SichereDatenbank; LoescheTempDatenbankSicherung deletes
        /// exactly this file.
        /// </summary>
        private string mAktuelleSicherungsDatei;
		NcAppDataModel mModel;
		#endregion

        #region Properties
        public string AktuelleDatenbankVersion
        {
            get { return mAktuelleDatenbankVersion; }
        }
        #endregion

		#region Konstruktoren
		public NcAppDataVersionModel(NcAppDataModel pModel)
		{
            try
            {
                mAktuelleDatenbankVersion = string.Empty;
                mAktuelleSicherungsDatei = string.Empty;
                mModel = pModel;
                // Any instance that constructs successfully has therefore already created a
                // missing database and its AppData table.
                PruefenObDatenbankVorhandenUndAnlegen();
            }
            catch(Exception ex)
            {
                throw;
            }
            finally
            {
            }		
		}
		#endregion

		#region Methoden
		public void PruefenObDatenbankVorhandenUndAnlegen()
		{
            try
            {
                //Pruefen ob Datenbank vorhanden ist, wenn nicht wird diese erzeugt
                if (mModel.DatenbankVorhanden() == false)
                {
                    mModel.DatenbankErstellen();
                    ErstelleTabellen();
                }
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }
		}

		public void ErstelleTabellen()
		{
            try
            {
                DataTable DT = new DataTable();
                // Only a null result counts as a missing table; an existing but empty AppData
                // table is left alone.
                DT = mModel.SQLAbfrageAusfuehren("SELECT * FROM AppData");
                if (DT == null)
                {
                    mModel.SQLBefehlAusfuehren("CREATE TABLE AppData (ID bigint IDENTITY(0,1),Modul nvarchar(2000),Variable nvarchar(1000),ExportInterface nvarchar(1000),ExportInterfaceItemGroup nvarchar(1000),ExportInterfaceItem nvarchar(1000),ImportInterface nvarchar(1000),ImportInterfaceItemGroup nvarchar(1000),ImportInterfaceItem nvarchar(1000),Schluessel nvarchar(1000),Wert ntext)");
                }
            }
            catch(Exception ex)
            {
                throw;
            }
            finally
            {
            }
		}

		public void AktualisiereDatenbankVorStartUp()
		{
			bool vBleiben = false;
            try
            {
                DataTable DT = new DataTable();
                // MAX yields at most one row, so the ORDER BY has no effect. On an empty table,
                // MAX gives NULL, which ToString turns into an empty version that the loop below
                // treats as unknown.
                String BefehlsText = "SELECT MAX(DBVersion) AS DBVersion FROM DatenbankInfo Order By DBVersion DESC";

                DT = mModel.SQLAbfrageAusfuehren(BefehlsText);


                if ((DT != null) && (DT.Rows.Count != 0))
                {
                    mAktuelleDatenbankVersion = DT.Rows[0]["DBVersion"].ToString();
                }
                else
                {
                    // With no result, the method ends before any backup or change is made.
                    return;
                }

                // The backup is taken before any upgrade step and is named with the version just
                // read.
                SichereDatenbank();

                // 1.0 and 1.1 keep the loop running, while 1.2, 2.0 and unknown values end it. For
                // example, 1.0 runs the 1.0 step, then the 1.1 step, then the 1.2 pre-startup
                // update.
                do
                {
                    switch (mAktuelleDatenbankVersion)
                    {
                        case "1.0":
                            BefehlsText = "CREATE TABLE TransferHistorie (ID BIGINT IDENTITY(1,1), QuellSystem NVARCHAR(100), QuellInstanz NVARCHAR(100),ZielSystem NVARCHAR(100), ZielInstanz NVARCHAR(100),Transferart NVARCHAR(100), TransferKey NVARCHAR(100))";
                            mModel.SQLBefehlAusfuehren(BefehlsText);
                            NeueDatenbankVersionErstellen("1.1");
                            mAktuelleDatenbankVersion = "1.1";
                            break;

                        case "1.1":
                            BefehlsText = "ALTER TABLE TransferHistorie ADD Datum datetime";
                            mModel.SQLBefehlAusfuehren(BefehlsText);

                            BefehlsText = "SELECT * FROM AppSettings WHERE Name LIKE 'GalmeVio.Interface.%.NcDomain%'";
                            DataTable DT1;
                            DT1 = mModel.SQLAbfrageAusfuehren(BefehlsText);

                            if (DT1 != null)
                            {
                                foreach (DataRow DR in DT1.Rows)
                                {
                                    string Name;
                                    Name = DR["Name"].ToString();
                                    // For a Name of P.NcDomain.Sub.Main, where P is everything
                                    // before NcDomain, Name becomes P.NcDomain and SubInstanz
                                    // becomes .Sub, keeping its leading dot. MainInstanz then
                                    // becomes Main. The new row gets Name P.NcDomain.Main and
                                    // Instanz .Sub. For P.NcDomain.Main, SubInstanz is empty and
                                    // the row is not touched.
                                    Name = Name.Substring(0, Name.IndexOf("NcDomain") + 8);

                                    string SubInstanz;
                                    SubInstanz = DR["Name"].ToString();
                                    SubInstanz = SubInstanz.Substring(Name.Length, SubInstanz.Length - Name.Length);
                                    SubInstanz = SubInstanz.Substring(0, SubInstanz.LastIndexOf("."));

                                    if(!String.IsNullOrEmpty(SubInstanz))
                                    {
                                        string MainInstanz;
                                        MainInstanz = DR["Name"].ToString();
                                        int MainInstanzStart = MainInstanz.LastIndexOf(SubInstanz) + 1 + SubInstanz.Length;
                                        MainInstanz = MainInstanz.Substring(MainInstanzStart, MainInstanz.Length - MainInstanzStart);

                                        BefehlsText = String.Format("INSERT INTO AppSettings (Name,Instanz, Value) VALUES ('{0}.{1}', '{2}', '{3}')", SqlText(Name), SqlText(MainInstanz), SqlText(SubInstanz), SqlText(DR["Value"]));
                                        mModel.SQLBefehlAusfuehren(BefehlsText);

                                        // The delete runs after the insert, so the old row is
                                        // removed only once its replacement has been written.
                                        BefehlsText = String.Format("DELETE FROM AppSettings WHERE ID = '{0}'", SqlText(DR["ID"]));
                                        mModel.SQLBefehlAusfuehren(BefehlsText);
                                    }
                                }
                            }

                            NeueDatenbankVersionErstellen("1.2");
                            mAktuelleDatenbankVersion = "1.2";
                            break;
                        case "1.2":
                            // NcUpdate_2_0 returns the version it reached; a new DatenbankInfo row
                            // is written only when that differs. The loop ends in either case.
                            string vDBVersion = NcUpdate_2_0.UpdateVorStartUp(mModel,this);
                            if (vDBVersion != mAktuelleDatenbankVersion)
                            {
                                NeueDatenbankVersionErstellen(vDBVersion);
                                mAktuelleDatenbankVersion = vDBVersion;
                            }
                            vBleiben = true;
                            break;
                        case "2.0":
                            vBleiben = true;
                            break;
                        default:
                            vBleiben = true;
                            break;
                    }
                } while (vBleiben == false);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            
            }
		}

		public void AktualisiereDatenbankNachStartUp()
		{
			bool vBleiben = false;
			String vDBVersion = String.Empty;
			do
			{
				// Cases 1.0 and 1.1 only record versions, with no schema work. Case 1.2 does not
				// set vBleiben, so after UpdateNachStartUp the loop switches again on the returned
				// version and stops at 2.0 or at any unrecognized value.
				switch(mAktuelleDatenbankVersion)
				{
					case "1.0":
						NeueDatenbankVersionErstellen("1.1");
						mAktuelleDatenbankVersion = "1.1";
						break;
					case "1.1":
						NeueDatenbankVersionErstellen("1.2");
						mAktuelleDatenbankVersion = "1.2";
						break;
					case "1.2":
						vDBVersion = NcUpdate_2_0.UpdateNachStartUp(mModel,this);
						if(vDBVersion != mAktuelleDatenbankVersion)
						{
							NeueDatenbankVersionErstellen(vDBVersion);
							mAktuelleDatenbankVersion = vDBVersion;
						}
						break;
					case "2.0":
						vBleiben = true;
						break;
					default:
						vBleiben = true;
						break;
				}
			} while (vBleiben == false);

			// Deletes the file recorded by SichereDatenbank during the pre-startup pass.
			LoescheTempDatenbankSicherung();
		}

        internal void NeueDatenbankVersionErstellen(string pVersion)
        {
            try
            {
                // Adds one row per step, and the pre-startup query later picks the highest with
                // MAX. SqlText doubles apostrophes in the version before it is embedded.
                String String1 = String.Format("INSERT INTO DatenbankInfo (DBVersion) VALUES ('{0}')", SqlText(pVersion), DateTime.Now.Date.ToShortDateString());
                mModel.SQLBefehlAusfuehren(String1);
            }
            catch(Exception ex)
            {
                throw;
            }
            finally
            {
            }
        }
		
		public void SichereDatenbank()
		{
            try
            {
                String BackupPfad = NcEnvironment.TempVerzeichnis + Path.DirectorySeparatorChar;

                DirectoryInfo DI = new DirectoryInfo(BackupPfad);

                if (DI.Exists == false)
                {
                    DI.Create();
                }

                String DateiPfad = String.Empty;
                String SicherungsPfad = String.Empty;

                DateiPfad = String.Format("{0}{1}", NcEnvironment.ProgrammVerzeichnis, "AppSettings.sdf");
                // Date sets the time to midnight, so the first segment always ends in 00-00-00.
                // The real time comes from TimeOfDay with colons replaced, and the version read
                // earlier ends the name. File.Copy without overwrite throws if that name already
                // exists.
                SicherungsPfad = String.Format("{0}{1}-{2}-{3}.sdf", BackupPfad, DateTime.Now.Date.ToString("dd.MM.yyyy HH-mm-ss").Replace(":", "-").ToString(), DateTime.Now.TimeOfDay.ToString().Replace(":", "-").ToString(), mAktuelleDatenbankVersion);
                mAktuelleSicherungsDatei = SicherungsPfad;
                File.Copy(DateiPfad, SicherungsPfad);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }

		}

		public void LoescheTempDatenbankSicherung()
		{
            try
            {
                File.Delete(mAktuelleSicherungsDatei);
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
            }
		}

        /// <summary>
        /// Convert.ToString turns null and DBNull into an empty string. Doubling apostrophes lets
        /// the value sit inside a quoted SQL literal, so it's becomes it''s.
        /// </summary>
        private static string SqlText(object pWert)
        {
            return Convert.ToString(pWert).Replace("'", "''");
        }
		#endregion
	}
}
