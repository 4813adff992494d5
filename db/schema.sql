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
