namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// ULIP top-ups: InsurerUlipTopUp with InsurerUlipTopUpDetails.
	/// </summary>
	public class InsurerUlipTopUpBL : TransactionBL
	{
		/// <summary>
		/// Master and details share the TranId key column.
		/// </summary>
		public InsurerUlipTopUpBL() : base("InsurerUlipTopUp", "TranId", "InsurerUlipTopUpDetails")
		{
		}
	}
}
