/*
 * Connects the ITransactionBridge calls for insurer policies to an InsurerPolicyBL that is created
 * on demand with the current DataLib. Read, delete and master-detail save calls forward their
 * arguments and results unchanged. They rethrow the application exception type, wrap
 * SystemException-derived ones with the method name, and let any other exception pass through.
 * IsValid runs the BL validations and then discards the BL, so the next call to any method builds
 * a fresh one from whatever DataLib is then set.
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
	/// Summary description for InsurerPolicyBridge.
	/// </summary>
	public class InsurerPolicyBridge:ITransactionBridge
	{
		private InsurerPolicyBL insurerPolicyBL=null;
		private DataLib dataLibrary=null;
		public InsurerPolicyBridge()
		{
		}

		#region ITransactionBridge Members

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
		
		public DataRow GetMasterRow(object objID)
		{
			try
			{
				CreateBLInstance();
				return insurerPolicyBL.GetMasterRow(objID);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.InsurerPolicyBridge. GetMasterRow()"+ex.Message,ex);
			}
		}

		public DataSet GetMasterDetailData(DBParameters parameters)
		{
			try
			{
				CreateBLInstance();
				return insurerPolicyBL.GetMasterDetailData(parameters);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.InsurerPolicyBridge. GetMasterDetailData()"+ex.Message,ex);
			}

		}

		/// <summary>
		/// Explicit interface implementation, reachable only through an ITransactionBridge
		/// reference. Each call asks the BL's parameterless GetMasterRow for a blank row, and no
		/// row is kept on the bridge.
		/// </summary>
		DataRow Bralerio.AppServices.IBridge.VMGold.MI.ITransactionBridge.GetMasterRow()
		{
			try
			{
				CreateBLInstance();
				return insurerPolicyBL.GetMasterRow();
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.InsurerPolicyBridge. GetMasterRow()"+ex.Message,ex);
			}
		}

		public bool DeleteMaster(object primaryKey)
		{
			try
			{
				CreateBLInstance();
				return insurerPolicyBL.DeleteMaster(primaryKey);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.InsurerPolicyBridge. DeleteMaster()"+ex.Message,ex);
			}
		}

		/// <summary>
		/// Returns false without calling the BL, so master rows are saved only through
		/// SaveMasterDetails.
		/// </summary>
		public bool SaveMaster(DataRow masterRow)
		{
			return false;
		}

		public bool SaveMasterDetails(DataRow masterRow, DataSet detailsDataSet)
		{
			try
			{
				CreateBLInstance();
				return insurerPolicyBL.SaveMasterDetails(masterRow,detailsDataSet );
			}
			catch(Exception ex)
			{
				throw ex;
			}
			catch(System.SystemException ex)
			{
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorBridge.VMGold.MI.InsurerPolicyBridge. SaveMasterDetails()"+ex.Message,ex);
			}
		}

		public DataTable GetMasterKeyData(string sortColumn)
		{
			try
			{
				CreateBLInstance();
				return insurerPolicyBL.GetMasterKeyData(sortColumn);
			}
			catch(Exception ex)
			{
			throw ex;
			}
			catch(System.SystemException ex)
			{
				throw new Exception ("SYSTEM EXCEPTION occured in Bralerio.AppServices.MediatorLayer.VMGold.MI.InsurerPolicyBridge.GetMasterKeyData()"+ex.Message,ex);
			}
			
		}
		#endregion

		#region ITransactionBridge Members

		/// <summary>
		/// Expects parameters named Policy (a DataRow) and Age. The premium schedule is checked
		/// first only when exactly three parameters are passed, and then the policy validation
		/// result is returned. For example, Policy, Age and DetailDataset (count 3) validate both,
		/// while Policy and Age alone (count 2) skip the schedule check, and so would any set of
		/// four parameters.
		/// </summary>
		public bool IsValid(DBParameters parameters)
		{
			
			try
			{
				CreateBLInstance();
				DataRow dataRow = (DataRow)parameters.Item("Policy").Value;
				int age= Convert.ToInt32(parameters.Item("Age").Value);
				if(parameters.Count == 3)
				{
					DataSet detailsDataSet=(DataSet)parameters.Item("DetailDataset").Value;
					insurerPolicyBL.ValidatePremiumSchedule(dataRow, detailsDataSet);
				}
				return insurerPolicyBL.Validatepolicy(dataRow, age);
				
			}
			catch
			{
				// A bare throw keeps the original stack trace. Errors from a missing parameter or
				// a failed cast are not wrapped.
				throw;
			}
			finally
			{
				// Runs on success and failure alike, so each IsValid call leaves the bridge with
				// no BL and the next call creates a new one.
				insurerPolicyBL=null;
			}
		
		
		}
		#endregion
		#region Private Methods
		private void CreateBLInstance()
		{
			try
			{
				if(insurerPolicyBL == null)
				{
					insurerPolicyBL = new InsurerPolicyBL();
					insurerPolicyBL.DataLibrary = dataLibrary;
				}
			}
			
			catch(Bralerio.AppServices.Exception.Exception  exp)
			{
				throw exp;
			}
			catch(System.Exception exp)
			{
				throw new Bralerio.AppServices.Exception.Exception("SYSTEM exception occured in Bralerio.AppServices.MediatorLayer.VMGold.MI.PremiumDueBL.CreateBLInstance() "+exp.Message,exp);
			}	
		}
	
	#endregion
	}
}
