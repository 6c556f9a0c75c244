using Bralerio.Shared.DataAccess;

namespace Bralerio.AppServices.BusinessLogic.VMGold.MI
{
	/// <summary>
	/// Commissions recovered by insurers: CommissionRecovery with CommissionRecoveryDetails.
	/// </summary>
	public class CommissionRecoveryBL : TransactionBL
	{
		/// <summary>
		/// Takes its DataLib at construction; the other transactions here get it through
		/// DataLibrary.
		/// </summary>
		public CommissionRecoveryBL(DataLib dataLibrary) : base("CommissionRecovery", "RecoveryId", "CommissionRecoveryDetails")
		{
			DataLibrary=dataLibrary;
		}
	}
}
