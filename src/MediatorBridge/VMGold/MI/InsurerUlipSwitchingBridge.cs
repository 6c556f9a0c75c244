/*
 * Hands the ITransactionBridge calls for ULIP switching to an InsurerUlipSwitchingBL that is built
 * on first use with the DataLib current at that moment. Arguments, results and exceptions pass
 * through without change.
 */
using Bralerio.Shared;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.BusinessLogic.VMGold.MI;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MI
{
	/// <summary>
	/// Summary description for InsurerUlipSwitchingBridge.
	/// </summary>
	public class InsurerUlipSwitchingBridge : ITransactionBridge
	{
		private InsurerUlipSwitchingBL insurerUlipSwitchingBL=null;
		/// <summary>
		/// Holds the blank row from the previous GetMasterRow() call. It is null until the first
		/// call and afterwards serves as the schema template.
		/// </summary>
		private DataRow dataRow=null;
		private DataLib dataLibrary=null;
		
		public InsurerUlipSwitchingBridge()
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
		/// The BL is made only once and keeps the DataLib assigned before its creation, so later
		/// DataLibrary changes do not reach it.
		/// </summary>
		private void CreateBLInstance()
		{
			if(insurerUlipSwitchingBL==null)
			{
				insurerUlipSwitchingBL=new InsurerUlipSwitchingBL();
				insurerUlipSwitchingBL.DataLibrary=dataLibrary;
			}
		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			
			CreateBLInstance();
			return insurerUlipSwitchingBL.GetMasterKeyData(sortColumn);
		}

		public bool DeleteMaster(object tranId)
		{
			
			CreateBLInstance();
			return insurerUlipSwitchingBL.DeleteMaster(tranId);
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			
			CreateBLInstance();
			return insurerUlipSwitchingBL.GetMasterDetailData(parameters);
		}

		/// <summary>
		/// The first call gets a blank row from the BL by passing a null key. After that, each call
		/// builds a fresh detached row through NewRow on the cached row's table, without contacting
		/// the BL.
		/// </summary>
		public DataRow GetMasterRow()
		{

			DataTable dataTable=null;

			if(this.dataRow==null) 
			{
				CreateBLInstance();
				this.dataRow=insurerUlipSwitchingBL.GetMasterRow(null);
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
			return insurerUlipSwitchingBL.GetMasterRow(objID);
		}
		
		
		public bool SaveMaster(DataRow saveDataRow)
		{
			
			CreateBLInstance();
			return insurerUlipSwitchingBL.SaveMaster(saveDataRow);
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			
			CreateBLInstance();
			return insurerUlipSwitchingBL.SaveMasterDetails(masterRow, detailsDataSet);
		}
	
		/// <summary>
		/// Always returns false and never consults the BL.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			return false;
		}

		#endregion
	}
}
