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

-- Sea-freight job parts and consolidation parts: data layer, and the rules files that need nothing else joined
CREATE TABLE Job (
    JobID NVARCHAR(50) PRIMARY KEY,
    AgentID NVARCHAR(50),
    BranchID NVARCHAR(50),
    CargoID NVARCHAR(50),
    CarrierID NVARCHAR(50),
    ClearanceDate DATETIME,
    ClosingDate DATETIME,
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
    ETA DATETIME,
    ETD DATETIME,
    FinalDestination NVARCHAR(500),
    FinishDate DATETIME,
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
    UpdateTime DATETIME,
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
    UpdateTime DATETIME,
    Memo NVARCHAR(500),
    UnitNumber DECIMAL(18,4),
    UnitPrice DECIMAL(18,4),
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
    UpdateTime DATETIME,
    Memo NVARCHAR(500),
    UnitNumber DECIMAL(18,4),
    UnitPrice DECIMAL(18,4),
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
