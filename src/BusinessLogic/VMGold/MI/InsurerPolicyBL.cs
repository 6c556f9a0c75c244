using System;
using System.Data;
using Bralerio.Shared;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// Insurer policies: InsurerPolicy with its PremiumSchedule, and the rules a policy is checked against.
	/// </summary>
	public class InsurerPolicyBL : TransactionBL
	{
		public InsurerPolicyBL() : base("InsurerPolicy", "PolicyId", "PremiumSchedule")
		{
		}

		#region Validation

		/// <summary>
		/// False when the policy has no number, the age is below 0, or another policy holds the same number.
		/// </summary>
		public bool Validatepolicy(DataRow policy, int age)
		{
			// A null PolicyNo fails too, since Convert.ToString turns DBNull into an empty string;
			// the age check comes before the lookup.
			if(Convert.ToString(policy["PolicyNo"]).Trim().Length == 0 || age < 0)
				return false;
			DBParameters parameters=new DBParameters();
			parameters.Add("@PolicyNo", policy["PolicyNo"]);
			// A null PolicyId, as on a new policy, makes every stored policy with that number a
			// clash; otherwise the policy's own row is left out, so it can be saved again.
			parameters.Add("@PolicyId", policy["PolicyId"]);
			DataTable others=DataLibrary.ExecuteDataTable("SELECT PolicyId FROM InsurerPolicy WHERE PolicyNo=@PolicyNo AND (@PolicyId IS NULL OR PolicyId<>@PolicyId)", parameters);
			return others.Rows.Count == 0;
		}

		/// <summary>
		/// Throws when a premium falls due before the policy commences or has no amount above 0.
		/// </summary>
		public void ValidatePremiumSchedule(DataRow policy, DataSet detailsDataSet)
		{
			DataTable schedule=detailsDataSet.Tables["PremiumSchedule"];
			// With no schedule table in the set, nothing is checked.
			if(schedule == null)
				return;
			DateTime commencementDate=Convert.ToDateTime(policy["CommencementDate"]);
			foreach(DataRow premium in schedule.Rows)
			{
				// Deleted rows are skipped here and are never saved.
				if(premium.RowState == DataRowState.Deleted)
					continue;
				// A premium due on the commencement date itself passes, e.g. due 2026-01-15 for a
				// policy commencing 2026-01-15.
				if(Convert.ToDateTime(premium["DueDate"]) < commencementDate)
					throw new Bralerio.AppServices.Exception.Exception("The premium due on "+premium["DueDate"]+" falls before the policy's commencement date "+policy["CommencementDate"]+".");
				if(premium.IsNull("Amount") || Convert.ToDouble(premium["Amount"]) <= 0)
					throw new Bralerio.AppServices.Exception.Exception("The premium due on "+premium["DueDate"]+" has no amount above 0.");
			}
		}

		#endregion
	}
}
