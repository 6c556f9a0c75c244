using System;
using System.Data;
using Bralerio.Shared;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// Premiums deposited with insurers: PremiumDeposit with PremiumDepositDetails.
	/// </summary>
	public class PremiumDepositBL : TransactionBL
	{
		public PremiumDepositBL() : base("PremiumDeposit", "DepositId", "PremiumDepositDetails")
		{
		}

		#region Validation

		/// <summary>
		/// False when the deposit has no amount above 0 or no policy holds its number.
		/// </summary>
		public bool ValidatePremium(DataRow premium)
		{
			// A null or zero amount fails before the database is asked.
			if(premium.IsNull("Amount") || Convert.ToDouble(premium["Amount"]) <= 0)
				return false;
			DBParameters parameters=new DBParameters();
			// Any stored policy with the number passes; a null PolicyNo matches none, since "=
			// NULL" is never true in SQL.
			parameters.Add("@PolicyNo", premium["PolicyNo"]);
			return DataLibrary.ExecuteDataTable("SELECT PolicyId FROM InsurerPolicy WHERE PolicyNo=@PolicyNo", parameters).Rows.Count > 0;
		}

		#endregion
	}
}
