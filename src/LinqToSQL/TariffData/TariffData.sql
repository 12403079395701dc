-- Schema of the tariff database, written from the LINQ to SQL mappings in this folder.

CREATE TABLE [dbo].[Forecast] (
    [UtilityRef] NVARCHAR(255) NOT NULL,
    [Month1] FLOAT NULL,
    [Month2] FLOAT NULL,
    [Month3] FLOAT NULL,
    [Month4] FLOAT NULL,
    [Month5] FLOAT NULL,
    [Month6] FLOAT NULL,
    [Month7] FLOAT NULL,
    [Month8] FLOAT NULL,
    [Month9] FLOAT NULL,
    [Month10] FLOAT NULL,
    [Month11] FLOAT NULL,
    [Month12] FLOAT NULL,
    [Date] DATETIME NULL,
    [DateM1] DATETIME NULL,
    [DateM2] DATETIME NULL,
    [DateM3] DATETIME NULL,
    [DateM4] DATETIME NULL,
    [DateM5] DATETIME NULL,
    [DateM6] DATETIME NULL,
    [DateM7] DATETIME NULL,
    [DateM8] DATETIME NULL,
    [DateM9] DATETIME NULL,
    [DateM10] DATETIME NULL,
    [DateM11] DATETIME NULL,
    [DateM12] DATETIME NULL,
    PRIMARY KEY ([UtilityRef])
);

CREATE TABLE [dbo].[Periods] (
    [ID] NVARCHAR(255) NOT NULL,
    [Description] NVARCHAR(255) NULL,
    [TsBegin] DATETIME NULL,
    [TsEnd] DATETIME NULL,
    [PeriodSet] NVARCHAR(255) NULL,
    [OrderNumber] INT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[PeriodSet] (
    [ID] NVARCHAR(255) NOT NULL,
    [Description] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[ProfileValues] (
    [ID] NVARCHAR(255) NOT NULL,
    [TierID] NVARCHAR(255) NULL,
    [PeriodID] NVARCHAR(255) NULL,
    [VariableCost] FLOAT NULL,
    [FixedCost] FLOAT NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[Results] (
    [ContractID] NVARCHAR(255) NOT NULL,
    [ContractType] NVARCHAR(255) NULL,
    [Fixed_Cost] FLOAT NULL,
    [VariableCost] INT NULL,
    [MinUsage] FLOAT NULL,
    [MaxUsage] FLOAT NULL,
    [MinRate] FLOAT NULL,
    [MaxRate] FLOAT NULL,
    PRIMARY KEY ([ContractID])
);

CREATE TABLE [dbo].[SpecialSettings] (
    [Param] NVARCHAR(255) NULL,
    [Value] FLOAT NULL
);

CREATE TABLE [dbo].[tblContracts] (
    [UtilityRef] NVARCHAR(255) NOT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [NumTiers] INT NULL,
    [BuyOrSell] INT NULL,
    [EnergyFactor] NVARCHAR(255) NULL,
    [UseForecast] INT NULL,
    [Forecast] FLOAT NULL,
    [UsedToDate] FLOAT NULL,
    [MaxUsage] FLOAT NULL,
    [TableForecast] INT NULL,
    [ContractType] NVARCHAR(255) NULL,
    [DoPeak] INT NULL,
    [Disabled] INT NULL,
    [DisplayUnit] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [PeakPrice] FLOAT NULL,
    [OldPeak] FLOAT NULL,
    [SupplyID] NVARCHAR(255) NULL,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL,
    [PeakDuration] FLOAT NULL,
    PRIMARY KEY ([UtilityRef])
);

CREATE TABLE [dbo].[tblCostComponent] (
    [CostID] INT NULL,
    [CostName] NVARCHAR(255) NOT NULL,
    [CostValue] NVARCHAR(255) NULL,
    [CostDescription] NVARCHAR(255) NULL,
    PRIMARY KEY ([CostName])
);

CREATE TABLE [dbo].[tblCostEquation] (
    [EquationID] INT NULL,
    [EquationName] NVARCHAR(255) NOT NULL,
    [ContractID] NVARCHAR(255) NULL,
    [TierID] NVARCHAR(255) NULL,
    [CostType] NVARCHAR(255) NULL,
    [RHSValue] NVARCHAR(255) NULL,
    [Notes] NVARCHAR(255) NULL,
    [EquationString] NVARCHAR(MAX) NULL,
    PRIMARY KEY ([EquationName])
);

CREATE TABLE [dbo].[tblNomination] (
    [ID] NVARCHAR(255) NOT NULL,
    [SupplyID] NVARCHAR(255) NULL,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL,
    [NominationValue] FLOAT NULL,
    [Comment] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblNominationLogics] (
    [LogicID] NVARCHAR(255) NULL,
    [Nomination] NVARCHAR(255) NULL,
    [Over Use] NVARCHAR(255) NULL,
    [Under Use] NVARCHAR(255) NULL,
    [SupplyID] NVARCHAR(255) NULL,
    [Nomination Variable] NVARCHAR(255) NULL,
    [Notes] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[tblPeakReset] (
    [ContractID] NVARCHAR(255) NULL,
    [ResetDate] DATETIME NULL,
    [RecurrencePattern] INT NULL,
    [NumericDay] INT NULL,
    [YearlyDay] NVARCHAR(255) NULL,
    [YearlyOccurs] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[tblRegimes] (
    [ID] NVARCHAR(255) NOT NULL,
    [RegimeID] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [StartDateTime] DATETIME NULL,
    [EndDateTime] DATETIME NULL,
    [RecurrencePattern] INT NULL,
    [NumericDay] INT NULL,
    [YearlyDay] NVARCHAR(255) NULL,
    [YearlyOccurs] NVARCHAR(255) NULL,
    [RangeStart] DATETIME NULL,
    [RangeEnd] DATETIME NULL,
    [ParentRegime] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblSupplyIDs] (
    [ID] NVARCHAR(255) NOT NULL,
    [SupplyID] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblTierPriceRegime] (
    [ID] NVARCHAR(255) NOT NULL,
    [TierID] NVARCHAR(255) NULL,
    [RegimeID] NVARCHAR(255) NULL,
    [TierPriceID] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[tblTierPrices] (
    [ID] NVARCHAR(255) NOT NULL,
    [TierID] NVARCHAR(255) NULL,
    [Precedence] INT NULL,
    [Price] FLOAT NULL,
    [Legend] NVARCHAR(255) NULL,
    PRIMARY KEY ([ID])
);

CREATE TABLE [dbo].[Tiers] (
    [TierID] NVARCHAR(255) NOT NULL,
    [UtilityRef] NVARCHAR(255) NULL,
    [IsBC] INT NULL,
    [VariableCost] FLOAT NULL,
    [FixedCost] FLOAT NULL,
    [MinRate] FLOAT NULL,
    [MaxRate] FLOAT NULL,
    [MinUsage] FLOAT NULL,
    [TakeOrPay] INT NULL,
    [Priority] INT NULL,
    [IsNew] INT NULL,
    [ByTotal] INT NULL,
    [PeriodSetID] NVARCHAR(255) NULL,
    [TimeDependant] INT NULL,
    [ContractType] NVARCHAR(255) NULL,
    [MaxUsage] FLOAT NULL,
    [VariableCostFrom] INT NULL,
    [FixedCostFrom] INT NULL,
    [MinUsageFrom] INT NULL,
    [MaxUsageFrom] INT NULL,
    [MinRateFrom] INT NULL,
    [MaxRateFrom] INT NULL,
    PRIMARY KEY ([TierID])
);

CREATE TABLE [dbo].[VersionInfo] (
    [Version] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [Deployment] NVARCHAR(255) NULL,
    [DBType] NVARCHAR(255) NULL
);
