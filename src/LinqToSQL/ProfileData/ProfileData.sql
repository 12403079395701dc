-- Schema of the profile database, written from the LINQ to SQL mappings in this folder.

CREATE TABLE [dbo].[tblEquipmentProperties] (
    [ID] NVARCHAR(255) NOT NULL,
    [EquipmentID] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [ProfileType] INT NULL,
    [OptTypeId] INT NULL,
    [DefaultValueMin] FLOAT NULL,
    [DefaultValueMax] FLOAT NULL,
    [Legend] NVARCHAR(255) NULL,
    [ValueTypeId] INT NULL,
    [GUILocation] INT NULL,
    [EnumerationTypeId] INT NULL,
    [UnitsId] NVARCHAR(255) NULL,
    [AreaName] INT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblDomain] (
    [ID] NVARCHAR(255) NOT NULL,
    [DomainDefId] INT NULL,
    [Period] SMALLINT NULL,
    [Name] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [Mnemonic] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblAreas] (
    [ID] NVARCHAR(255) NOT NULL,
    [AreaName] NVARCHAR(255) NULL,
    [AreaDescription] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblAvailVarMaps] (
    [ID] NVARCHAR(255) NOT NULL,
    [AvailabilityProfileId] NVARCHAR(255) NULL,
    [EquipmentPropId] NVARCHAR(255) NULL,
    [SortOrder] INT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblDemandVarMaps] (
    [ID] NVARCHAR(255) NOT NULL,
    [DemandProfileId] NVARCHAR(255) NULL,
    [EquipmentPropId] NVARCHAR(255) NULL,
    [SortOrder] INT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblAvailabilityProfileValues] (
    [AvailabilityVarId] NVARCHAR(255) NOT NULL,
    [OrderNumber] INT NOT NULL,
    [AvailabilityMin] FLOAT NULL,
    [AvailabilityMax] FLOAT NULL,
    PRIMARY KEY ([AvailabilityVarId], [OrderNumber])
);

CREATE TABLE [dbo].[tblDemandProfileValues] (
    [DemandProfileVarId] NVARCHAR(255) NOT NULL,
    [OrderNumber] INT NOT NULL,
    [DemandMin] FLOAT NULL,
    [DemandMax] FLOAT NULL,
    PRIMARY KEY ([DemandProfileVarId], [OrderNumber])
);

CREATE TABLE [dbo].[tblPeriods] (
    [ID] NVARCHAR(255) NOT NULL,
    [Description] NVARCHAR(255) NULL,
    [TsBegin] DATETIME NULL,
    [TsEnd] DATETIME NULL,
    [DomainId] NVARCHAR(255) NULL,
    [PeriodSet] NVARCHAR(255) NULL,
    [OrderNumber] INT NULL,
    PRIMARY KEY ([ID])
);
