namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// ULIP withdrawals: InsurerUlipWithdrawal with InsurerUlipWithdrawalDetails.
	/// </summary>
	public class InsurerUlipWithdrawalBL : TransactionBL
	{
		/// <summary>
		/// Master and details share the TranId key column.
		/// </summary>
		public InsurerUlipWithdrawalBL() : base("InsurerUlipWithdrawal", "TranId", "InsurerUlipWithdrawalDetails")
		{
		}
	}
}
