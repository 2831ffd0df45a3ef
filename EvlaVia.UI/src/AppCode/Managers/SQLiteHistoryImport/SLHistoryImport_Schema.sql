-- The runs of the one-time import of old SQLite history into EvlaViaCentralDB, and the journal of the rows each run changed.
-- Run at every sign-in: creates what is missing, leaves what exists.
IF OBJECT_ID(N'dbo.SLHistoryImport', N'U') IS NULL
BEGIN
    CREATE TABLE dbo.SLHistoryImport (
        Id                BIGINT IDENTITY(1,1) NOT NULL CONSTRAINT PK_SLHistoryImport PRIMARY KEY,
        AID               NVARCHAR(100)  NOT NULL,
        PCId              INT            NOT NULL,
        PCName            NVARCHAR(255)  NULL,
        MachineName       NVARCHAR(255)  NULL,
        UserId            INT            NULL,
        TriggeredBy       NVARCHAR(50)   NOT NULL,
        SourceFile        NVARCHAR(1000) NULL,
        SourceHash        NVARCHAR(128)  NULL,
        StartedAt         DATETIME       NOT NULL,
        CompletedAt       DATETIME       NULL,
        Status            NVARCHAR(50)   NOT NULL,
        Error             NVARCHAR(MAX)  NULL,
        ShipRequestCount  INT            NOT NULL CONSTRAINT DF_SLHistoryImport_ShipRequestCount DEFAULT 0,
        SLCFixedCount     INT            NOT NULL CONSTRAINT DF_SLHistoryImport_SLCFixedCount DEFAULT 0,
        ConflictCount     INT            NOT NULL CONSTRAINT DF_SLHistoryImport_ConflictCount DEFAULT 0,
        NotCompletedCount INT            NOT NULL CONSTRAINT DF_SLHistoryImport_NotCompletedCount DEFAULT 0,
        Counts            NVARCHAR(MAX)  NULL
    );
    CREATE INDEX IX_SLHistoryImport_PCId ON dbo.SLHistoryImport (PCId, Status);
END;

IF OBJECT_ID(N'dbo.SLHistoryImportJournal', N'U') IS NULL
BEGIN
    CREATE TABLE dbo.SLHistoryImportJournal (
        Id                  BIGINT IDENTITY(1,1) NOT NULL CONSTRAINT PK_SLHistoryImportJournal PRIMARY KEY,
        Import_Id           BIGINT         NOT NULL CONSTRAINT FK_SLHistoryImportJournal_SLHistoryImport REFERENCES dbo.SLHistoryImport (Id),
        TableName           NVARCHAR(128)  NOT NULL,
        KeyColumn           NVARCHAR(128)  NOT NULL,
        RowId               BIGINT         NOT NULL,
        Action              NVARCHAR(20)   NOT NULL,
        ColumnName          NVARCHAR(128)  NULL,
        OldValue            NVARCHAR(MAX)  NULL,
        NewValue            NVARCHAR(MAX)  NULL,
        SourceShipRequestId BIGINT         NULL,
        IsUndone            BIT            NOT NULL CONSTRAINT DF_SLHistoryImportJournal_IsUndone DEFAULT 0
    );
    CREATE INDEX IX_SLHistoryImportJournal_Import ON dbo.SLHistoryImportJournal (Import_Id, TableName, Action);
END;
