/*
 * Checks what the bridges do and which rules they enforce, using xUnit tests against SQLite. xUnit
 * builds a new class instance for each test, so every test opens its own in-memory database and
 * reapplies the schema before any bridge runs. The helpers at the end create masters and empty
 * detail rows through a bridge, then count stored details straight from the database. They count
 * directly so that no assertion depends on the bridge's own reads.
 */
using System;
using System.Data;
using System.IO;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.MediatorBridge.VMGold.MI;
using Xunit;

namespace Bralerio.AppServices.Tests
{
	using AppException = Bralerio.AppServices.Exception.Exception;

	/// <summary>
	/// The bridges' jobs and the rules they rest on, each on a new in-memory database with VMGold.sql applied.
	/// </summary>
	public class BridgeTests
	{
		/// <summary>
		/// An in-memory SQLite database lives only as long as its connection, and DataLib keeps one
		/// open. As a result, no test sees another test's rows.
		/// </summary>
		private DataLib dataLibrary=new DataLib("Data Source=:memory:");

		public BridgeTests()
		{
			// The path is relative to the test output folder, so VMGold.sql has to be copied there
			// under Database.
			dataLibrary.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database", "VMGold.sql")), null);
		}

		#region Jobs

		/// <summary>
		/// Each row gives a bridge type, its master table, key column and detail table, plus a text
		/// column used to tell masters apart.
		/// </summary>
		[Theory]
		[InlineData(typeof(CommissionReceiptsBridge), "CommissionReceipts", "ReceiptId", "CommissionReceiptDetails", "ReceiptNo")]
		[InlineData(typeof(CommissionRecoveryBridge), "CommissionRecovery", "RecoveryId", "CommissionRecoveryDetails", "InsurerName")]
		[InlineData(typeof(InsurerPolicyBridge), "InsurerPolicy", "PolicyId", "PremiumSchedule", "PolicyNo")]
		[InlineData(typeof(PremiumDepositBridge), "PremiumDeposit", "DepositId", "PremiumDepositDetails", "PolicyNo")]
		[InlineData(typeof(InsurerUlipAdjustmentBridge), "InsurerUlipAdjustment", "TranId", "InsurerUlipAdjustmentDetails", "PolicyNo")]
		[InlineData(typeof(InsurerUlipSwitchingBridge), "InsurerUlipSwitching", "TranId", "InsurerUlipSwitchingDetails", "PolicyNo")]
		[InlineData(typeof(InsurerUlipTopUpBridge), "InsurerUlipTopUp", "TranId", "InsurerUlipTopUpDetails", "PolicyNo")]
		[InlineData(typeof(InsurerUlipWithdrawalBridge), "InsurerUlipWithdrawal", "TranId", "InsurerUlipWithdrawalDetails", "PolicyNo")]
		public void SavesListsOpensAndDeletesATransactionWithItsDetails(Type bridgeType, string masterTable, string keyColumn, string detailTable, string textColumn)
		{
			// Activator needs a parameterless constructor on every listed bridge type.
			ITransactionBridge bridge=(ITransactionBridge)Activator.CreateInstance(bridgeType);
			bridge.DataLibrary=dataLibrary;
			// The first master gets one detail row and the second gets two. That way the counts
			// show which master's details a delete removed.
			object firstKey=Save(bridge, textColumn, "A-1", detailTable, 1)[keyColumn];
			DataRow second=Save(bridge, textColumn, "B-2", detailTable, 2);
			object key=second[keyColumn];
			Assert.NotEqual(DBNull.Value, key);
			Assert.NotEqual(firstKey, key);

			// Under "DESC" sorting, "B-2" sorts before "A-1", so the newer master comes first.
			DataTable listed=bridge.GetMasterKeyData(textColumn+" DESC");
			Assert.Equal(new object[] { "B-2", "A-1" }, new[] { listed.Rows[0][textColumn], listed.Rows[1][textColumn] });
			Assert.Equal("B-2", bridge.GetMasterRow(key)[textColumn]);

			DBParameters parameters=new DBParameters();
			// The parameter name has to be "@" plus the key column, matching the name the
			// condition uses.
			parameters.Add("@"+keyColumn, key);
			DataSet detailData=bridge.GetMasterDetailData(parameters);
			if(bridgeType != typeof(CommissionRecoveryBridge))	// its bridge gives no detail data
			{
				Assert.Equal("B-2", detailData.Tables[masterTable].Rows[0][textColumn]);
				Assert.Equal(2, detailData.Tables[detailTable].Rows.Count);
			}
			// This count is read straight from the table, so it holds for every bridge, including
			// the one that gives no detail data.
			Assert.Equal(2, StoredDetails(detailTable, keyColumn, key));

			// Deleting the second master must remove its two details and leave the first master
			// and its single detail row untouched.
			Assert.True(bridge.DeleteMaster(key));
			Assert.Null(bridge.GetMasterRow(key));
			Assert.Equal(0, StoredDetails(detailTable, keyColumn, key));
			Assert.Equal(1, StoredDetails(detailTable, keyColumn, firstKey));
			Assert.Single(bridge.GetMasterKeyData(null).Rows);
		}

		[Fact]
		public void SavingDetailsAgainReplacesThemAndLeavesDeletedRowsOut()
		{
			ITransactionBridge bridge=new InsurerUlipTopUpBridge();
			bridge.DataLibrary=dataLibrary;
			DataRow master=bridge.GetMasterRow();
			master["PolicyNo"]="U-1";
			DataSet details=DetailsOf("InsurerUlipTopUpDetails", 3);
			// AcceptChanges makes the rows Unchanged, so Delete only marks the first one Deleted.
			// Without it, Delete would drop an Added row outright and the skip would go untested.
			details.Tables[0].AcceptChanges();
			details.Tables[0].Rows[0].Delete();
			Assert.True(bridge.SaveMasterDetails(master, details));
			// A second save must replace the stored details rather than add to them. The count
			// stays 2, not 4.
			Assert.True(bridge.SaveMasterDetails(master, details));
			Assert.Equal(2, StoredDetails("InsurerUlipTopUpDetails", "TranId", master["TranId"]));
			master["Amount"]=250.0;
			// SaveMaster on its own updates the master under its existing key and leaves the
			// stored details alone.
			Assert.True(bridge.SaveMaster(master));
			Assert.Equal(250.0, bridge.GetMasterRow(master["TranId"])["Amount"]);
			Assert.Equal(2, StoredDetails("InsurerUlipTopUpDetails", "TranId", master["TranId"]));
		}

		#endregion

		#region Rules and errors

		[Fact]
		public void PolicyIsNotValidWithoutNumberWithNegativeAgeOrWithATakenNumber()
		{
			ITransactionBridge bridge=new InsurerPolicyBridge();
			bridge.DataLibrary=dataLibrary;
			DataRow saved=Save(bridge, "PolicyNo", "P-1", "PremiumSchedule", 0);
			// The saved policy is valid against itself because its own PolicyId is excluded from
			// the duplicate check.
			Assert.True(IsValidPolicy(bridge, saved, 30));
			Assert.False(IsValidPolicy(bridge, saved, -1));

			DataRow other=bridge.GetMasterRow();
			Assert.False(IsValidPolicy(bridge, other, 30));
			other["PolicyNo"]="P-1";
			Assert.False(IsValidPolicy(bridge, other, 30));
			// Adding 1 gives a key no stored policy has (saved key 1 becomes 2). The other row
			// still clashes on the number "P-1".
			other["PolicyId"]=(long)saved["PolicyId"]+1;
			Assert.False(IsValidPolicy(bridge, other, 30));
			other["PolicyNo"]="P-2";
			Assert.True(IsValidPolicy(bridge, other, 30));
		}

		/// <summary>
		/// The first case falls due before commencement on 2026-01-01, and the second has a zero
		/// amount. In both, the message must name the due date.
		/// </summary>
		[Theory]
		[InlineData("2025-12-31", 100.0, "2025-12-31")]
		[InlineData("2026-02-01", 0.0, "2026-02-01")]
		public void PremiumScheduleFallingDueBeforeCommencementOrWithoutAmountIsAnError(string dueDate, double amount, string named)
		{
			ITransactionBridge bridge=new InsurerPolicyBridge();
			bridge.DataLibrary=dataLibrary;
			DataRow policy=bridge.GetMasterRow();
			policy["PolicyNo"]="P-1";
			policy["CommencementDate"]="2026-01-01";
			DataSet details=DetailsOf("PremiumSchedule", 0);
			// A premium due on the commencement day itself is accepted, because only dates
			// strictly before that day fail.
			details.Tables[0].Rows.Add(DBNull.Value, DBNull.Value, "2026-01-01", 100.0);
			DBParameters parameters=PolicyParameters(policy, 30);
			parameters.Add("DetailDataset", details);
			Assert.True(bridge.IsValid(parameters));

			details.Tables[0].Rows.Add(DBNull.Value, DBNull.Value, dueDate, amount);
			Assert.Contains(named, Assert.Throws<AppException>(() => bridge.IsValid(parameters)).Message);
		}

		[Fact]
		public void PremiumIsValidOnlyWithAnAmountAboveZeroForAStoredPolicy()
		{
			ITransactionBridge policyBridge=new InsurerPolicyBridge();
			policyBridge.DataLibrary=dataLibrary;
			Save(policyBridge, "PolicyNo", "P-1", "PremiumSchedule", 0);
			ITransactionBridge bridge=new PremiumDepositBridge();
			bridge.DataLibrary=dataLibrary;
			DataRow premium=bridge.GetMasterRow();
			// The parameter holds the table, not a copy of it, so every later change to the row is
			// seen by the next IsValid call.
			premium.Table.Rows.Add(premium);
			DBParameters parameters=new DBParameters();
			parameters.Add("Premium", premium.Table);

			premium["PolicyNo"]="P-1";
			premium["Amount"]=500.0;
			Assert.True(bridge.IsValid(parameters));
			premium["Amount"]=0.0;
			Assert.False(bridge.IsValid(parameters));
			premium["Amount"]=500.0;
			// No stored policy has the number "P-9".
			premium["PolicyNo"]="P-9";
			Assert.False(bridge.IsValid(parameters));
		}

		[Fact]
		public void UnknownKeyIsNeitherOpenedNorDeletedAndUnknownSortColumnIsAnError()
		{
			ITransactionBridge bridge=new CommissionReceiptsBridge();
			bridge.DataLibrary=dataLibrary;
			Save(bridge, "ReceiptNo", "R-1", "CommissionReceiptDetails", 1);
			Assert.Null(bridge.GetMasterRow(999L));
			Assert.False(bridge.DeleteMaster(999L));
			Assert.Single(bridge.GetMasterKeyData("").Rows);
			// DataView raises IndexOutOfRangeException for an unknown sort column. The test
			// expects the bridge to wrap it in the application's exception.
			Assert.IsType<IndexOutOfRangeException>(Assert.Throws<AppException>(() => bridge.GetMasterKeyData("NoSuchColumn")).InnerException);
		}

		[Fact]
		public void FailedSaveOfDetailsLeavesNoMasterBehind()
		{
			ITransactionBridge bridge=new PremiumDepositBridge();
			bridge.DataLibrary=dataLibrary;
			DataRow master=bridge.GetMasterRow();
			master["PolicyNo"]="P-1";
			DataSet details=DetailsOf("PremiumDepositDetails", 1);
			// The extra column makes the detail INSERT name a column the table lacks, so the save
			// fails after the master was written inside the same transaction.
			details.Tables[0].Columns.Add("NoSuchColumn");
			Assert.Throws<AppException>(() => bridge.SaveMasterDetails(master, details));
			Assert.Empty(bridge.GetMasterKeyData(null).Rows);
			// The master row still holds the key written back before the failure, but the rollback
			// leaves no details stored under it.
			Assert.Equal(0, StoredDetails("PremiumDepositDetails", "DepositId", master["DepositId"]));
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns the saved master with its generated key already written back.
		/// </summary>
		private DataRow Save(ITransactionBridge bridge, string textColumn, string text, string detailTable, int detailCount)
		{
			DataRow master=bridge.GetMasterRow(null);
			master[textColumn]=text;
			Assert.True(bridge.SaveMasterDetails(master, DetailsOf(detailTable, detailCount)));
			return master;
		}

		private DataSet DetailsOf(string detailTable, int rowCount)
		{
			DataSet details=new DataSet();
			// "WHERE 0" returns no rows but keeps every column, giving blank detail rows whose key
			// is set when the master is saved.
			DataTable table=dataLibrary.ExecuteDataTable("SELECT * FROM "+detailTable+" WHERE 0", null);
			table.TableName=detailTable;
			details.Tables.Add(table);
			for(int row=0; row < rowCount; row++)
				table.Rows.Add(table.NewRow());
			return details;
		}

		private int StoredDetails(string detailTable, string keyColumn, object key)
		{
			DBParameters parameters=new DBParameters();
			parameters.Add("@Key", key);
			return dataLibrary.ExecuteDataTable("SELECT * FROM "+detailTable+" WHERE "+keyColumn+"=@Key", parameters).Rows.Count;
		}

		/// <summary>
		/// The bridge reads the policy and the age under the names "Policy" and "Age".
		/// </summary>
		private static DBParameters PolicyParameters(DataRow policy, int age)
		{
			DBParameters parameters=new DBParameters();
			parameters.Add("Policy", policy);
			parameters.Add("Age", age);
			return parameters;
		}

		private static bool IsValidPolicy(ITransactionBridge bridge, DataRow policy, int age)
		{
			return bridge.IsValid(PolicyParameters(policy, age));
		}

		#endregion
	}
}
