using System.Data;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace Bralerio.Shared.DataAccess
{
	/// <summary>
	/// The project's data library over SQLite: one connection, open for the library's life, and at most one transaction on it.
	/// </summary>
	public class DataLib
	{
		private SqliteConnection connection=null;
		private SqliteTransaction transaction=null;

		public DataLib(string connectionString)
		{
			connection=new SqliteConnection(connectionString);
			// Every command of this library runs on this one connection.
			connection.Open();
		}

		#region Commands

		/// <summary>
		/// Runs a query and gives back its rows, with no key constraints, so that new rows may wait for their keys.
		/// </summary>
		public DataTable ExecuteDataTable(string commandText, DBParameters parameters)
		{
			DataTable dataTable=new DataTable();
			using(SqliteDataReader reader=CreateCommand(commandText, parameters).ExecuteReader())
			{
				dataTable.Load(reader);
			}
			// Clearing the key constraints lets new rows with a null or repeated key sit in the
			// table until they are saved.
			dataTable.Constraints.Clear();
			return dataTable;
		}

		/// <summary>
		/// Runs one or more statements and gives back the rows they changed.
		/// </summary>
		public int ExecuteNonQuery(string commandText, DBParameters parameters)
		{
			// Runs a whole script of several statements too, as the schema load does.
			return CreateCommand(commandText, parameters).ExecuteNonQuery();
		}

		/// <summary>
		/// Inserts the row into the table, or replaces the stored row with its key, and gives back its rowid.
		/// </summary>
		public long SaveRow(DataRow dataRow, string tableName)
		{
			DBParameters parameters=new DBParameters();
			// Every column of the row's table is written, so a column the stored table lacks makes
			// the insert fail.
			foreach(DataColumn column in dataRow.Table.Columns)
				parameters.Add("@"+column.ColumnName, dataRow[column]);
			string columns=string.Join(",", parameters.Select(parameter => parameter.Name.Substring(1)));
			string values=string.Join(",", parameters.Select(parameter => parameter.Name));
			// INSERT OR REPLACE removes a stored row that clashes on a key before inserting, so an
			// update rewrites every column.
			return (long)CreateCommand("INSERT OR REPLACE INTO "+tableName+" ("+columns+") VALUES ("+values+") RETURNING rowid", parameters).ExecuteScalar();
		}

		#endregion

		#region Transactions

		public void BeginTransaction()
		{
			// Commands made from now until Commit or Rollback join this transaction through
			// CreateCommand.
			transaction=connection.BeginTransaction();
		}

		public void CommitTransaction()
		{
			transaction.Commit();
			transaction=null;
		}

		public void RollbackTransaction()
		{
			transaction.Rollback();
			transaction=null;
		}

		#endregion

		#region Private Methods

		private SqliteCommand CreateCommand(string commandText, DBParameters parameters)
		{
			SqliteCommand command=connection.CreateCommand();
			command.CommandText=commandText;
			// Null outside a transaction; inside one, each command must carry it.
			command.Transaction=transaction;
			if(parameters != null)
				foreach(DBParameter parameter in parameters)
					command.Parameters.AddWithValue(parameter.Name, parameter.Value ?? System.DBNull.Value);
			return command;
		}

		#endregion
	}
}
