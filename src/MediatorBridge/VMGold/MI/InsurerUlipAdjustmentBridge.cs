/*
 * Passes the ITransactionBridge calls for ULIP adjustments through to an InsurerUlipAdjustmentBL.
 * That BL is created on first use and given the DataLib set at that time. No exceptions are caught
 * or wrapped here.
 */
using Bralerio.Shared;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.BusinessLogic.VMGold.MI;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MI
{
	/// <summary>
	/// Summary description for InsurerUlipAdjustmentBridge.
	/// </summary>
	public class InsurerUlipAdjustmentBridge : ITransactionBridge
	{
		private InsurerUlipAdjustmentBL insurerUlipAdjustmentBL=null;
		/// <summary>
		/// Holds the blank row returned by the last GetMasterRow() call; its table supplies the
		/// schema for later blank rows.
		/// </summary>
		private DataRow dataRow=null;
		private DataLib dataLibrary=null;
		
		public InsurerUlipAdjustmentBridge()
		{
		
		}

		public DataLib DataLibrary
		{
			get
			{
				return dataLibrary;
			}
			set
			{
				dataLibrary=value;
			}
		}

		/// <summary>
		/// DataLibrary must be set before the first forwarding call, because an existing BL keeps
		/// the DataLib it was given.
		/// </summary>
		private void CreateBLInstance()
		{
			if(insurerUlipAdjustmentBL==null)
			{
				insurerUlipAdjustmentBL=new InsurerUlipAdjustmentBL();
				insurerUlipAdjustmentBL.DataLibrary=dataLibrary;
			}
		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			CreateBLInstance();
			return insurerUlipAdjustmentBL.GetMasterKeyData(sortColumn);
		}

		public bool DeleteMaster(object tranId)
		{
			CreateBLInstance();
			return insurerUlipAdjustmentBL.DeleteMaster(tranId);
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			CreateBLInstance();
			return insurerUlipAdjustmentBL.GetMasterDetailData(parameters);
		}

		/// <summary>
		/// Only the first call reaches the BL, which is asked for the row of a null key. Each later
		/// call returns a new detached row from the same DataTable, so repeated calls do not query
		/// the BL again.
		/// </summary>
		public DataRow GetMasterRow()
		{

			DataTable dataTable=null;

			if(this.dataRow==null) 
			{
				CreateBLInstance();
				this.dataRow=insurerUlipAdjustmentBL.GetMasterRow(null);
			}
			else
			{
				dataTable=this.dataRow.Table;
				this.dataRow=dataTable.NewRow();
			}
			return dataRow;
		}

		public DataRow GetMasterRow(object objID)
		{
			CreateBLInstance();
			return insurerUlipAdjustmentBL.GetMasterRow(objID);
		}
		
		
		public bool SaveMaster(DataRow saveDataRow)
		{
			CreateBLInstance();
			return insurerUlipAdjustmentBL.SaveMaster(saveDataRow);
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			CreateBLInstance();
			return insurerUlipAdjustmentBL.SaveMasterDetails(masterRow, detailsDataSet);
		}
	
		/// <summary>
		/// Returns false for any input; no BL validation runs.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			return false;
		}

		#endregion
	}
}
