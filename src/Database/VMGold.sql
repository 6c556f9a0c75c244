-- VMGold MI (insurer) schema: keys INTEGER PRIMARY KEY, dates TEXT (yyyy-MM-dd), amounts REAL.
CREATE TABLE IF NOT EXISTS CommissionReceipts (ReceiptId INTEGER PRIMARY KEY, ReceiptNo TEXT, ReceiptDate TEXT, InsurerName TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS CommissionReceiptDetails (DetailId INTEGER PRIMARY KEY, ReceiptId INTEGER, PolicyNo TEXT, Commission REAL);
CREATE TABLE IF NOT EXISTS CommissionRecovery (RecoveryId INTEGER PRIMARY KEY, RecoveryDate TEXT, InsurerName TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS CommissionRecoveryDetails (DetailId INTEGER PRIMARY KEY, RecoveryId INTEGER, PolicyNo TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS InsurerPolicy (PolicyId INTEGER PRIMARY KEY, PolicyNo TEXT, InsurerName TEXT, ClientName TEXT, CommencementDate TEXT, SumAssured REAL, Premium REAL);
CREATE TABLE IF NOT EXISTS PremiumSchedule (ScheduleId INTEGER PRIMARY KEY, PolicyId INTEGER, DueDate TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS PremiumDeposit (DepositId INTEGER PRIMARY KEY, PolicyNo TEXT, DepositDate TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS PremiumDepositDetails (DetailId INTEGER PRIMARY KEY, DepositId INTEGER, InstrumentNo TEXT, BankName TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipAdjustment (TranId INTEGER PRIMARY KEY, PolicyNo TEXT, TranDate TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipAdjustmentDetails (DetailId INTEGER PRIMARY KEY, TranId INTEGER, FundName TEXT, Units REAL, Nav REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipSwitching (TranId INTEGER PRIMARY KEY, PolicyNo TEXT, TranDate TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipSwitchingDetails (DetailId INTEGER PRIMARY KEY, TranId INTEGER, FundName TEXT, Units REAL, Nav REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipTopUp (TranId INTEGER PRIMARY KEY, PolicyNo TEXT, TranDate TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipTopUpDetails (DetailId INTEGER PRIMARY KEY, TranId INTEGER, FundName TEXT, Units REAL, Nav REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipWithdrawal (TranId INTEGER PRIMARY KEY, PolicyNo TEXT, TranDate TEXT, Amount REAL);
CREATE TABLE IF NOT EXISTS InsurerUlipWithdrawalDetails (DetailId INTEGER PRIMARY KEY, TranId INTEGER, FundName TEXT, Units REAL, Nav REAL);
