namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// ULIP adjustments: InsurerUlipAdjustment with InsurerUlipAdjustmentDetails.
	/// </summary>
	public class InsurerUlipAdjustmentBL : TransactionBL
	{
		/// <summary>
		/// Master and details share the TranId key column.
		/// </summary>
		public InsurerUlipAdjustmentBL() : base("InsurerUlipAdjustment", "TranId", "InsurerUlipAdjustmentDetails")
		{
		}
	}
}
