/*
 * Stores and reads application settings as rows of an AppData table in an encrypted SQL Server
 * Compact file that sits in the program directory. Each setting is found by its module plus seven
 * name and interface columns. Scalar values fill one row, while dictionaries, lists and string
 * arrays fill one row per entry, with the key or index in Schluessel. Every statement shares the
 * single command object mCmd, so the WHERE helpers add their parameters to it, and the execute
 * methods clear those parameters afterwards. Saving a setting always deletes the existing rows for
 * the same identity first and then inserts the new ones.
 */
namespace GalmeVio.Framework.General.Speicher
{
	using GalmeVio.Framework.General.Exceptions;
	using GalmeVio.Framework.General.Helper;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Data.SqlServerCe;
	using System.IO;
	using System.Linq;

	/// <summary>
	/// Keeps one connection and one command for its lifetime, so an instance must not run two
	/// statements at the same time; each statement opens and closes the connection itself.
	/// </summary>
	public class NcAppDataModel
	{
		#region -- Felder----

		/// <summary>
		/// Full path of the settings database file, built in the constructor from the program
		/// directory.
		/// </summary>
		private string mPfadDB;
		/// <summary>
		/// Connection string shared by the connection, the database engine in DatenbankErstellen
		/// and the probe connection in DatenbankVorhanden.
		/// </summary>
		private string mConnectionString;
		private SqlCeConnection mConn;
		/// <summary>
		/// Shared command reused by every statement; BedingungHinzufuegen and the save methods add
		/// parameters to it, and the execute methods clear them in their finally blocks.
		/// </summary>
		private SqlCeCommand mCmd;
		/// <summary>
		/// Transaction of the statement that is running; it is replaced on each execute call and is
		/// only used for Commit or Rollback within that call.
		/// </summary>
		private SqlCeTransaction mTransaktion;

		#endregion

		#region -- Konstruktoren --

		/// <summary>
		/// Only builds the connection string and binds the command to the connection; no file is
		/// created and nothing is opened here.
		/// </summary>
		public NcAppDataModel()
		{
			mPfadDB = string.Empty;
			mConnectionString = string.Empty;
			mConn = new SqlCeConnection();
			mCmd = new SqlCeCommand();

			try
			{
				// The directory value is used as a prefix exactly as it is, with no separator
				// inserted, so it must already end with one for the file to land inside the
				// directory.
				mPfadDB = string.Format(@"{0}AppSettings.sdf", NcEnvironment.ProgrammVerzeichnis);
				mConnectionString = string.Format(@"Data Source={0};encryption mode=platform default;Password=DB_PASSWORD_PLACEHOLDER;", mPfadDB);
				mConn.ConnectionString = mConnectionString;
				// The command stays tied to this one connection, so every statement in the class
				// goes through mConn.
				mCmd.Connection = mConn;
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		#endregion

		#region -- Methode (Open)--

		/// <summary>
		/// Erstellt eine AppData Datenbank
		/// </summary>
		internal void DatenbankErstellen()
		{
			try
			{
				// Erstellen einer Datenbank
				SqlCeEngine en = new SqlCeEngine(mConnectionString);
				en.CreateDatabase();
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Führt einen SQL-Befehl in der Datenbank aus
		/// </summary>
		internal void SQLBefehlAusfuehren(string pSQL)
		{
			try
			{
				try
				{
					mCmd.CommandText = pSQL;
					// Closing first resets a connection that may have been left open, so the Open
					// that follows does not fail on an already open connection.
					mConn.Close();
					mConn.Open();
					// Each call runs in its own transaction, so a save that inserts several rows
					// commits them one at a time and not as a group.
					this.mTransaktion = mConn.BeginTransaction();
					mCmd.Transaction = mTransaktion;
					mCmd.ExecuteNonQuery();
					this.mTransaktion.Commit();
				}
				catch (Exception ex)
				{
					// Stick this catch block in to allow rollbacks
					// if you do a lot of stuff with transaction
					// and need it to succeed or fail together.
					try
					{
						// The rollback can itself throw, for example when the transaction never
						// started, and that error is ignored so the original exception is the one
						// passed on.
						this.mTransaktion.Rollback();
					}
					catch 
					{ 
						// Do Nothing.  This is expected if the DBCommand fails
					}
					throw ex;
				}
				finally
				{
					// if there is an exceptoin thrown, this will fail,
					// so... wrapping in try block
					try
					{
						// Clearing the parameters here matters because the next statement builds
						// its own parameter set on the same command; leftovers would clash with
						// names such as @Modul.
						mConn.Close();
						mCmd.Parameters.Clear();
					}
					catch 
					{ 
						// Do Nothing.  This is expected if the DBCommand fails
					}
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Fragt eine Abfrage in der Datenbank ab und gibt ein DataTable
		/// zurück
		/// </summary>
		internal DataTable SQLAbfrageAusfuehren(string pSQL)
		{
			try
			{
				mCmd.CommandText = pSQL;
				SqlCeDataAdapter da = new SqlCeDataAdapter(mCmd);
				DataTable ergebnis = new DataTable();

				try
				{
					// Any failure while filling the table is swallowed and turned into a null
					// return, so callers cannot tell a query error apart from an empty result and
					// must check for null.
					mConn.Open();
					this.mTransaktion = mConn.BeginTransaction();
					mCmd.Transaction = mTransaktion;
					da.Fill(ergebnis);
					this.mTransaktion.Commit();
					return ergebnis;
				}
				catch (Exception)
				{
					// Stick this catch block in to allow rollbacks
					// if you do a lot of stuff with transaction
					// and need it to succeed or fail together.
					try
					{
						this.mTransaktion.Rollback();
					}
					catch { /* Do Nothing.  This is expected if the DBCommand fails */ }
					return null;
				}
				finally
				{
					// if there is an exceptoin thrown, this will fail,
					// so... wrapping in try block
					try
					{
						// As in SQLBefehlAusfuehren, the parameters that BedingungHinzufuegen
						// added are cleared after the query, whether it succeeded or not.
						mConn.Close();
						mCmd.Parameters.Clear();
					}
					catch { /* Do Nothing.  This is expected if the DBCommand fails */ }
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Stellt fest, ob die AppSettings Datenbank bereits vorhanden ist
		/// </summary>
		internal bool DatenbankVorhanden()
		{
			try
			{
				SqlCeConnection conn = new SqlCeConnection(mConnectionString);

				// Only checks that the file named by the connection's Database property exists;
				// the connection is never opened, so a file with a missing or damaged table still
				// counts as present.
				if (!File.Exists(conn.Database))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		#region -- Datenbanksteuerung --

		/// <summary>
		/// Löscht einen Einstellung
		/// </summary>
		internal void EinstellungLoeschen(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				// Passes straight to LoescheEinstellung and rethrows any failure unchanged.
				LoescheEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Löscht einen Einstellung aus der Datenbank
		/// </summary>
		private void LoescheEinstellung(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				string sql = string.Empty;
				// Each condition either adds a named parameter to mCmd or becomes IS NULL, so the
				// parameters for this DELETE are in place before SQLBefehlAusfuehren runs it and
				// are cleared afterwards. Example: module "A", variable "X", all interface values
				// null gives "DELETE AppData WHERE Modul = @Modul AND Variable = @Variable AND
				// ExportInterface IS NULL …" with two parameters.
				sql = string.Format(@"DELETE AppData WHERE {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7}", BedingungHinzufuegen("Modul", pModul.ToString()), BedingungHinzufuegen("Variable", pVariablenName), BedingungHinzufuegen("ExportInterface", pExportInterface), BedingungHinzufuegen("ExportInterfaceItemGroup", pExportInterfaceItemGroup), BedingungHinzufuegen("ExportInterfaceItem", pExportInterfaceItem), BedingungHinzufuegen("ImportInterface", pImportInterface), BedingungHinzufuegen("ImportInterfaceItemGroup", pImportInterfaceItemGroup), BedingungHinzufuegen("ImportInterfaceItem", pImportInterfaceItem));
				SQLBefehlAusfuehren(sql);
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Sends each value to a storage form by its runtime type: string, int, Double, any Enum
		/// and bool go to one row, while Dictionary&lt;string,string&gt;, string[] and
		/// List&lt;string&gt; go to one row per entry. Any other type, null included, ends in a
		/// NexArgumentException.
		/// </summary>
		internal void EinstellungSpeichern(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem, object pWert)
		{
			try
			{
				if (pWert is string)
				{
					SpeichereEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is int)
				{
					SpeichereEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is Double)
				{
					SpeichereEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is Enum)
				{
					SpeichereEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is bool)
				{
					SpeichereEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is Dictionary<string, string>)
				{
					SpeichereDictionaryEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is string[])
				{
					SpeichereArrayEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
				else if (pWert is List<string>)
				{
					SpeichereListEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem, pWert);
				}
                else
                {
                    throw new NexArgumentException("Der Typ der übergebenen Variable kann nicht gespeichert werden!");
                }
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// The delete runs first and clears its own parameters in SQLBefehlAusfuehren, so the
        /// insert parameters added below start on an empty collection. Without the delete, saving
        /// twice would leave two matching rows, and LadeEinstellung reads only the first of them.
        /// </summary>
        private void SpeichereEinstellung(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem, object pWert)
		{
			try
			{
				// Einstellung vorher löschen
				LoescheEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);

				string sql = string.Empty;

				sql = @"INSERT INTO AppData (Modul,Variable,ExportInterface, ExportInterfaceItemGroup, ExportInterfaceItem, ImportInterface, ImportInterfaceItemGroup, ImportInterfaceItem, Wert) values (@Modul, @Variable, @ExportInterface, @ExportInterfaceItemGroup, @ExportInterfaceItem, @ImportInterface, @ImportInterfaceItemGroup, @ImportInterfaceItem, @Wert)";
				// WertHinzufuegen turns null or empty identity values into DBNull, so stored rows
				// hold NULL in the same places where the load and delete conditions test IS NULL.
				mCmd.Parameters.AddWithValue("@Modul", WertHinzufuegen(pModul.ToString()));
				mCmd.Parameters.AddWithValue("@Variable", WertHinzufuegen(pVariablenName));
				mCmd.Parameters.AddWithValue("@ExportInterface", WertHinzufuegen(pExportInterface));
				mCmd.Parameters.AddWithValue("@ExportInterfaceItemGroup", WertHinzufuegen(pExportInterfaceItemGroup));
				mCmd.Parameters.AddWithValue("@ExportInterfaceItem", WertHinzufuegen(pExportInterfaceItem));
				mCmd.Parameters.AddWithValue("@ImportInterface", WertHinzufuegen(pImportInterface));
				mCmd.Parameters.AddWithValue("@ImportInterfaceItemGroup", WertHinzufuegen(pImportInterfaceItemGroup));
				mCmd.Parameters.AddWithValue("@ImportInterfaceItem", WertHinzufuegen(pImportInterfaceItem));
				mCmd.Parameters.AddWithValue("@Wert", pWert); // Direkt übergeben, da in diesem Fall kein Text behandelt werden muss
				SQLBefehlAusfuehren(sql);
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Writes one row per dictionary entry, with the key in Schluessel and the value in Wert.
        /// An empty dictionary only deletes the old rows, so a later load finds nothing and throws
        /// NexAppSettingNichtGefunden.
        /// </summary>
        private void SpeichereDictionaryEinstellung(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem, object pWert)
		{
			try
			{
				// Einstellung vorher löschen
				LoescheEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);

				string sql = string.Empty;

				// The cast is safe here because EinstellungSpeichern only calls this method after
				// checking that the value is a Dictionary<string,string>.
				foreach (KeyValuePair<string, string> kvp in ((Dictionary<string, string>)pWert))
				{
					sql = @"INSERT INTO AppData (Modul,Variable,ExportInterface, ExportInterfaceItemGroup, ExportInterfaceItem, ImportInterface, ImportInterfaceItemGroup, ImportInterfaceItem, Schluessel, Wert) values (@Modul, @Variable, @ExportInterface, @ExportInterfaceItemGroup, @ExportInterfaceItem, @ImportInterface, @ImportInterfaceItemGroup, @ImportInterfaceItem, @Schluessel, @Wert)";
					mCmd.Parameters.AddWithValue("@Modul", WertHinzufuegen(pModul.ToString()));
					mCmd.Parameters.AddWithValue("@Variable", WertHinzufuegen(pVariablenName));
					mCmd.Parameters.AddWithValue("@ExportInterface", WertHinzufuegen(pExportInterface));
					mCmd.Parameters.AddWithValue("@ExportInterfaceItemGroup", WertHinzufuegen(pExportInterfaceItemGroup));
					mCmd.Parameters.AddWithValue("@ExportInterfaceItem", WertHinzufuegen(pExportInterfaceItem));
                    mCmd.Parameters.AddWithValue("@ImportInterface", WertHinzufuegen(pImportInterface));
                    mCmd.Parameters.AddWithValue("@ImportInterfaceItemGroup", WertHinzufuegen(pImportInterfaceItemGroup));
                    mCmd.Parameters.AddWithValue("@ImportInterfaceItem", WertHinzufuegen(pImportInterfaceItem));
					mCmd.Parameters.AddWithValue("@Schluessel", WertHinzufuegen(kvp.Key));
					mCmd.Parameters.AddWithValue("@Wert", WertHinzufuegen(kvp.Value));
					// Each row is inserted in its own call, and that call clears the parameters,
					// so the ten parameters are added again on the next pass of the loop.
					SQLBefehlAusfuehren(sql);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Writes one row per list element with the index as text in Schluessel; for example
        /// ["a","b"] gives the rows ("0","a") and ("1","b"). The index is written but never read
        /// back, because LadeListEinstellung relies on ORDER BY ID.
        /// </summary>
        private void SpeichereListEinstellung(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem, object pWert)
		{
			try
			{
				// Einstellung vorher löschen
				LoescheEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
				
				string sql = string.Empty;
				List<string> liste = pWert as List<string>;

				// An empty list inserts no rows, so after the delete the setting is gone, and
				// loading it throws NexAppSettingNichtGefunden.
				for (int i = 0; i < liste.Count; i++)
				{
					sql = @"INSERT INTO AppData (Modul,Variable,ExportInterface, ExportInterfaceItemGroup, ExportInterfaceItem, ImportInterface, ImportInterfaceItemGroup, ImportInterfaceItem, Schluessel, Wert) values (@Modul, @Variable, @ExportInterface, @ExportInterfaceItemGroup, @ExportInterfaceItem, @ImportInterface, @ImportInterfaceItemGroup, @ImportInterfaceItem, @Schluessel, @Wert)";
					mCmd.Parameters.AddWithValue("@Modul", WertHinzufuegen(pModul.ToString()));
					mCmd.Parameters.AddWithValue("@Variable", WertHinzufuegen(pVariablenName));
                    mCmd.Parameters.AddWithValue("@ExportInterface", WertHinzufuegen(pExportInterface));
                    mCmd.Parameters.AddWithValue("@ExportInterfaceItemGroup", WertHinzufuegen(pExportInterfaceItemGroup));
                    mCmd.Parameters.AddWithValue("@ExportInterfaceItem", WertHinzufuegen(pExportInterfaceItem));
                    mCmd.Parameters.AddWithValue("@ImportInterface", WertHinzufuegen(pImportInterface));
                    mCmd.Parameters.AddWithValue("@ImportInterfaceItemGroup", WertHinzufuegen(pImportInterfaceItemGroup));
                    mCmd.Parameters.AddWithValue("@ImportInterfaceItem", WertHinzufuegen(pImportInterfaceItem));
					mCmd.Parameters.AddWithValue("@Schluessel", WertHinzufuegen(i.ToString()));
					mCmd.Parameters.AddWithValue("@Wert", WertHinzufuegen(liste[i]));
					SQLBefehlAusfuehren(sql);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Same row layout as SpeichereListEinstellung, one row per element with the index as text
        /// in Schluessel, so an array and a list saved with the same identity take up the same
        /// rows.
        /// </summary>
        private void SpeichereArrayEinstellung(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem, object pWert)
		{
			try
			{
				// Einstellung vorher löschen
				LoescheEinstellung(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
				
				string sql = string.Empty;
				// The "as" cast cannot give null here, because EinstellungSpeichern only routes
				// string[] values to this method.
				string[] liste = pWert as string[];

				for (int i = 0; i < liste.Length; i++)
				{
					sql = @"INSERT INTO AppData (Modul,Variable,ExportInterface, ExportInterfaceItemGroup, ExportInterfaceItem, ImportInterface, ImportInterfaceItemGroup, ImportInterfaceItem, Schluessel, Wert) values (@Modul, @Variable, @ExportInterface, @ExportInterfaceItemGroup, @ExportInterfaceItem, @ImportInterface, @ImportInterfaceItemGroup, @ImportInterfaceItem, @Schluessel, @Wert)";
					mCmd.Parameters.AddWithValue("@Modul", WertHinzufuegen(pModul.ToString()));
					mCmd.Parameters.AddWithValue("@Variable", WertHinzufuegen(pVariablenName));
                    mCmd.Parameters.AddWithValue("@ExportInterface", WertHinzufuegen(pExportInterface));
                    mCmd.Parameters.AddWithValue("@ExportInterfaceItemGroup", WertHinzufuegen(pExportInterfaceItemGroup));
                    mCmd.Parameters.AddWithValue("@ExportInterfaceItem", WertHinzufuegen(pExportInterfaceItem));
                    mCmd.Parameters.AddWithValue("@ImportInterface", WertHinzufuegen(pImportInterface));
                    mCmd.Parameters.AddWithValue("@ImportInterfaceItemGroup", WertHinzufuegen(pImportInterfaceItemGroup));
                    mCmd.Parameters.AddWithValue("@ImportInterfaceItem", WertHinzufuegen(pImportInterfaceItem));
					mCmd.Parameters.AddWithValue("@Schluessel", WertHinzufuegen(i.ToString()));
					mCmd.Parameters.AddWithValue("@Wert", WertHinzufuegen(liste[i]));
					SQLBefehlAusfuehren(sql);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Chooses the reader that matches the storage form EinstellungSpeichern used for the same
        /// type, so a value must be loaded as the type it was saved as. A missing setting surfaces
        /// as NexAppSettingNichtGefunden from the readers.
        /// </summary>
        public T EinstellungLaden<T>(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				try
				{
					if (typeof(T) == typeof(string))
					{
						return LadeEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(int))
					{
						return LadeEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(Double))
					{
						return LadeEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(Enum) || typeof(T).IsEnum)
					{
						// The typeof(Enum) test covers T declared as System.Enum itself, and
						// IsEnum covers every concrete enum type.
						return LadeEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(bool))
					{
						return LadeEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(Dictionary<string, string>))
					{
						return LadeDictionaryEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(string[]))
					{
						return LadeArrayEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
					else if (typeof(T) == typeof(List<string>))
					{
						return LadeListEinstellung<T>(pModul, pVariablenName, pExportInterface, pExportInterfaceItemGroup, pExportInterfaceItem, pImportInterface, pImportInterfaceItemGroup, pImportInterfaceItem);
					}
                    else
                    {
                        throw new NexArgumentException("Der Typ der übergebenen Variable kann nicht gespeichert werden!");
                    }
				}
				catch (ArgumentException fmt_ex)
				{
					// An ArgumentException from a reader, such as a duplicate key from
					// Dictionary.Add, is wrapped into a NexException here; that method always
					// throws, so the default(T) return after it is never reached.
					UngueltigesVariablenFormatMelden(pModul, pVariablenName, fmt_ex);
					return default(T);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Builds a SELECT of Wert with the same eight conditions used by the delete. When several
        /// rows match, only the first one returned is used.
        /// </summary>
        private T LadeEinstellung<T>(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				string sql = @"SELECT Wert FROM AppData WHERE {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7}";
				sql = string.Format(sql, BedingungHinzufuegen("Modul", pModul.ToString()), BedingungHinzufuegen("Variable", pVariablenName), BedingungHinzufuegen("ExportInterface", pExportInterface), BedingungHinzufuegen("ExportInterfaceItemGroup", pExportInterfaceItemGroup), BedingungHinzufuegen("ExportInterfaceItem", pExportInterfaceItem), BedingungHinzufuegen("ImportInterface", pImportInterface), BedingungHinzufuegen("ImportInterfaceItemGroup", pImportInterfaceItemGroup), BedingungHinzufuegen("ImportInterfaceItem", pImportInterfaceItem));
				DataTable werte = SQLAbfrageAusfuehren(sql);

				if (werte != null && werte.Rows.Count > 0)
				{
					// The raw column value is handed to NcCastHelper.ConvertTo together with
					// default(T) as its fallback value.
					return NcCastHelper.ConvertTo<T>(werte.Rows[0]["Wert"], default(T));
				}
				else
				{
					// The not-found case is also reached when SQLAbfrageAusfuehren returned null
					// because of a query error.
					throw new NexAppSettingNichtGefunden(string.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Rebuilds the dictionary from the Schluessel and Wert columns, reading the rows ordered
        /// by ID.
        /// </summary>
        private T LadeDictionaryEinstellung<T>(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				string sql = @"SELECT Schluessel, Wert FROM AppData WHERE {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7} ORDER BY ID";
				sql = string.Format(sql, BedingungHinzufuegen("Modul", pModul.ToString()), BedingungHinzufuegen("Variable", pVariablenName), BedingungHinzufuegen("ExportInterface", pExportInterface), BedingungHinzufuegen("ExportInterfaceItemGroup", pExportInterfaceItemGroup), BedingungHinzufuegen("ExportInterfaceItem", pExportInterfaceItem), BedingungHinzufuegen("ImportInterface", pImportInterface), BedingungHinzufuegen("ImportInterfaceItemGroup", pImportInterfaceItemGroup), BedingungHinzufuegen("ImportInterfaceItem", pImportInterfaceItem));
				DataTable werte = SQLAbfrageAusfuehren(sql);

				if (werte != null && werte.Rows.Count > 0)
				{
                    Dictionary<string, string> dictWerte = new Dictionary<string, string>();

                    foreach (DataRow r in werte.Rows)
                    {
                        // ToString turns a NULL column into an empty string, because DBNull gives
                        // "". A key that appears twice makes Dictionary.Add throw an
                        // ArgumentException, which EinstellungLaden then reports as a wrong data
                        // type.
                        dictWerte.Add(r["Schluessel"].ToString(), r["Wert"].ToString());
                    }

                    // The double cast through object is needed because T is only known at run
                    // time; EinstellungLaden guarantees that T is Dictionary<string,string> on
                    // this path.
                    return (T)(object)dictWerte;
				}
				else
				{
					throw new NexAppSettingNichtGefunden(string.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Ignores Schluessel and rebuilds the list from Wert in ID order only.
        /// </summary>
        private T LadeListEinstellung<T>(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				string sql = @"SELECT Wert FROM AppData WHERE {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7} ORDER BY ID";
				sql = string.Format(sql, BedingungHinzufuegen("Modul", pModul.ToString()), BedingungHinzufuegen("Variable", pVariablenName), BedingungHinzufuegen("ExportInterface", pExportInterface), BedingungHinzufuegen("ExportInterfaceItemGroup", pExportInterfaceItemGroup), BedingungHinzufuegen("ExportInterfaceItem", pExportInterfaceItem), BedingungHinzufuegen("ImportInterface", pImportInterface), BedingungHinzufuegen("ImportInterfaceItemGroup", pImportInterfaceItemGroup), BedingungHinzufuegen("ImportInterfaceItem", pImportInterfaceItem));
				DataTable werte = SQLAbfrageAusfuehren(sql);

				if (werte != null && werte.Rows.Count > 0)
				{
                    List<string> listWerte = new List<string>();

					foreach (DataRow row in werte.Rows)
                    {
                        // An element saved as null or empty was stored as NULL, so it comes back
                        // as an empty string and not as null.
                        listWerte.Add(row["Wert"].ToString());
                    }

					return (T)(object)listWerte;
				}
				else
				{
					throw new NexAppSettingNichtGefunden(string.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

        /// <summary>
        /// Reads the rows exactly as LadeListEinstellung does and converts the result to an array
        /// at the end.
        /// </summary>
        private T LadeArrayEinstellung<T>(object pModul, string pVariablenName, string pExportInterface, string pExportInterfaceItemGroup, string pExportInterfaceItem, string pImportInterface, string pImportInterfaceItemGroup, string pImportInterfaceItem)
		{
			try
			{
				string sql = @"SELECT Wert FROM AppData WHERE {0} AND {1} AND {2} AND {3} AND {4} AND {5} AND {6} AND {7} ORDER BY ID";
				sql = string.Format(sql, BedingungHinzufuegen("Modul", pModul.ToString()), BedingungHinzufuegen("Variable", pVariablenName), BedingungHinzufuegen("ExportInterface", pExportInterface), BedingungHinzufuegen("ExportInterfaceItemGroup", pExportInterfaceItemGroup), BedingungHinzufuegen("ExportInterfaceItem", pExportInterfaceItem), BedingungHinzufuegen("ImportInterface", pImportInterface), BedingungHinzufuegen("ImportInterfaceItemGroup", pImportInterfaceItemGroup), BedingungHinzufuegen("ImportInterfaceItem", pImportInterfaceItem));
				DataTable werte = SQLAbfrageAusfuehren(sql);

				if (werte != null && werte.Rows.Count > 0)
				{
                    List<string> listWerte = new List<string>();

					foreach (DataRow row in werte.Rows)
                    {
                        listWerte.Add(row["Wert"].ToString());
                    }

					return (T)(object)listWerte.ToArray();
				}
				else
				{
					throw new NexAppSettingNichtGefunden(string.Format("AppSetting {0} des Moduls {1} wurde nicht gefunden!", pVariablenName, pModul));
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion

		#region -- Methoden (Hilfsmethoden)--

		private string BedingungHinzufuegen(string pSpalte, object pWert)
		{
			try
			{
				// The empty check compares against the string.Empty reference and not by value,
				// and on a match it gives the IS NULL form that fits the NULLs WertHinzufuegen
				// writes.
				if (pWert == null || pWert == (object)string.Empty)
				{
					return string.Format(" {0} IS NULL ", pSpalte);
				}
				else
				{
					// Because the parameter name comes from the column name, each column can be
					// used once per statement; the clearing in the execute methods keeps names
					// from piling up between statements.
					mCmd.Parameters.AddWithValue(string.Format("@{0}", pSpalte), pWert);
					return string.Format(" {0} = @{0} ", pSpalte);
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Maps null and the string.Empty reference to DBNull.Value so that the value is stored as
		/// NULL; any other value is passed through unchanged.
		/// </summary>
		private object WertHinzufuegen(object pWert)
		{
			try
			{
				if (pWert == null || pWert == (object)string.Empty)
				{
					return DBNull.Value;
				}
				else
				{
					return pWert;
				}
			}
			catch (Exception ex)
			{
				throw;
			}
		}

		/// <summary>
		/// Fragt den gesamten Inhalt einer Tabelle ab
		/// </summary>
		private DataTable FrageKomplettenTabellenInhaltAb()
		{
			try
			{
				// Returns every AppData row ordered by ID, or null if the query fails, because
				// SQLAbfrageAusfuehren swallows the error.
				return this.SQLAbfrageAusfuehren("SELECT * FROM AppData ORDER BY ID");
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion

		#region -- Fehler verarbeitung --

		/// <summary>
		/// Always throws a NexException that names the module and variable and carries the original
		/// exception as its inner exception; it never returns normally.
		/// </summary>
		private void UngueltigesVariablenFormatMelden(object pModul, string pVariablenName, Exception pException)
		{
			try
			{
				// wird keine NexAppSetting exception ausgelöst, soll eine neue geworfen werden!!
				throw new NexException(string.Format("Wert der Variablen {0}->{1} hat den falschen Datentyp", pModul.ToString(), pVariablenName), pException);
			}
			catch (Exception ex)
			{
				throw;
			}
		}
		#endregion
		#endregion
	}
}
