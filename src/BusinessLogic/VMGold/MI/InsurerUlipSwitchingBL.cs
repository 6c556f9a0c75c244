namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// ULIP fund switchings: InsurerUlipSwitching with InsurerUlipSwitchingDetails.
	/// </summary>
	public class InsurerUlipSwitchingBL : TransactionBL
	{
		/// <summary>
		/// Master and details share the TranId key column.
		/// </summary>
		public InsurerUlipSwitchingBL() : base("InsurerUlipSwitching", "TranId", "InsurerUlipSwitchingDetails")
		{
		}
	}
}
