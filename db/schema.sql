CREATE TABLE SqlProcedure (
    ProcedureName NVARCHAR(128) PRIMARY KEY,
    ProcedureText NVARCHAR(4000)
);

CREATE TABLE Seq (
    SeqID INTEGER PRIMARY KEY AUTOINCREMENT,
    ObjectID NVARCHAR(50),
    ObjectParm1 NVARCHAR(50),
    ObjectParm2 NVARCHAR(50),
    ObjectParm3 NVARCHAR(50),
    CurrentValue INT
);

CREATE TABLE Stack (
    StackID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SysParm (
    SysParmID NVARCHAR(50) PRIMARY KEY,
    SysParmValue NVARCHAR(200)
);

CREATE TABLE CodeTable (
    ID NVARCHAR(20) PRIMARY KEY,
    TableName NVARCHAR(50),
    DefCN NVARCHAR(100),
    DefEN NVARCHAR(100)
);

INSERT INTO SqlProcedure VALUES ('GetStackByCondition', 'SELECT * FROM Stack @Condition');
INSERT INTO SqlProcedure VALUES ('GetSysParmByCondition', 'SELECT * FROM SysParm @Condition');

-- Sales CRM (clues, customers, opportunities, quotes, rates, freight applications, service requests): data layer and rules files joined

CREATE TABLE SAddOnFee (
    SAddOnFeeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SClue (
    SClueID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SContract (
    SContractID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SCustomer (
    SCustomerID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SCustomerActivity (
    SCustomerActivityID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SCustomerContact (
    SCustomerContactID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    SCustomerID NVARCHAR(20)
);

CREATE TABLE SDestinationFee (
    SDestinationFeeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    Destination NVARCHAR(50)
);

CREATE TABLE SDestinationFeeDetail (
    SDestinationFeeDetailID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    SDestinationFeeID NVARCHAR(20),
    Destination NVARCHAR(50)
);

CREATE TABLE SFreightApply (
    SFreightApplyID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SFreightApplyContent (
    SFreightApplyContentID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    SFreightApplyID NVARCHAR(20)
);

CREATE TABLE SFreightApplyDetail (
    SFreightApplyDetailID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    SFreightApplyID NVARCHAR(20)
);

CREATE TABLE SFreightIssue (
    SFreightIssueID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SMission (
    SMissionID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SOpportunity (
    SOpportunityID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SPlans (
    SPlansID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SQuote (
    SQuoteID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SQuoteAddOnFee (
    SQuoteAddOnFeeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SRO (
    SROID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SROLog (
    SROLogID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    SROID NVARCHAR(20)
);

CREATE TABLE SRateLCL (
    SRateLCLID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SRateSea (
    SRateSeaID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SRateSeaAddOnFee (
    SRateSeaAddOnFeeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200),
    SRateSeaDetailID NVARCHAR(20)
);

CREATE TABLE SRateSeaDetail (
    SRateSeaDetailID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE SResource (
    SResourceID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE VIEW VSClue AS SELECT SClueID, Memo FROM SClue;

CREATE VIEW VSCustomer AS SELECT SCustomerID, Memo FROM SCustomer;

CREATE VIEW VSOpportunity AS SELECT SOpportunityID, Memo FROM SOpportunity;

CREATE VIEW VSRO AS SELECT SROID, Memo FROM SRO;
