/*
 * Adapts the ITransactionBridge calls for commission receipts onto a CommissionReceiptsBL that is
 * created on first use, passing each argument and result straight through. The BL receives
 * whatever DataLib is set when it is built, so DataLibrary must be assigned before the first call.
 * Each forwarding method rethrows the application exception type unchanged and wraps other
 * exceptions with the method name, keeping the original as the inner exception.
 */
using System;
using Bralerio.Shared;
using System.Data;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.BusinessLogic.VMGold.MI;
using Bralerio.AppServices.Exception;
namespace Bralerio.AppServices.MediatorBridge.VMGold.MI
{
	using Exception = Bralerio.AppServices.Exception.Exception;

	/// <summary>
	/// Summary description for CommissionReceiptsBridge.
	/// </summary>
	public class CommissionReceiptsBridge : ITransactionBridge
	{
		/// <summary>
		/// Created once by CreateBLInstance and then reused by every later call on this bridge
		/// instance.
		/// </summary>
		private CommissionReceiptsBL commissionReceiptsBL = null;
		/// <summary>
		/// Holds the last blank row handed out by GetMasterRow(). It stays null until the first
		/// call and afterwards supplies the table schema for new rows.
		/// </summary>
		private DataRow dataRow=null;
		private DataLib dataLibrary=null;
		
		public CommissionReceiptsBridge()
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
		/// Builds the BL only when none exists and copies the current DataLib into it. A DataLib
		/// assigned after this point does not reach the existing BL.
		/// </summary>
		private void CreateBLInstance()
		{
			if(commissionReceiptsBL==null)
			{
				commissionReceiptsBL=new CommissionReceiptsBL();
				commissionReceiptsBL.DataLibrary=dataLibrary;
			}
		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			
			try
			{
				CreateBLInstance();
				return commissionReceiptsBL.GetMasterKeyData(sortColumn);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				// Only exceptions that are not the application type reach this handler, because
				// the catch above already rethrew those.
				throw new Exception("SYSTEMs EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge.GetMasterKeyData() "+ex.Message,ex);
			}
		}

		public DataRow GetMasterRow(object objID)
		{
			try
			{
				CreateBLInstance();
				return commissionReceiptsBL.GetMasterRow(objID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge.GetMasterRow() "+ex.Message,ex);
			}
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			try
			{
				CreateBLInstance();
				return commissionReceiptsBL.GetMasterDetailData(parameters);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge.GetMasterDetailData() "+ex.Message,ex);
			}
		}

		/// <summary>
		/// Only the first call reaches the BL, which is asked for the row of a null key. Each later
		/// call creates a fresh row from that row's DataTable through NewRow, so every blank row
		/// shares one schema. NewRow returns a detached row that is not added to the table.
		/// </summary>
		public DataRow GetMasterRow()
		{

			DataTable dataTable=null;
			
			try
			{
				if(this.dataRow==null)
				{
					CreateBLInstance();
					this.dataRow=commissionReceiptsBL.GetMasterRow(null);
				}
				else
				{
					dataTable=this.dataRow.Table;
					this.dataRow=dataTable.NewRow();
				}
				return dataRow;
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge.GetMasterRow() "+ex.Message,ex);
			}

		}

		public bool DeleteMaster(object objID)
		{
			try
			{
				CreateBLInstance();
				return commissionReceiptsBL.DeleteMaster(objID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge.DeleteMaster() "+ex.Message,ex);
			}
		}

		public bool SaveMaster(DataRow saveDataRow)
		{
			try
			{
				CreateBLInstance();
				return commissionReceiptsBL.SaveMaster(saveDataRow);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge.SaveMaster() "+ex.Message,ex);
			}
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			
			try
			{
				CreateBLInstance();
				return commissionReceiptsBL.SaveMasterDetails(masterRow, detailsDataSet);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				// This handler wraps only SystemException-derived exceptions. Anything that is
				// neither SystemException nor the application exception type propagates unchanged.
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.CommissionReceiptsBridge. SaveMasterDetails()"+ex.Message,ex);
			}
		}

		/// <summary>
		/// Reports false for any parameters without calling the BL.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			return false;
		}

		#endregion
	}
}
