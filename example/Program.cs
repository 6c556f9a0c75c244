/*
 * Runs the policy and deposit bridges against a SQLite file named by the first argument, or
 * vmgold.db. It builds a policy with a two-premium schedule, validates it and saves it. It then
 * deposits a premium against the same policy number and lists the stored policies. Both bridges
 * share one DataLib, so they work through one connection.
 */
using System;
using System.Data;
using System.IO;
using Bralerio.Shared;
using Bralerio.Shared.DataAccess;
using Bralerio.AppServices.IBridge.VMGold.MI;
using Bralerio.AppServices.MediatorBridge.VMGold.MI;

// The host's part: a policy with its premium schedule, a premium deposit for it, and the list of policies.
DataLib dataLibrary=new DataLib("Data Source="+(args.Length > 0 ? args[0] : "vmgold.db"));
// The script is sent as a single ExecuteNonQuery command and must create the tables before any
// bridge queries them.
dataLibrary.ExecuteNonQuery(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Database", "VMGold.sql")), null);

ITransactionBridge policyBridge=new InsurerPolicyBridge();
policyBridge.DataLibrary=dataLibrary;
DataRow policy=policyBridge.GetMasterRow();
policy["PolicyNo"]="LIC-1001";
policy["InsurerName"]="Life Insurance Corporation";
policy["ClientName"]="A. Kumar";
policy["CommencementDate"]="2026-01-15";
policy["SumAssured"]=500000.0;
policy["Premium"]=12000.0;

DBParameters keyParameters=new DBParameters();
// In SQL a null key equals no stored key, so the returned set has the tables and their columns but
// no rows.
keyParameters.Add("@PolicyId", DBNull.Value);
DataSet details=policyBridge.GetMasterDetailData(keyParameters);
// Values fill the columns by position. Both premiums fall due on or after the commencement date
// and carry amounts above 0.
details.Tables["PremiumSchedule"].Rows.Add(DBNull.Value, DBNull.Value, "2026-01-15", 6000.0);
details.Tables["PremiumSchedule"].Rows.Add(DBNull.Value, DBNull.Value, "2026-07-15", 6000.0);

DBParameters policyParameters=new DBParameters();
policyParameters.Add("Policy", policy);
policyParameters.Add("Age", 42);
policyParameters.Add("DetailDataset", details);
bool policyValid=policyBridge.IsValid(policyParameters);
Console.WriteLine("Policy LIC-1001 valid: "+policyValid);
if(policyValid)
	Console.WriteLine("Policy saved: "+policyBridge.SaveMasterDetails(policy, details)+", new PolicyId "+policy["PolicyId"]);

ITransactionBridge depositBridge=new PremiumDepositBridge();
depositBridge.DataLibrary=dataLibrary;
DataRow deposit=depositBridge.GetMasterRow();
deposit["PolicyNo"]="LIC-1001";
deposit["DepositDate"]="2026-01-20";
deposit["Amount"]=6000.0;
// The row from GetMasterRow is not yet in its table. Adding it lets the table itself be passed as
// the "Premium" parameter.
deposit.Table.Rows.Add(deposit);
DBParameters depositParameters=new DBParameters();
depositParameters.Add("Premium", deposit.Table);
bool depositValid=depositBridge.IsValid(depositParameters);
Console.WriteLine("Deposit valid: "+depositValid);
if(depositValid)
	Console.WriteLine("Deposit saved: "+depositBridge.SaveMaster(deposit)+", new DepositId "+deposit["DepositId"]);

foreach(DataRow listed in policyBridge.GetMasterKeyData("PolicyNo").Rows)
	Console.WriteLine("Policy "+listed["PolicyId"]+": "+listed["PolicyNo"]+", "+listed["ClientName"]+", commencing "+listed["CommencementDate"]);
