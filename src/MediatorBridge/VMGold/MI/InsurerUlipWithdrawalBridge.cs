/*
 * Routes the ITransactionBridge calls for ULIP withdrawals to an InsurerUlipWithdrawalBL that is
 * built on first use with the DataLib current then. Results are returned as the BL gives them, and
 * exceptions propagate without wrapping.
 */
using Bralerio.Shared;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.BusinessLogic.VMGold.MI;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MI
{
	/// <summary>
	/// Summary description for InsurerUlipWithdrawalBridge.
	/// </summary>
	public class InsurerUlipWithdrawalBridge : ITransactionBridge
	{
		private InsurerUlipWithdrawalBL insurerUlipWithdrawalBL=null;
		/// <summary>
		/// Holds the last blank row handed out by GetMasterRow(). Its Table is reused to create
		/// later blank rows.
		/// </summary>
		private DataRow dataRow=null;
		private DataLib dataLibrary=null;
		
		public InsurerUlipWithdrawalBridge()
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
		/// Copies DataLib into the BL only at creation, so changes to DataLibrary after the first
		/// forwarding call do not affect it.
		/// </summary>
		private void CreateBLInstance()
		{
			if(insurerUlipWithdrawalBL==null)
			{
				insurerUlipWithdrawalBL=new InsurerUlipWithdrawalBL();
				insurerUlipWithdrawalBL.DataLibrary=dataLibrary;
			}
		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			
			CreateBLInstance();
			return insurerUlipWithdrawalBL.GetMasterKeyData(sortColumn);
		}

		public bool DeleteMaster(object tranId)
		{
			
			CreateBLInstance();
			return insurerUlipWithdrawalBL.DeleteMaster(tranId);
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			
			CreateBLInstance();
			return insurerUlipWithdrawalBL.GetMasterDetailData(parameters);
		}

		/// <summary>
		/// Only the first call reaches the BL, which is asked for the row of a null key. Every
		/// later call returns a new detached row from the cached row's table instead.
		/// </summary>
		public DataRow GetMasterRow()
		{

			DataTable dataTable=null;

			if(this.dataRow==null) 
			{
				CreateBLInstance();
				this.dataRow=insurerUlipWithdrawalBL.GetMasterRow(null);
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
			return insurerUlipWithdrawalBL.GetMasterRow(objID);
		}
		
		
		public bool SaveMaster(DataRow saveDataRow)
		{
			
			CreateBLInstance();
			return insurerUlipWithdrawalBL.SaveMaster(saveDataRow);
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			
			CreateBLInstance();
			return insurerUlipWithdrawalBL.SaveMasterDetails(masterRow, detailsDataSet);
		}
	
		/// <summary>
		/// Returns false for any parameters and runs no BL validation.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			return false;
		}

		#endregion
	}
}
