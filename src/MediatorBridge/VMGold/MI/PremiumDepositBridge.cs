/*
 * Routes the ITransactionBridge calls for premium deposits to a PremiumDepositBL that is created
 * on first use with the DataLib current at that moment. Most calls rethrow the application
 * exception type as is and wrap other exceptions with the method name, keeping the original as the
 * inner exception. GetMasterRow() caches one blank row and reuses its table for later blank rows.
 * IsValid checks a single premium row and then drops the BL, so the next call builds a fresh one.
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
	/// Summary description for PremiumDepositBridge.
	/// </summary>
	public class PremiumDepositBridge : ITransactionBridge
	{
		/// <summary>
		/// Shared by all forwarding methods; IsValid resets it to null after each use.
		/// </summary>
		private PremiumDepositBL premiumBL=null;
		/// <summary>
		/// Holds the last blank row from GetMasterRow(); null until the first call.
		/// </summary>
		private DataRow dataRow=null;
		private DataLib dataLibrary=null;
		
		public PremiumDepositBridge()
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
		/// DataLibrary must be set before the BL is first created, because the DataLib is copied
		/// only here.
		/// </summary>
		private void CreateBLInstance()
		{
			if(premiumBL==null)
			{
				premiumBL=new PremiumDepositBL();
				premiumBL.DataLibrary=dataLibrary;
			}
		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			
			try
			{
				CreateBLInstance();
				return premiumBL.GetMasterKeyData(sortColumn);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEMs EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PremiumDepositBridge.GetMasterKeyData() "+ex.Message,ex);
			}
		}

		public DataRow GetMasterRow(object objID)
		{
			
			try
			{
				CreateBLInstance();
				return premiumBL.GetMasterRow(objID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PremiumDepositBridge.GetMasterRow() "+ex.Message,ex);
			}
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			
			try
			{
				CreateBLInstance();
				return premiumBL.GetMasterDetailData(parameters);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PremiumDepositBridge.GetMasterDetailData() "+ex.Message,ex);
			}
		}

		/// <summary>
		/// The first call fetches the row of a null key from the BL. Later calls return a new
		/// detached row from that row's DataTable, so the BL is not queried again.
		/// </summary>
		public DataRow GetMasterRow()
		{

			DataTable dataTable=null;
			
			try
			{
				if(this.dataRow==null)
				{
					CreateBLInstance();
					this.dataRow=premiumBL.GetMasterRow(null);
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
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PremiumDepositBridge.GetMasterRow() "+ex.Message,ex);
			}

		}

		public bool DeleteMaster(object objID)
		{
			try
			{
				CreateBLInstance();
				return premiumBL.DeleteMaster(objID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PremiumDepositBridge.DeleteMaster() "+ex.Message,ex);
			}
		}

		public bool SaveMaster(DataRow saveDataRow)
		{
			try
			{
				CreateBLInstance();
				return premiumBL.SaveMaster(saveDataRow);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.Exception ex)
			{
				throw new Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.PremiumDepositBridge.SaveMaster() "+ex.Message,ex);
			}
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			try
			{
				CreateBLInstance();
				return premiumBL.SaveMasterDetails(masterRow,detailsDataSet );
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				// This handler wraps only SystemException-derived exceptions. Others that are not
				// the application type propagate unchanged.
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.InsurerPolicyBridge. SaveMasterDetails()"+ex.Message,ex);
			}
		}


		/// <summary>
		/// Reads a DataTable from the parameter named Premium and validates only its first row. If
		/// the table is empty, Rows[0] throws, and that exception is rethrown unwrapped.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			DataTable dtblPremium=null;
			try
			{
				CreateBLInstance();

				dtblPremium =(DataTable)parameters.Item("Premium").Value;

				return premiumBL.ValidatePremium(dtblPremium.Rows[0]);
			}
			catch
			{
				throw;
			}
			finally
			{
				// Runs after success or failure, so the next call rebuilds the BL from the current
				// DataLib.
				premiumBL=null;
				dtblPremium=null;
			}
		}

		#endregion
	}
}
