using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// The work common to the MI transactions: a master table, its key column, and the detail tables that hold that key.
	/// </summary>
	public abstract class TransactionBL
	{
		private DataLib dataLibrary=null;
		private string masterTable=null;
		private string keyColumn=null;
		/// <summary>
		/// Each detail table holds a column named like keyColumn; they are deleted and saved in
		/// this order.
		/// </summary>
		private string[] detailTables=null;

		protected TransactionBL(string masterTable, string keyColumn, params string[] detailTables)
		{
			this.masterTable=masterTable;
			this.keyColumn=keyColumn;
			this.detailTables=detailTables;
		}

		public DataLib DataLibrary
		{
			get	{	return dataLibrary;	}
			set	{	dataLibrary=value;	}
		}

		#region Public Methods

		/// <summary>
		/// Every master row, sorted on sortColumn (a column name, DESC allowed); null or empty keeps table order.
		/// </summary>
		public DataTable GetMasterKeyData(string sortColumn)
		{
			// Condition "1" selects every stored row.
			DataView dataView=new DataView(SelectRows(masterTable, "1", null));
			// An unknown column in the sort makes the DataView throw IndexOutOfRangeException.
			if(!string.IsNullOrEmpty(sortColumn))
				dataView.Sort=sortColumn;
			return dataView.ToTable();
		}

		/// <summary>
		/// The master row with that key, or null when none has it; with a null key, a new row of the master's columns.
		/// </summary>
		public DataRow GetMasterRow(object primaryKey)
		{
			if(primaryKey == null)
				return SelectRows(masterTable, "0", null).NewRow();
			DataTable dataTable=SelectRows(masterTable, keyColumn+"=@"+keyColumn, KeyParameters(primaryKey));
			// When several rows match, only the first is given.
			return dataTable.Rows.Count == 0 ? null : dataTable.Rows[0];
		}

		public DataRow GetMasterRow()
		{
			return GetMasterRow(null);
		}

		/// <summary>
		/// The master row and each detail table's rows for the key that parameters hold as "@" and the key column.
		/// </summary>
		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			DataSet dataSet=new DataSet();
			// The parameter must be named "@" plus the key column, e.g. "@PolicyId"; a DBNull key
			// matches no row, so every table comes back empty.
			dataSet.Tables.Add(SelectRows(masterTable, keyColumn+"=@"+keyColumn, parameters));
			foreach(string detailTable in detailTables)
				dataSet.Tables.Add(SelectRows(detailTable, keyColumn+"=@"+keyColumn, parameters));
			return dataSet;
		}

		/// <summary>
		/// Deletes the master row and its details in one transaction; false when no master row had the key.
		/// </summary>
		public bool DeleteMaster(object primaryKey)
		{
			dataLibrary.BeginTransaction();
			try
			{
				// Details go before the master, all in one transaction; only the master delete
				// decides the result.
				foreach(string detailTable in detailTables)
					DeleteDetails(detailTable, primaryKey);
				bool deleted=dataLibrary.ExecuteNonQuery("DELETE FROM "+masterTable+" WHERE "+keyColumn+"=@"+keyColumn, KeyParameters(primaryKey)) > 0;
				dataLibrary.CommitTransaction();
				return deleted;
			}
			catch
			{
				// Rolled back first, then rethrown unchanged.
				dataLibrary.RollbackTransaction();
				throw;
			}
		}

		/// <summary>
		/// Inserts the master row, writing its new key back, or updates it.
		/// </summary>
		public bool SaveMaster(DataRow masterRow)
		{
			// A new row gets the rowid SaveRow returned as its key; an existing key is never
			// overwritten.
			long rowId=dataLibrary.SaveRow(masterRow, masterTable);
			if(masterRow.IsNull(keyColumn))
				masterRow[keyColumn]=rowId;
			// Always true; a failure arrives as an exception.
			return true;
		}

		/// <summary>
		/// Saves the master row and replaces its stored details by the current rows of the detail tables that detailsDataSet holds, in one transaction.
		/// </summary>
		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			// SaveMaster joins this transaction, so a failed detail rolls the master back too;
			// masterRow keeps any key SaveMaster wrote.
			dataLibrary.BeginTransaction();
			try
			{
				SaveMaster(masterRow);
				object primaryKey=masterRow[keyColumn];
				foreach(string detailTable in detailTables)
				{
					// A detail table missing from the set keeps its stored rows.
					if(!detailsDataSet.Tables.Contains(detailTable))
						continue;
					// Stored details go first, then the current rows are inserted again, so saving
					// twice never doubles them.
					DeleteDetails(detailTable, primaryKey);
					foreach(DataRow detailRow in detailsDataSet.Tables[detailTable].Rows)
					{
						if(detailRow.RowState == DataRowState.Deleted)
							continue;
						// Every row gets the master's key, whatever key it held before.
						detailRow[keyColumn]=primaryKey;
						dataLibrary.SaveRow(detailRow, detailTable);
					}
				}
				dataLibrary.CommitTransaction();
				return true;
			}
			catch
			{
				dataLibrary.RollbackTransaction();
				throw;
			}
		}

		#endregion

		#region Private Methods

		private void DeleteDetails(string detailTable, object primaryKey)
		{
			dataLibrary.ExecuteNonQuery("DELETE FROM "+detailTable+" WHERE "+keyColumn+"=@"+keyColumn, KeyParameters(primaryKey));
		}

		private DBParameters KeyParameters(object primaryKey)
		{
			DBParameters parameters=new DBParameters();
			parameters.Add("@"+keyColumn, primaryKey);
			return parameters;
		}

		private DataTable SelectRows(string tableName, string condition, DBParameters parameters)
		{
			// Table name and condition enter the SQL text as they are; only values go as
			// parameters.
			DataTable dataTable=dataLibrary.ExecuteDataTable("SELECT * FROM "+tableName+" WHERE "+condition, parameters);
			// Named so a DataSet can find it by table name.
			dataTable.TableName=tableName;
			return dataTable;
		}

		#endregion
	}
}
