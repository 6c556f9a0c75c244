/*
 * Maps the ITransactionBridge calls for ULIP top-ups onto an InsurerUlipTopUpBL that is created
 * lazily with the DataLib set at that time. Each method forwards its arguments and returns the
 * BL's result, leaving exceptions unwrapped.
 */
using Bralerio.Shared;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.BusinessLogic.VMGold.MI;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MI
{
	/// <summary>
	/// Summary description for InsurerUlipTopUpBridge.
	/// </summary>
	public class InsurerUlipTopUpBridge : ITransactionBridge
	{
		private InsurerUlipTopUpBL insurerUlipTopUpBL=null;
		/// <summary>
		/// Holds the blank row most recently returned by GetMasterRow(); null until the first call.
		/// </summary>
		private DataRow dataRow=null;
		private DataLib dataLibrary=null;
		
		public InsurerUlipTopUpBridge()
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
		/// Creates the BL only when none exists, so DataLibrary must be assigned before the first
		/// forwarding call.
		/// </summary>
		private void CreateBLInstance()
		{
			if(insurerUlipTopUpBL==null)
			{
				insurerUlipTopUpBL=new InsurerUlipTopUpBL();
				insurerUlipTopUpBL.DataLibrary=dataLibrary;
			}
		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			
			CreateBLInstance();
			return insurerUlipTopUpBL.GetMasterKeyData(sortColumn);
		}

		public bool DeleteMaster(object tranId)
		{
			
			CreateBLInstance();
			return insurerUlipTopUpBL.DeleteMaster(tranId);
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			
			CreateBLInstance();
			return insurerUlipTopUpBL.GetMasterDetailData(parameters);
		}

		/// <summary>
		/// The BL is asked once, with a null key, for a blank row. Later calls return new detached
		/// rows made from that row's DataTable, so all blank rows share its columns.
		/// </summary>
		public DataRow GetMasterRow()
		{

			DataTable dataTable=null;

			if(this.dataRow==null) 
			{
				CreateBLInstance();
				this.dataRow=insurerUlipTopUpBL.GetMasterRow(null);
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
			return insurerUlipTopUpBL.GetMasterRow(objID);
		}
		
		
		public bool SaveMaster(DataRow saveDataRow)
		{
			
			CreateBLInstance();
			return insurerUlipTopUpBL.SaveMaster(saveDataRow);
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			
			CreateBLInstance();
			return insurerUlipTopUpBL.SaveMasterDetails(masterRow, detailsDataSet);
		}
	
		/// <summary>
		/// Returns false regardless of parameters, without any BL check.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			return false;
		}

		#endregion
	}
}
