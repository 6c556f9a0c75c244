/*
 * Forwards the key, delete and save calls of ITransactionBridge for commission recovery to a
 * CommissionRecoveryBL. That BL is built on first use with the DataLib current at that moment. The
 * forwarding methods add no exception handling of their own, so BL exceptions reach the caller
 * unchanged.
 */
using System;
using System.Data;
using Bralerio.AppServices.BusinessLogic.VMGold.MI;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.MediatorBridge.VMGold.MI
{
	/// <summary>
	/// Summary description for CommissionRecoveryBridge.
	/// </summary>
	public class CommissionRecoveryBridge : ITransactionBridge
	{
		private CommissionRecoveryBL commissionRecoveryBL=null;
		private DataLib	dataLibrary=null;

		public CommissionRecoveryBridge()
		{

		}

		#region ITransactionBridge Members

		public DataTable GetMasterKeyData(string sortColumn)
		{
			
			CreateBLInstance();
			return commissionRecoveryBL.GetMasterKeyData(sortColumn);
		}

		public DataRow GetMasterRow(object primaryKey)
		{
			
			CreateBLInstance();
			return commissionRecoveryBL.GetMasterRow(primaryKey);
		}

		public bool DeleteMaster(object primaryKey)
		{
			
			CreateBLInstance();
			return	commissionRecoveryBL.DeleteMaster(primaryKey);
		}

		public bool SaveMaster(DataRow masterRow)
		{
			
			CreateBLInstance();
			return commissionRecoveryBL.SaveMaster(masterRow);
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			
			CreateBLInstance();
			return commissionRecoveryBL.SaveMasterDetails(masterRow , detailsDataSet );
		}

		public DataLib DataLibrary
		{
			get	{	return dataLibrary;	}
			set	{	dataLibrary=value;	}
		}

		#endregion

		#region ITransactionBridge Members


		/// <summary>
		/// Returns null without calling the BL. The parameterless GetMasterRow below also returns
		/// null, and IsValid returns false.
		/// </summary>
		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			
			return null;
		}

		public DataRow GetMasterRow()
		{
			
			return null;
		}

		public bool IsValid(DBParameters parameters)
		{
			
			return false;
		}

		#endregion
	
		#region Private Methods

		/// <summary>
		/// Passes DataLib to the BL constructor, so DataLibrary must be set before the first
		/// forwarding call; later changes do not reach the existing BL. A failure here is rethrown
		/// as is if it is the application exception type and is wrapped with the method name
		/// otherwise.
		/// </summary>
		private void CreateBLInstance()
		{
			try
			{
				if(commissionRecoveryBL == null)
					commissionRecoveryBL = new CommissionRecoveryBL(dataLibrary);
			}
			catch(Bralerio.AppServices.Exception.Exception  exp)
			{
				throw exp;
			}
			catch(System.Exception exp)
			{
				throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorLayer.VMGold.MI.CommissionRecoveryBridge.CreateBLInstance() "+exp.Message,exp);
			}	
		}

		#endregion
	}
}
