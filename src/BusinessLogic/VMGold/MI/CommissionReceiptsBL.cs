namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// Commission receipts from insurers: CommissionReceipts with CommissionReceiptDetails.
	/// </summary>
	public class CommissionReceiptsBL : TransactionBL
	{
		/// <summary>
		/// Receipts keyed by ReceiptId, with one detail table holding that key.
		/// </summary>
		public CommissionReceiptsBL() : base("CommissionReceipts", "ReceiptId", "CommissionReceiptDetails")
		{
		}
	}
}
