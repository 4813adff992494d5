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

-- Basic data, coagents and templates: their data layer, and their rules files joined

CREATE TABLE MoneyType (
    MoneyTypeID NVARCHAR(20) PRIMARY KEY
);

CREATE TABLE ExchangeRate (
    ExchangeRateID NVARCHAR(20) PRIMARY KEY,
    MoneyTypeID NVARCHAR(20),
    Rate DECIMAL(18,4),
    EffectDate DATETIME,
    Memo NVARCHAR(200)
);

CREATE TABLE Port (
    PortID NVARCHAR(20) PRIMARY KEY,
    PortName NVARCHAR(100),
    Memo NVARCHAR(200)
);

CREATE TABLE LineDef (
    LineDefID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE ContainerSize (
    ContainerSizeID NVARCHAR(20) PRIMARY KEY,
    ContainerSizeDefCN NVARCHAR(20),
    TUnit DECIMAL(18,4),
    Memo NVARCHAR(200)
);

CREATE TABLE HelperCode (
    HelperCodeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CodeTableMng (
    CodeTableMngID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CodeTableMngDetail (
    CodeTableMngDetailID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE FileConfig (
    FileConfigID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE FinanceSystemType (
    FinanceSystemTypeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CJobTypeFeeType (
    CJobTypeFeeTypeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE HKETruck (
    HKETruckID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE VoucherKIS (
    VoucherKISID NVARCHAR(20) PRIMARY KEY
);

CREATE TABLE JobLogType (
    JobLogTypeID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CoagentFactory (
    CoagentFactoryID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CoagentInterface (
    CoagentInterfaceID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CoagentInvoiceHeader (
    CoagentInvoiceHeaderID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CoagentSales (
    CoagentSalesID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE Template (
    TemplateID NVARCHAR(20) PRIMARY KEY,
    TemplateDesc NVARCHAR(100),
    VersionNumber INT
);

CREATE TABLE TemplateScript (
    TemplateScriptID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE TextTemplate (
    TextTemplateID NVARCHAR(20) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE Coagent (
    CoagentID NVARCHAR(20) PRIMARY KEY,
    CoagentNameEN NVARCHAR(100),
    CoagentNameCN NVARCHAR(100),
    CoagentShort NVARCHAR(100),
    FSID NVARCHAR(20)
);

CREATE TABLE BusiType (
    BusiTypeID NVARCHAR(20) PRIMARY KEY
);

CREATE TABLE TemplateType (
    TemplateTypeID NVARCHAR(20) PRIMARY KEY
);

INSERT INTO SqlProcedure VALUES ('GetContainerSizeByCondition', 'SELECT * FROM ContainerSize @Condition');
INSERT INTO SqlProcedure VALUES ('GetExchangeRateByCondition', 'SELECT * FROM ExchangeRate @Condition');
INSERT INTO SqlProcedure VALUES ('GetLineDefByCondition', 'SELECT * FROM LineDef @Condition');
INSERT INTO SqlProcedure VALUES ('GetMoneyTypeByCondition', 'SELECT * FROM MoneyType @Condition');
INSERT INTO SqlProcedure VALUES ('GetPortByCondition', 'SELECT * FROM Port @Condition');
INSERT INTO SqlProcedure VALUES ('GetCoagentByCondition', 'SELECT * FROM Coagent @Condition');
INSERT INTO SqlProcedure VALUES ('GetBusiTypeByCondition', 'SELECT * FROM BusiType @Condition');
INSERT INTO SqlProcedure VALUES ('GetTemplateTypeByCondition', 'SELECT * FROM TemplateType @Condition');
INSERT INTO SqlProcedure VALUES ('GetTemplateByCondition', 'SELECT * FROM Template @Condition');
INSERT INTO SqlProcedure VALUES ('GetTextTemplateByCondition', 'SELECT * FROM TextTemplate @Condition');
INSERT INTO SqlProcedure VALUES ('GetTemplateScriptByCondition', 'SELECT * FROM TemplateScript @Condition');
INSERT INTO SqlProcedure VALUES ('GetFileConfigByCondition', 'SELECT * FROM FileConfig @Condition');
INSERT INTO SqlProcedure VALUES ('GetJobLogTypeByCondition', 'SELECT * FROM JobLogType @Condition');
INSERT INTO SqlProcedure VALUES ('GetCJobTypeFeeTypeByCondition', 'SELECT * FROM CJobTypeFeeType @Condition');
INSERT INTO SqlProcedure VALUES ('GetHKETruckByCondition', 'SELECT * FROM HKETruck @Condition');
INSERT INTO SqlProcedure VALUES ('GetHelperCodeByCondition', 'SELECT * FROM HelperCode @Condition');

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

-- Administration, office and client cache: their data layer, and their rules files joined

CREATE TABLE Role (
    RoleID NVARCHAR(50) PRIMARY KEY,
    RoleNameCN NVARCHAR(100),
    RoleNameEN NVARCHAR(100),
    RoleNameBIG NVARCHAR(100),
    RoleDesc NVARCHAR(100),
    Memo NVARCHAR(500)
);

CREATE TABLE RoleDef (
    RoleDefID NVARCHAR(50) PRIMARY KEY,
    RoleID NVARCHAR(50),
    SecuObjID NVARCHAR(50)
);

CREATE TABLE SecuObj (
    SecuObjID NVARCHAR(50) PRIMARY KEY
);

CREATE TABLE Operator (
    OperatorID NVARCHAR(50) PRIMARY KEY,
    PasswdHash NVARCHAR(100),
    PasswdSalt NVARCHAR(100),
    BranchID NVARCHAR(50),
    ExpTime DATETIME,
    Memo NVARCHAR(500)
);

CREATE TABLE OperatorRole (
    OperatorRoleID NVARCHAR(50) PRIMARY KEY,
    OperatorID NVARCHAR(50),
    RoleID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE OperatorDefaultWindow (
    OperatorDefaultWindowID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE Notice (
    NoticeID NVARCHAR(50) PRIMARY KEY,
    OperatorID NVARCHAR(50),
    BranchID NVARCHAR(50),
    NoticeTypeID NVARCHAR(50),
    NoticeStatusID NVARCHAR(50),
    Title NVARCHAR(100),
    Content NVARCHAR(4000),
    Attribute1 NVARCHAR(100),
    Attribute2 NVARCHAR(100),
    Attribute3 NVARCHAR(100),
    Attribute4 NVARCHAR(100),
    IsNeedGrand BIT,
    Creator NVARCHAR(100),
    CreateTime DATETIME,
    Memo NVARCHAR(500)
);

CREATE TABLE OAStatDaily (
    OAStatDailyID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE OAStatDailyTarget (
    OAStatDailyTargetID NVARCHAR(50) PRIMARY KEY,
    OAStatDailyID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE ObjectVersion (
    ObjectVersionID NVARCHAR(50) PRIMARY KEY,
    ObjectName NVARCHAR(100),
    ObjectVersion INT,
    Memo NVARCHAR(500)
);

CREATE TABLE OfficialFile (
    OfficialFileID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE Session (
    SessionID NVARCHAR(50) PRIMARY KEY,
    LastAccessTime DATETIME,
    LogoutTime DATETIME
);

CREATE TABLE KBItem (
    KBItemID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE KBItemContent (
    KBItemContentID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE KBControl (
    KBControlID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE Introduce (
    IntroduceID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE AccountFund (
    AccountFundID NVARCHAR(50) PRIMARY KEY,
    AccountID NVARCHAR(50),
    FundID NVARCHAR(50),
    FundAmount DECIMAL(18,4),
    FundMoneyTypeID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE AuthorizedMachine (
    AuthorizedMachineID NVARCHAR(50) PRIMARY KEY,
    CPUProcessorId NVARCHAR(50),
    IsAuthorized BIT,
    FirstLoginTime DATETIME,
    HostName NVARCHAR(100),
    LastAccessIP NVARCHAR(100),
    CompanyName NVARCHAR(100),
    ContactName NVARCHAR(100),
    Tel NVARCHAR(100),
    Msn NVARCHAR(100),
    Memo NVARCHAR(500)
);

CREATE TABLE Branch (
    BranchID NVARCHAR(50) PRIMARY KEY,
    CoagentID NVARCHAR(50),
    AccountBranchID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE BranchBank (
    BranchBankID NVARCHAR(50) PRIMARY KEY,
    BranchID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE BranchProperty (
    BranchPropertyID NVARCHAR(50) PRIMARY KEY,
    BranchID NVARCHAR(50)
);

CREATE TABLE BranchVoucherConfig (
    BranchVoucherConfigID NVARCHAR(50) PRIMARY KEY,
    BranchID NVARCHAR(50)
);

CREATE TABLE CFeeType (
    CFeeTypeID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE ReadFlag (
    ReadFlagID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE RemindItem (
    RemindItemID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE RemindItemTypeValue (
    RemindItemTypeValueID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE RequiredField (
    RequiredFieldID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE DataHistory (
    DataHistoryID NVARCHAR(50) PRIMARY KEY,
    Key1 NVARCHAR(100),
    Key2 NVARCHAR(100),
    Key3 NVARCHAR(100),
    ItemName NVARCHAR(100),
    OldValue NVARCHAR(500),
    NewValue NVARCHAR(500),
    UpdateTime NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE DataHistoryConfig (
    DataHistoryConfigID NVARCHAR(50) PRIMARY KEY,
    Key1 NVARCHAR(100),
    ItemName NVARCHAR(100),
    ItemDisplayName NVARCHAR(100),
    IsCode BIT,
    CodeTableName NVARCHAR(100),
    IDColumnName NVARCHAR(100),
    ValueColumnName NVARCHAR(100),
    Memo NVARCHAR(500)
);

CREATE TABLE ExceptionLog (
    ExceptionLogID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE EBooking (
    EBookingID NVARCHAR(50) PRIMARY KEY,
    CustomerName NVARCHAR(100),
    CustomerPIC NVARCHAR(100),
    AcceptMobile NVARCHAR(100),
    Memo NVARCHAR(500)
);

CREATE TABLE CustomerAdvice (
    CustomerAdviceID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE JobCheckList (
    JobCheckListID NVARCHAR(50) PRIMARY KEY
);

CREATE TABLE JobCheckListCondition (
    JobCheckListConditionID NVARCHAR(50) PRIMARY KEY
);

CREATE TABLE JobCheckListDef (
    JobCheckListDefID NVARCHAR(50) PRIMARY KEY
);

INSERT INTO SqlProcedure VALUES ('GetBranchByCondition', 'SELECT * FROM Branch @Condition');
INSERT INTO SqlProcedure VALUES ('GetBranchBankByCondition', 'SELECT * FROM BranchBank @Condition');
INSERT INTO SqlProcedure VALUES ('GetBranchPropertyByCondition', 'SELECT * FROM BranchProperty @Condition');
INSERT INTO SqlProcedure VALUES ('GetCFeeTypeByCondition', 'SELECT * FROM CFeeType @Condition');
INSERT INTO SqlProcedure VALUES ('GetOperatorByCondition', 'SELECT * FROM Operator @Condition');
INSERT INTO SqlProcedure VALUES ('GetRoleByCondition', 'SELECT * FROM Role @Condition');
INSERT INTO SqlProcedure VALUES ('GetRoleDefByCondition', 'SELECT * FROM RoleDef @Condition');
INSERT INTO SqlProcedure VALUES ('GetOperatorRoleByCondition', 'SELECT * FROM OperatorRole @Condition');
INSERT INTO SqlProcedure VALUES ('GetSecuObjByCondition', 'SELECT * FROM SecuObj @Condition');
INSERT INTO SqlProcedure VALUES ('GetRemindItemTypeValueByCondition', 'SELECT * FROM RemindItemTypeValue @Condition');
INSERT INTO SqlProcedure VALUES ('GetRequiredFieldByCondition', 'SELECT * FROM RequiredField @Condition');
INSERT INTO SqlProcedure VALUES ('GetJobCheckListByCondition', 'SELECT * FROM JobCheckList @Condition');
INSERT INTO SqlProcedure VALUES ('GetJobCheckListConditionByCondition', 'SELECT * FROM JobCheckListCondition @Condition');
INSERT INTO SqlProcedure VALUES ('GetJobCheckListDefByCondition', 'SELECT * FROM JobCheckListDef @Condition');

-- Sea-freight job parts and consolidation parts: data layer, and the rules files that need nothing else joined
CREATE TABLE Job (
    JobID NVARCHAR(50) PRIMARY KEY,
    AgentID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CargoID NVARCHAR(50),
    CarrierID NVARCHAR(50),
    ClearanceDate NVARCHAR(50),
    ClosingDate NVARCHAR(50),
    ComDescribe NVARCHAR(500),
    ConsigneeID NVARCHAR(50),
    ConsigneeInfo NVARCHAR(500),
    ConsolID NVARCHAR(50),
    ContainerInfo NVARCHAR(500),
    ContainerVolume NVARCHAR(500),
    CreateTime DATETIME,
    Creator NVARCHAR(50),
    CustomerID NVARCHAR(50),
    CustomModeID NVARCHAR(50),
    CustomsBrokerID NVARCHAR(50),
    ETA NVARCHAR(50),
    ETD NVARCHAR(50),
    FinalDestination NVARCHAR(500),
    FinishDate NVARCHAR(50),
    HouseBLNo NVARCHAR(50),
    HousePayModeID NVARCHAR(50),
    JobBLTypeID NVARCHAR(50),
    JobClassifyID NVARCHAR(50),
    JobModeID NVARCHAR(50),
    JobSourceID NVARCHAR(50),
    JobStatusID NVARCHAR(50),
    MasterBLNo NVARCHAR(50),
    MasterPayModeID NVARCHAR(50),
    Memo NVARCHAR(500),
    NotifyPartyInfo NVARCHAR(500),
    POD NVARCHAR(50),
    POL NVARCHAR(50),
    Principal NVARCHAR(50),
    ReferenceNo NVARCHAR(50),
    SalesID NVARCHAR(50),
    SettleFlagDate DATETIME,
    ShipperID NVARCHAR(50),
    ShipperInfo NVARCHAR(500),
    ShippingLine NVARCHAR(50),
    ShippingMark NVARCHAR(500),
    SO NVARCHAR(50),
    SourceID NVARCHAR(50),
    TimeStamp NVARCHAR(50),
    TransitItemID NVARCHAR(50),
    TransitModeID NVARCHAR(50),
    TransitTypeID NVARCHAR(50),
    TruckModeID NVARCHAR(50),
    UpdateID NVARCHAR(50),
    UpdateTime NVARCHAR(50),
    VesselName NVARCHAR(50)
);

CREATE TABLE JobGoods (
    JobGoodsID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    JobTruckID NVARCHAR(50),
    PackTypeID NVARCHAR(50),
    Piece DECIMAL(18,4),
    GrossWeight DECIMAL(18,4),
    Measurement DECIMAL(18,4),
    ContainerSizeID NVARCHAR(50),
    ContainerNumber NVARCHAR(50)
);

CREATE TABLE JobFile (
    JobFileID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    JobFileTypeID NVARCHAR(50),
    JobFileCatalogID NVARCHAR(50),
    FileNo NVARCHAR(50),
    TlxReleaseNo NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobLog (
    JobLogID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    IsPublic BIT,
    OperateTime DATETIME,
    Memo NVARCHAR(500)
);

CREATE TABLE JobTruck (
    JobTruckID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    JobTruckStatusID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobTruckPickInfo (
    JobTruckPickInfoID NVARCHAR(50) PRIMARY KEY,
    JobTruckID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobCustoms (
    JobCustomsID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobDocTrack (
    JobDocTrackID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    JobDocTitle NVARCHAR(500),
    JobDocNo NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobCoPrincipal (
    JobCoPrincipalID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobFeeConfirm (
    JobFeeConfirmID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE JobAgentAcct (
    JobAgentAcctID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(500)
);

CREATE TABLE JobAgentAcctBalance (
    JobAgentAcctBalanceID NVARCHAR(50) PRIMARY KEY,
    JobAgentAcctID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE JobBalance (
    JobBalanceID NVARCHAR(50) PRIMARY KEY,
    JobID NVARCHAR(50),
    BalanceDirectionID NVARCHAR(50),
    Amount DECIMAL(18,4),
    BalanceStatusID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    FeeTypeID NVARCHAR(50),
    MoneyTypeID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CreateID NVARCHAR(50),
    CreateTime DATETIME,
    TimeStamp NVARCHAR(50),
    UpdateID NVARCHAR(50),
    UpdateTime NVARCHAR(50),
    Memo NVARCHAR(500),
    UnitNumber NVARCHAR(50),
    UnitPrice NVARCHAR(50),
    AccountID NVARCHAR(50),
    ConsolBalanceID NVARCHAR(50)
);

CREATE TABLE IDConfig (
    IDConfigID NVARCHAR(50) PRIMARY KEY,
    IDName NVARCHAR(50),
    ConfigContent NVARCHAR(500),
    Memo NVARCHAR(500)
);

CREATE TABLE Consol (
    ConsolID NVARCHAR(50) PRIMARY KEY,
    AgentID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CargoID NVARCHAR(50),
    CarrierID NVARCHAR(50),
    ComDescribe NVARCHAR(500),
    ConsolStatusID NVARCHAR(50),
    ContainerNum NVARCHAR(50),
    CustomsBrokerID NVARCHAR(50),
    CustomsCompany NVARCHAR(500),
    FinalDestination NVARCHAR(500),
    HouseBLNo NVARCHAR(50),
    MasterBLNo NVARCHAR(50),
    Memo NVARCHAR(500),
    POD NVARCHAR(50),
    POL NVARCHAR(50),
    ReferenceNo NVARCHAR(50),
    ShippingLine NVARCHAR(50),
    ShippingMark NVARCHAR(500),
    SO NVARCHAR(50),
    VesselName NVARCHAR(50)
);

CREATE TABLE ConsolBalance (
    ConsolBalanceID NVARCHAR(50) PRIMARY KEY,
    ConsolID NVARCHAR(50),
    BalanceDirectionID NVARCHAR(50),
    Amount DECIMAL(18,4),
    BalanceStatusID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    FeeTypeID NVARCHAR(50),
    MoneyTypeID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CreateID NVARCHAR(50),
    CreateTime DATETIME,
    TimeStamp NVARCHAR(50),
    UpdateID NVARCHAR(50),
    UpdateTime NVARCHAR(50),
    Memo NVARCHAR(500),
    UnitNumber NVARCHAR(50),
    UnitPrice NVARCHAR(50),
    AccountID NVARCHAR(50)
);

CREATE TABLE ConsolFile (
    ConsolFileID NVARCHAR(50) PRIMARY KEY,
    ConsolID NVARCHAR(50),
    FileNo NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE ConsolGoods (
    ConsolGoodsID NVARCHAR(50) PRIMARY KEY,
    ConsolTruckID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE ConsolLog (
    ConsolLogID NVARCHAR(50) PRIMARY KEY,
    ConsolID NVARCHAR(50),
    OperateTime DATETIME,
    Memo NVARCHAR(500)
);

CREATE TABLE ConsolTruck (
    ConsolTruckID NVARCHAR(50) PRIMARY KEY,
    ConsolID NVARCHAR(50),
    Memo NVARCHAR(500)
);

CREATE TABLE ConsolTruckPickInfo (
    ConsolTruckPickInfoID NVARCHAR(50) PRIMARY KEY,
    ConsolTruckID NVARCHAR(50),
    Memo NVARCHAR(500)
);

INSERT INTO SqlProcedure VALUES ('GetFJobList', 'SELECT * FROM Job @Condition');
INSERT INTO SqlProcedure VALUES ('GetFJobMngJobTruck', 'SELECT * FROM JobTruck @Condition');
INSERT INTO SqlProcedure VALUES ('GetFJobMngAccount', 'SELECT * FROM VAccount @Condition');

-- Finance, customs, trucking, express and order-form parts: data layer, and the rules files that need nothing else joined

CREATE TABLE Account (
    AccountID NVARCHAR(50) PRIMARY KEY,
    AccountAmount DECIMAL(18,4),
    AccountBranchID NVARCHAR(50),
    AccountDesc NVARCHAR(200),
    AccountMoneyTypeID NVARCHAR(50),
    AccountStatusID NVARCHAR(50),
    Attn NVARCHAR(200),
    AuditingDate NVARCHAR(50),
    AuditingHandler NVARCHAR(200),
    BalanceDirectionID NVARCHAR(50),
    BranchID NVARCHAR(50),
    BusiTypeID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    ConsolID NVARCHAR(50),
    CreateTime DATETIME,
    Creator NVARCHAR(200),
    InvoiceAmount DECIMAL(18,4),
    InvoiceHeader NVARCHAR(200),
    InvoiceNo NVARCHAR(200),
    InvoiceTypeID NVARCHAR(50),
    IsAuditing BIT,
    IsDispart BIT,
    IsNotForSettle BIT,
    IsPayApply BIT,
    IsTaxInvoice BIT,
    JobID NVARCHAR(50),
    Memo NVARCHAR(200),
    OtherNo NVARCHAR(200),
    PayApplyDesc NVARCHAR(200),
    PayApplyHandleDate DATETIME,
    PayApplyHandler NVARCHAR(200),
    PayApplyResultDesc NVARCHAR(200),
    PayApplyResultID NVARCHAR(50),
    PayDate NVARCHAR(50),
    SourceAccountID NVARCHAR(50),
    Tel NVARCHAR(200),
    TemplateID NVARCHAR(50),
    TimeStamp NVARCHAR(200)
);

CREATE TABLE Fund (
    FundID NVARCHAR(50) PRIMARY KEY,
    BalanceDirectionID NVARCHAR(50),
    BankCommision DECIMAL(18,4),
    BranchID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    ConfirmDate DATETIME,
    ConfirmOp NVARCHAR(200),
    FactAmount DECIMAL(18,4),
    FundAmount DECIMAL(18,4),
    FundDate DATETIME,
    FundMoneyTypeID NVARCHAR(50),
    FundStatusID NVARCHAR(50),
    IsConfirmed BIT,
    Memo NVARCHAR(200),
    PrePayAmount DECIMAL(18,4)
);

CREATE TABLE TaxInvoice (
    TaxInvoiceID NVARCHAR(50) PRIMARY KEY,
    Amount DECIMAL(18,4),
    BranchID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    Creator NVARCHAR(200),
    InvoiceNoInfo NVARCHAR(200),
    IssuedDate NVARCHAR(50),
    JobIDInfo NVARCHAR(200),
    Memo NVARCHAR(200),
    MoneyTypeID NVARCHAR(50),
    Payer NVARCHAR(200),
    TaxInvoiceNo NVARCHAR(200),
    TaxInvoiceStatusID NVARCHAR(50),
    TaxInvoiceTypeID NVARCHAR(50),
    TemplateID NVARCHAR(50)
);

CREATE TABLE TaxInvoiceAccount (
    TaxInvoiceAccountID NVARCHAR(50) PRIMARY KEY,
    AccountID NVARCHAR(50),
    Memo NVARCHAR(200),
    TaxInvoiceID NVARCHAR(50)
);

CREATE TABLE TaxInvoiceJobBalance (
    TaxInvoiceJobBalanceID NVARCHAR(50) PRIMARY KEY,
    JobBalanceID NVARCHAR(50),
    Memo NVARCHAR(200),
    TaxInvoiceID NVARCHAR(50)
);

CREATE TABLE FTJob (
    FTJobID NVARCHAR(50) PRIMARY KEY,
    BranchID NVARCHAR(50),
    Memo NVARCHAR(200)
);

CREATE TABLE FTJobBalance (
    FTJobBalanceID NVARCHAR(50) PRIMARY KEY,
    AccountID NVARCHAR(50),
    BranchID NVARCHAR(50),
    FTJobID NVARCHAR(50),
    Memo NVARCHAR(200)
);

CREATE TABLE FTContainerNumber (
    FTContainerNumberID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CJob (
    CJobID NVARCHAR(50) PRIMARY KEY,
    BranchID NVARCHAR(50),
    CarrierID NVARCHAR(50),
    CavNumber NVARCHAR(200),
    CJobStatusID NVARCHAR(50),
    CustomBillNo NVARCHAR(200),
    CustomerID NVARCHAR(50),
    Memo NVARCHAR(200),
    Sequence NVARCHAR(200),
    ShippingLine NVARCHAR(200),
    SO NVARCHAR(200),
    VesselName NVARCHAR(200)
);

CREATE TABLE CJobBalance (
    CJobBalanceID NVARCHAR(50) PRIMARY KEY,
    AccountID NVARCHAR(50),
    Amount DECIMAL(18,4),
    BalanceDirectionID NVARCHAR(50),
    BalanceStatusID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CFeeTypeID NVARCHAR(50),
    CJobGoodsID NVARCHAR(50),
    CJobID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    CreateID NVARCHAR(50),
    CreateTime DATETIME,
    Memo NVARCHAR(200),
    MoneyTypeID NVARCHAR(50),
    Seq NVARCHAR(200),
    TimeStamp NVARCHAR(200),
    UpdateID NVARCHAR(50),
    UpdateTime NVARCHAR(50)
);

CREATE TABLE CJobFeeConfig (
    CJobFeeConfigID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CJobGoods (
    CJobGoodsID NVARCHAR(50) PRIMARY KEY,
    CJobID NVARCHAR(50),
    ContainerNum NVARCHAR(200),
    ContainerSizeID NVARCHAR(50),
    Memo NVARCHAR(200)
);

CREATE TABLE CJobJoinPage (
    CJobJoinPageID NVARCHAR(50) PRIMARY KEY,
    CJobID NVARCHAR(50),
    Memo NVARCHAR(200)
);

CREATE TABLE CJobLog (
    CJobLogID NVARCHAR(50) PRIMARY KEY,
    CJobID NVARCHAR(50),
    Memo NVARCHAR(200),
    OperateTime DATETIME
);

CREATE TABLE CJobTruck (
    CJobTruckID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(200)
);

CREATE TABLE CJobTruckPickInfo (
    CJobTruckPickInfoID NVARCHAR(50) PRIMARY KEY,
    CJobTruckID NVARCHAR(50),
    Memo NVARCHAR(200)
);

CREATE TABLE TJob (
    TJobID NVARCHAR(50) PRIMARY KEY,
    BLNo NVARCHAR(200),
    BranchID NVARCHAR(50),
    GoodsName NVARCHAR(200),
    TJobStatusID NVARCHAR(50),
    TTransitTypeID NVARCHAR(50),
    TTruckSourceID NVARCHAR(50)
);

CREATE TABLE TJobBalance (
    TJobBalanceID NVARCHAR(50) PRIMARY KEY,
    AccountID NVARCHAR(50),
    BalanceStatusID NVARCHAR(50),
    Memo NVARCHAR(200),
    TJobID NVARCHAR(50)
);

CREATE TABLE TTruck (
    TTruckID NVARCHAR(50) PRIMARY KEY,
    TTruckDec NVARCHAR(200),
    TTruckNumber NVARCHAR(200)
);

CREATE TABLE TTruckSource (
    TTruckSourceID NVARCHAR(50) PRIMARY KEY,
    Address NVARCHAR(200),
    BLNo NVARCHAR(200),
    BookingTime NVARCHAR(50),
    BranchID NVARCHAR(50),
    Container20Number INT,
    Container40Number INT,
    CreateTime DATETIME,
    Creator NVARCHAR(200),
    CustomerFAX NVARCHAR(200),
    CustomerID NVARCHAR(50),
    CustomerMobile NVARCHAR(200),
    CustomerPIC NVARCHAR(200),
    CustomerTEL NVARCHAR(200),
    DeliveryStackID NVARCHAR(50),
    GoodsName NVARCHAR(200),
    Memo NVARCHAR(200),
    PickupStackID NVARCHAR(50),
    TJobModeID NVARCHAR(50),
    TJobTypeID NVARCHAR(50),
    TRegionID NVARCHAR(50),
    TTruckSourceStatusID NVARCHAR(50)
);

CREATE TABLE HKEOrder (
    HKEOrderID NVARCHAR(50) PRIMARY KEY,
    BeginPlaceID NVARCHAR(50),
    BranchID NVARCHAR(50),
    ConsignDate NVARCHAR(50),
    ConsigneeAddress NVARCHAR(200),
    ConsigneeID NVARCHAR(50),
    ConsigneeMobile NVARCHAR(200),
    ConsigneePic NVARCHAR(200),
    ConsigneeTel NVARCHAR(200),
    CreateTime DATETIME,
    Creator NVARCHAR(200),
    DeliveryPlaceID NVARCHAR(50),
    HKDExchangeRate NVARCHAR(50),
    HKEOrderStatusID NVARCHAR(50),
    HKEPayModeID NVARCHAR(50),
    HKEPickGoodsModeID NVARCHAR(50),
    IsCash NVARCHAR(50),
    Memo NVARCHAR(200),
    SalesID NVARCHAR(50),
    ShipperAddress NVARCHAR(200),
    ShipperID NVARCHAR(50),
    ShipperMobile NVARCHAR(200),
    ShipperPic NVARCHAR(200),
    ShipperTel NVARCHAR(200),
    Updater NVARCHAR(200),
    UpdateTime NVARCHAR(50)
);

CREATE TABLE HKEDispatch (
    HKEDispatchID NVARCHAR(50) PRIMARY KEY,
    BranchID NVARCHAR(50),
    Memo NVARCHAR(200)
);

CREATE TABLE HKEBalance (
    HKEBalanceID NVARCHAR(50) PRIMARY KEY,
    AccountID NVARCHAR(50),
    Amount DECIMAL(18,4),
    BalanceDirectionID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CoagentID NVARCHAR(50),
    HKEOrderID NVARCHAR(50),
    Memo NVARCHAR(200),
    MoneyTypeID NVARCHAR(50)
);

CREATE TABLE HKEGoods (
    HKEGoodsID NVARCHAR(50) PRIMARY KEY,
    GoodsMarkNo NVARCHAR(200),
    GoodsName NVARCHAR(200),
    GoodsValue NVARCHAR(50),
    GrossWeight DECIMAL(18,4),
    HKEDispatchID NVARCHAR(50),
    HKEGoodsStatusID NVARCHAR(50),
    HKEOrderID NVARCHAR(50),
    Measurement DECIMAL(18,4),
    Memo NVARCHAR(200),
    OriginalPieces NVARCHAR(50),
    Pieces DECIMAL(18,4),
    SourceHKEGoodsID NVARCHAR(50),
    UnitPriceMeasurementHKD NVARCHAR(50),
    UnitPriceMeasurementRMB NVARCHAR(50),
    UnitPriceWeightHKD NVARCHAR(50),
    UnitPriceWeightRMB NVARCHAR(50)
);

CREATE TABLE OrderForm (
    OrderFormID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(200),
    OrderFormStatusID NVARCHAR(50)
);

CREATE TABLE OrderFormBalance (
    OrderFormBalanceID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(200),
    OrderFormID NVARCHAR(50)
);

CREATE TABLE OrderFormPickInfo (
    OrderFormPickInfoID NVARCHAR(50) PRIMARY KEY,
    Memo NVARCHAR(200),
    OrderFormID NVARCHAR(50)
);

CREATE VIEW VAccount AS
SELECT a.AccountID, a.AccountAmount, a.AccountMoneyTypeID, a.AccountStatusID, a.BalanceDirectionID, a.CoagentID,
    a.ConsolID, j.ContainerInfo, a.CreateTime, af.FundAmount, f.FundDate, af.FundID, af.FundMoneyTypeID, a.InvoiceNo,
    a.JobID, j.MasterBLNo, j.SO
FROM Account a
LEFT JOIN AccountFund af ON af.AccountID = a.AccountID
LEFT JOIN Fund f ON f.FundID = af.FundID
LEFT JOIN Job j ON j.JobID = a.JobID;

CREATE VIEW VOrderGoods AS
SELECT HKEGoods.*, Pieces AS DispatchPieces
FROM HKEGoods;

CREATE VIEW VJobBalance AS
SELECT *
FROM JobBalance;
