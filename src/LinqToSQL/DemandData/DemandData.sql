-- Schema of the demand database, written from the LINQ to SQL mappings in this folder.

CREATE TABLE [dbo].[CalcVars] (
    [DemandForecastingInputID] NVARCHAR(255) NULL,
    [YvalID] NVARCHAR(255) NULL,
    [CalcVarID] NVARCHAR(255) NOT NULL,
    [Legend] NVARCHAR(255) NULL,
    [EqnType] NVARCHAR(255) NULL,
    [TagID] NVARCHAR(255) NULL,
    [CoeffA] FLOAT NULL,
    [CoeffB] FLOAT NULL,
    [CoeffC] FLOAT NULL,
    [CoeffD] FLOAT NULL,
    [CoeffE] FLOAT NULL,
    [CoeffF] FLOAT NULL,
    [CoeffG] FLOAT NULL,
    [IsZeroNotZero] BIT NULL,
    [ModeValueID] NVARCHAR(255) NULL,
    [ModeID] NVARCHAR(255) NULL,
    PRIMARY KEY ([CalcVarID])
);

CREATE TABLE [dbo].[Config] (
    [VariableName] NVARCHAR(255) NULL,
    [UserValue] INT NULL
);

CREATE TABLE [dbo].[DemandCalcs] (
    [DemandVarID] NVARCHAR(255) NULL,
    [CalcVarID] NVARCHAR(255) NULL,
    [Operator] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[DemandCalcsEquations] (
    [DemandVarID] NVARCHAR(255) NOT NULL,
    [DemandVarEquationID] NVARCHAR(255) NULL,
    PRIMARY KEY ([DemandVarID])
);

CREATE TABLE [dbo].[DemandForecastingInput] (
    [ID] NVARCHAR(255) NOT NULL,
    [Legend] NVARCHAR(255) NULL,
    [TagID] NVARCHAR(255) NULL,
    [DefaultXVal] INT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[EquationTypes] (
    [EqnType] NVARCHAR(255) NOT NULL,
    [Description] NVARCHAR(255) NULL,
    [EqnNum] INT NULL,
    PRIMARY KEY ([EqnType])
);

CREATE TABLE [dbo].[GeneralInput] (
    [DemandProfileID] NVARCHAR(255) NOT NULL,
    [PeriodSetID] NVARCHAR(255) NULL,
    [DefaultCase] INT NULL,
    PRIMARY KEY ([DemandProfileID])
);

CREATE TABLE [dbo].[Operators] (
    [Operator] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[Paste Errors] (
    [DemandVarID] NVARCHAR(255) NULL,
    [DemandVarEquationID] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[Period] (
    [PeriodID] NVARCHAR(255) NOT NULL,
    [PeriodNo] INT NULL,
    [PeriodLength] FLOAT NULL,
    [PeriodSetID] NVARCHAR(255) NULL,
    PRIMARY KEY ([PeriodID])
);

CREATE TABLE [dbo].[PeriodModes] (
    [PeriodMode_ID] NVARCHAR(255) NOT NULL,
    [Period_ID] NVARCHAR(255) NULL,
    [mode_ID] NVARCHAR(255) NULL,
    [ModeValueID] NVARCHAR(255) NULL,
    PRIMARY KEY ([PeriodMode_ID])
);

CREATE TABLE [dbo].[PeriodSet] (
    [PeriodSetID] NVARCHAR(255) NOT NULL,
    [NoOfPeriods] INT NULL,
    [StartTime] DATETIME NULL,
    PRIMARY KEY ([PeriodSetID])
);

CREATE TABLE [dbo].[tblDemandVars] (
    [DemandVarID] NVARCHAR(255) NOT NULL,
    [EquationString] NVARCHAR(MAX) NULL,
    PRIMARY KEY ([DemandVarID])
);

CREATE TABLE [dbo].[tblEquationDefinition] (
    [recID] INT NULL,
    [EqnID] NVARCHAR(255) NOT NULL,
    [EqnDescription] NVARCHAR(255) NULL,
    [EqnString] NVARCHAR(MAX) NULL,
    PRIMARY KEY ([EqnID])
);

CREATE TABLE [dbo].[tblModes] (
    [mode_ID] NVARCHAR(255) NOT NULL,
    [Legend] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [DefaultValue] NVARCHAR(255) NULL,
    PRIMARY KEY ([mode_ID])
);

CREATE TABLE [dbo].[tblModeValues] (
    [ID] NVARCHAR(255) NOT NULL,
    [mode_ID] NVARCHAR(255) NULL,
    [ValueString] NVARCHAR(255) NULL,
    [OrdinalValue] INT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblUserVariables] (
    [recID] INT NULL,
    [VarID] NVARCHAR(255) NOT NULL,
    [VarDesc] NVARCHAR(255) NULL,
    [VarValue] NVARCHAR(255) NULL,
    PRIMARY KEY ([VarID])
);

CREATE TABLE [dbo].[VersionInfo] (
    [Version] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [Deployment] NVARCHAR(255) NULL,
    [DBType] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[XinVal] (
    [ID] NVARCHAR(255) NOT NULL,
    [DFID] NVARCHAR(255) NULL,
    [DemandProfileID] NVARCHAR(255) NULL,
    [PeriodID] NVARCHAR(255) NULL,
    [X] FLOAT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[YoutVal] (
    [yValID] NVARCHAR(255) NOT NULL,
    [CalcVarID] NVARCHAR(255) NULL,
    [PeriodId] NVARCHAR(255) NULL,
    [YoutValue] INT NULL,
    PRIMARY KEY ([yValID])
);
