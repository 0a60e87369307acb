/*
 * Reads, filters, writes and deletes rows of the TransferHistorie table through the shared
 * NcSQLCompactServerInterfaceController instance, building SQL text with quoted values. Queried
 * rows become NcToTransferHistorieEintrag objects in an in-memory list. Each query also reloads
 * five lists of distinct source, target, instance and kind values that serve as filter choices,
 * and raises events when done. Saving writes a row keyed by the source and target filter systems,
 * the interface item names, the transfer kind and a key, after first deleting either the matching
 * key or every row for that combination. Deletions go straight to the database and leave the
 * in-memory list as it is.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GalmeVio.Common;
using GalmeVio.Common.Enumerations;
using GalmeVio.Framework.General.Exceptions;
using GalmeVio.Framework.General.Speicher;
using GalmeVio.Framework.General.Helper;
using GalmeVio.Interface;
using GalmeVio.Filter;

namespace GalmeVio.Framework.Filter.TransferHistorie
{
	public class NcTransferHistorieModel
	{
		#region mitglieder

		/// <summary>
		/// Filled only by TransferHistorieEintraegeAbfragen and cleared at the start of each query,
		/// so it holds the result of the latest query only.
		/// </summary>
		private List<NcToTransferHistorieEintrag> mTransferHistorieEintraege;
		/// <summary>
		/// Each of these five lists holds the distinct values of one column across the whole table,
		/// not just the filtered rows; FilterGrundlagenAbrufen clears and refills them.
		/// </summary>
		private List<string> mQuellen;
		private List<string> mQuellInstanzen;
		private List<string> mZiele;
		private List<string> mZielInstanzen;
		private List<string> mArten;

		#endregion

		#region kapselungen, ueberschriebene funktionen

		/// <summary>
		/// The properties hand out the field lists themselves, which are created once in the
		/// constructor and never replaced, so a held reference sees every later refresh, and
		/// changes made through it alter the model's own state.
		/// </summary>
		internal List<NcToTransferHistorieEintrag> TransferHistorieEintraege
		{
			get
			{
				return mTransferHistorieEintraege;
			}
		}

		internal List<string> Quellen
		{
			get
			{
				return mQuellen;
			}
		}

		internal List<string> QuellInstanzen
		{
			get
			{
				return mQuellInstanzen;
			}
		}

		internal List<string> Ziele
		{
			get
			{
				return mZiele;
			}
		}

		internal List<string> ZielInstanzen
		{
			get
			{
				return mZielInstanzen;
			}
		}

		internal List<string> Arten
		{
			get
			{
				return mArten;
			}
		}

		#endregion

		#region events

		internal delegate void NdTransferHistorieEintraegeGeandert();

		/// <summary>
		/// Raised after a query has refilled both the entry list and the filter lists.
		/// </summary>
		internal event NdTransferHistorieEintraegeGeandert TransferHistorieEintraegeGeandertEvent;

		internal delegate void NdFilterGrundlagenGeandert();

		/// <summary>
		/// Raised at the end of every FilterGrundlagenAbrufen, so during a query it fires before
		/// TransferHistorieEintraegeGeandertEvent.
		/// </summary>
		internal event NdFilterGrundlagenGeandert FilterGrundlagenEvent;

		#endregion

		#region konstruktoren/destruktoren

		internal NcTransferHistorieModel()
		{
			mTransferHistorieEintraege = new List<NcToTransferHistorieEintrag>();
			mQuellen = new List<string>();
			mQuellInstanzen = new List<string>();
			mZiele = new List<string>();
			mZielInstanzen = new List<string>();
			mArten = new List<string>();

			// Fills the filter lists at once; no handler can be attached yet, so the event of this
			// first load is not observed.
			FilterGrundlagenAbrufen();
		}

		#endregion

		#region funktionen

		/// <summary>
		/// Keys other than the six handled names are ignored; an empty dictionary yields an
		/// unfiltered SELECT over the whole table.
		/// </summary>
		internal void TransferHistorieEintraegeAbfragen(Dictionary<string, string> tmpFilterwerte)
		{
			mTransferHistorieEintraege.Clear();

			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = "SELECT * FROM TransferHistorie ";
			string tmpWhereClause = string.Empty;

			// Each recognised filter appends "column = 'value' AND ", with the value passed
			// through SqlText so embedded quotes stay inside the literal.
			foreach (KeyValuePair<string, string> tmpFilter in tmpFilterwerte)
			{
				switch (tmpFilter.Key)
				{
					case "Quelle":
						tmpWhereClause += string.Format("QuellSystem = '{0}' AND ", SqlText(tmpFilter.Value));
						break;
					case "QuelleInstanz":
						tmpWhereClause += string.Format("QuellInstanz = '{0}' AND ", SqlText(tmpFilter.Value));
						break;
					case "Ziel":
						tmpWhereClause += string.Format("ZielSystem = '{0}' AND ", SqlText(tmpFilter.Value));
						break;
					case "ZielInstanz":
						tmpWhereClause += string.Format("ZielInstanz = '{0}' AND ", SqlText(tmpFilter.Value));
						break;
					case "Art":
						tmpWhereClause += string.Format("Transferart = '{0}' AND ", SqlText(tmpFilter.Value));
						break;
					case "ID":
						// LIKE, unlike the equality tests above, treats % and _ in the value as
						// wildcards, so the ID filter can match part of a key.
						tmpWhereClause += string.Format("TransferKey LIKE '{0}' AND ", SqlText(tmpFilter.Value));
						break;
					default:
						break;
				}
			}

			if (!string.IsNullOrEmpty(tmpWhereClause))
			{
                // Cutting the last four characters drops "AND " but keeps the space before it.
                // Example: with only Quelle = "A" the clause "QuellSystem = 'A' AND " becomes
                // "QuellSystem = 'A' ", giving "SELECT * FROM TransferHistorie  WHERE QuellSystem
                // = 'A' ".
                tmpStSql = string.Format("{0} WHERE {1}", tmpStSql, tmpWhereClause.Substring(0, tmpWhereClause.Length - 4));
			}

			DataTable tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			// A null result leaves the list empty, but the filter lists are still reloaded and the
			// event still fires.
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					NcToTransferHistorieEintrag tmpTransferHistorieEintrag = new NcToTransferHistorieEintrag();
					// An ID that NcCastHelper cannot convert gives -1 as the entry number.
					tmpTransferHistorieEintrag.Nr = NcCastHelper.ConvertTo<long>(tmpRow["ID"], -1);
					tmpTransferHistorieEintrag.Tk.Nr = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					tmpTransferHistorieEintrag.QuellSystem = tmpRow["QuellSystem"].ToString();
					tmpTransferHistorieEintrag.Tk.QuellSystem = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					tmpTransferHistorieEintrag.QuellInstanz = tmpRow["QuellInstanz"].ToString();
					tmpTransferHistorieEintrag.Tk.QuellInstanz = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					tmpTransferHistorieEintrag.ZielSystem = tmpRow["ZielSystem"].ToString();
					tmpTransferHistorieEintrag.Tk.ZielSystem = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					tmpTransferHistorieEintrag.ZielInstanz = tmpRow["ZielInstanz"].ToString();
					tmpTransferHistorieEintrag.Tk.ZielInstanz = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					// TrennPfeil is not read from a column; every entry gets the same fixed arrow
					// text.
					tmpTransferHistorieEintrag.TrennPfeil = "-->";
					tmpTransferHistorieEintrag.Tk.TrennPfeil = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					tmpTransferHistorieEintrag.Transferart = tmpRow["Transferart"].ToString();
					tmpTransferHistorieEintrag.Tk.Transferart = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					tmpTransferHistorieEintrag.TransferKey = tmpRow["TransferKey"].ToString();
					tmpTransferHistorieEintrag.Tk.TransferKey = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;

					// If the Datum text does not parse, the exception is swallowed, Datum and its
					// Tk marker stay as the new entry left them, and the entry is still added.
					try
					{
						tmpTransferHistorieEintrag.Datum = DateTime.Parse(tmpRow["Datum"].ToString());
						tmpTransferHistorieEintrag.Tk.Datum = GalmeVio.Common.Enumerations.NeToMemberStatus.bereit;
					}
					catch
					{
					}

					mTransferHistorieEintraege.Add(tmpTransferHistorieEintrag);
				}
			}

			// Reloads the filter choices so values from newly written rows appear; these lists
			// cover the whole table regardless of the filter used.
			FilterGrundlagenAbrufen();

			if (TransferHistorieEintraegeGeandertEvent != null)
			{
				TransferHistorieEintraegeGeandertEvent();
			}
		}

		/// <summary>
		/// Issues one DELETE per entry by its Nr, so an entry read with an unconvertible ID (Nr -1)
		/// targets ID -1. The in-memory list and filter lists stay unchanged and no event is
		/// raised, so callers re-query to see the result.
		/// </summary>
		internal void TransferHistorieEintraegeLoeschen(List<NcToTransferHistorieEintrag> tmpEintraege)
		{
			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = string.Empty;

			foreach (NcToTransferHistorieEintrag tmpTransferHistorieEintrag in tmpEintraege)
			{
				tmpStSql = string.Format("DELETE FROM TransferHistorie WHERE ID = {0}", tmpTransferHistorieEintrag.Nr);
				tmpNchSqlSqlStSQLite.SQLBefehlAusfuehren(tmpStSql);
			}
		}

		/// <summary>
		/// Runs five separate SELECT DISTINCT queries, one per column; each list is filled only
		/// when a table comes back, so a null result leaves that list empty.
		/// </summary>
		private void FilterGrundlagenAbrufen()
		{
			mQuellen.Clear();
			mQuellInstanzen.Clear();
			mZiele.Clear();
			mZielInstanzen.Clear();
			mArten.Clear();

			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = "SELECT DISTINCT QuellSystem FROM TransferHistorie";
			DataTable tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					mQuellen.Add(tmpRow["QuellSystem"].ToString());
				}
			}

			tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			tmpStSql = "SELECT DISTINCT QuellInstanz FROM TransferHistorie";
			tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					mQuellInstanzen.Add(tmpRow["QuellInstanz"].ToString());
				}
			}

			tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			tmpStSql = "SELECT DISTINCT ZielSystem FROM TransferHistorie";
			tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					mZiele.Add(tmpRow["ZielSystem"].ToString());
				}
			}

			tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			tmpStSql = "SELECT DISTINCT ZielInstanz FROM TransferHistorie";
			tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					mZielInstanzen.Add(tmpRow["ZielInstanz"].ToString());
				}
			}

			tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			tmpStSql = "SELECT DISTINCT Transferart FROM TransferHistorie";
			tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					mArten.Add(tmpRow["Transferart"].ToString());
				}
			}

			if (FilterGrundlagenEvent != null)
			{
				FilterGrundlagenEvent();
			}
		}

		/// <summary>
		/// Removes every row for one combination of source system (export filter), source instance
		/// (export item name), target system (import filter), target instance (import item name)
		/// and transfer kind, whatever its key.
		/// </summary>
		public void EintraegeLoeschen(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart)
		{
			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = string.Format("DELETE FROM TransferHistorie "
								+ " WHERE QuelLSystem = '{0}' "
								+ " AND QuellInstanz = '{1}' "
								+ " AND ZielSystem = '{2}' "
								+ " AND ZielInstanz = '{3}' "
								+ " AND Transferart = '{4}' ", SqlText(pExportFilter.FilterSystem),
																SqlText(pExportInterfaceItem.Name),
																SqlText(pImportFilter.FilterSystem),
																SqlText(pImportInterfaceItem.Name),
																SqlText(pTransferart));
			tmpNchSqlSqlStSQLite.SQLBefehlAusfuehren(tmpStSql);
		}

		/// <summary>
		/// Same combination as EintraegeLoeschen, narrowed to one exact TransferKey by equality,
		/// not LIKE.
		/// </summary>
		public void EintragLoeschen(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey)
		{
			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = string.Format("DELETE FROM TransferHistorie "
								+ " WHERE QuelLSystem = '{0}' "
								+ " AND QuellInstanz = '{1}' "
								+ " AND ZielSystem = '{2}' "
								+ " AND ZielInstanz = '{3}' "
								+ " AND Transferart = '{4}' "
								+ " AND TransferKey = '{5}' ", SqlText(pExportFilter.FilterSystem),
																SqlText(pExportInterfaceItem.Name),
																SqlText(pImportFilter.FilterSystem),
																SqlText(pImportInterfaceItem.Name),
																SqlText(pTransferart),
																SqlText(pTransferKey));
			tmpNchSqlSqlStSQLite.SQLBefehlAusfuehren(tmpStSql);
		}

		/// <summary>
		/// Deleting the same key first means the combination keeps at most one row per key after
		/// the insert, now with a fresh date; rows with other keys for the combination stay.
		/// </summary>
		public void EintragSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey)
		{
			EintragLoeschen(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart, pTransferKey);
			EintragInDBSpeichern(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart, pTransferKey);
		}

		/// <summary>
		/// Clears all keys for the combination before the insert, so afterwards the combination
		/// holds only this one key.
		/// </summary>
		public void EinzelEintragSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey)
		{
			EintraegeLoeschen(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart);
			EintragInDBSpeichern(pExportInterfaceItem, pImportInterfaceItem, pExportFilter, pImportFilter, pTransferart, pTransferKey);
		}

		/// <summary>
		/// The date column is filled by GETDATE() inside the SQL statement, so it carries the
		/// database's time at insert rather than a value from the program.
		/// </summary>
		private void EintragInDBSpeichern(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart, string pTransferKey)
		{
			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = string.Format("INSERT INTO TransferHistorie "
											+ " (QuelLSystem "
											+ " ,QuellInstanz "
											+ " ,ZielSystem "
											+ " ,ZielInstanz "
											+ " ,Transferart "
											+ " ,TransferKey "
											+ " ,Datum) "
											+ " VALUES ('{0}', '{1}', '{2}', '{3}', '{4}', '{5}', GETDATE())", SqlText(pExportFilter.FilterSystem)
																											, SqlText(pExportInterfaceItem.Name)
																											, SqlText(pImportFilter.FilterSystem)
																											, SqlText(pImportInterfaceItem.Name)
																											, SqlText(pTransferart)
																											, SqlText(pTransferKey));
			tmpNchSqlSqlStSQLite.SQLBefehlAusfuehren(tmpStSql);
		}

		/// <summary>
		/// Returns the keys of all rows matching the combination, in the order the table returns
		/// them; no matching rows give an empty list, while a null result from the controller
		/// raises NexTransferHistorieEintragNichtGefunden.
		/// </summary>
		public List<string> EintragAbrufen(NiInterfaceItem pExportInterfaceItem, NiInterfaceItem pImportInterfaceItem, NiFilterItem pExportFilter, NiFilterItem pImportFilter, string pTransferart)
		{
			NcSQLCompactServerInterfaceController tmpNchSqlSqlStSQLite = NcSQLCompactServerInterfaceController.Instance;
			string tmpStSql = string.Format("SELECT TransferKey "
								+ " FROM TransferHistorie "
								+ " WHERE QuelLSystem = '{0}' "
								+ " AND QuellInstanz = '{1}' "
								+ " AND ZielSystem = '{2}' "
								+ " AND ZielInstanz = '{3}' "
								+ " AND Transferart = '{4}' ", SqlText(pExportFilter.FilterSystem),
																SqlText(pExportInterfaceItem.Name),
																SqlText(pImportFilter.FilterSystem),
																SqlText(pImportInterfaceItem.Name),
																SqlText(pTransferart));
			DataTable tmpDt = tmpNchSqlSqlStSQLite.SQLAbfrageAusfuehren(tmpStSql);
			List<string> tmpListe = new List<string>();
			if (tmpDt != null)
			{
				foreach (DataRow tmpRow in tmpDt.Rows)
				{
					tmpListe.Add(tmpRow["TransferKey"].ToString());
				}
			}
			else
			{
				throw new NexTransferHistorieEintragNichtGefunden();
			}

			return tmpListe;
		}

		/// <summary>
		/// Null becomes an empty string; otherwise each single quote is doubled, the SQL way to
		/// write a quote inside a quoted literal, so "it's" becomes "it''s".
		/// </summary>
		private static string SqlText(object pWert)
		{
			return pWert == null ? string.Empty : pWert.ToString().Replace("'", "''");
		}

		#endregion
	}
}
