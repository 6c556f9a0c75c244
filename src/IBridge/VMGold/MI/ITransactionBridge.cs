using System.Data;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.IBridge.VMGold.MI
{
	/// <summary>
	/// The contract through which the host's screens work a MI transaction: a master row with its detail tables.
	/// </summary>
	public interface ITransactionBridge
	{
		#region Members

		DataLib DataLibrary { get; set; }

		DataTable GetMasterKeyData(string sortColumn);

		DataRow GetMasterRow(object primaryKey);

		DataRow GetMasterRow();

		DataSet GetMasterDetailData(DBParameters parameters);

		bool DeleteMaster(object primaryKey);

		bool SaveMaster(DataRow masterRow);

		bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet);

		/// <summary>
		/// Which parameters are read depends on the bridge: "Policy", "Age" and "DetailDataset" for
		/// policies, "Premium" for deposits.
		/// </summary>
		bool IsValid(DBParameters parameters);

		#endregion
	}
}
