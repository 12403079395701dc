-- Schema of the interface database, written from the LINQ to SQL mappings in this folder.

CREATE TABLE [dbo].[Balances] (
    [BlockID] NVARCHAR(255) NULL,
    [BalNumber] INT NULL,
    [BalVarID] NVARCHAR(255) NULL,
    [Coeff] FLOAT NULL
);

CREATE TABLE [dbo].[BinVars] (
    [BlockID] NVARCHAR(255) NULL,
    [BinVarID] NVARCHAR(255) NULL,
    [value] INT NULL
);

CREATE TABLE [dbo].[Coeffs] (
    [BlockID] NVARCHAR(255) NULL,
    [EqnNumber] INT NULL,
    [Seg] INT NULL,
    [KeyPort] NVARCHAR(255) NULL,
    [CoeffB] FLOAT NULL,
    [CoeffC] FLOAT NULL
);

CREATE TABLE [dbo].[Connectivity] (
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [StreamID] NVARCHAR(255) NULL,
    [Value] INT NULL,
    [MinFlow] FLOAT NULL,
    [MaxFlow] FLOAT NULL
);

CREATE TABLE [dbo].[ConstCoeffs] (
    [BlockID] NVARCHAR(255) NULL,
    [EqnNumber] INT NULL,
    [Seg] INT NULL,
    [KeyPort] NVARCHAR(255) NULL,
    [ConstID] NVARCHAR(255) NULL,
    [CoeffC] FLOAT NULL
);

CREATE TABLE [dbo].[Contracts] (
    [CtrctID] NVARCHAR(255) NULL,
    [UtilityRef] NVARCHAR(255) NULL,
    [IsNew] INT NULL,
    [IsBC] INT NULL,
    [MPPrice] INT NULL,
    [VariableCost] FLOAT NULL,
    [FixedCost] FLOAT NULL,
    [Type] NVARCHAR(255) NULL,
    [Min] FLOAT NULL,
    [Max] FLOAT NULL,
    [AnnMin] FLOAT NULL,
    [AnnMax] FLOAT NULL,
    [Priority] INT NULL
);

CREATE TABLE [dbo].[CustomFlags] (
    [FlagNumber] NVARCHAR(255) NOT NULL,
    [FlagID] NVARCHAR(255) NULL,
    [Flag Description] NVARCHAR(255) NULL,
    PRIMARY KEY ([FlagNumber])
);

CREATE TABLE [dbo].[CustomSettings] (
    [Param] NVARCHAR(255) NULL,
    [Value] FLOAT NULL
);

CREATE TABLE [dbo].[Elec] (
    [PowerNum] INT NULL,
    [UtilityRef] NVARCHAR(255) NOT NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [NumContrcts] INT NULL,
    [BuyOrSell] INT NULL,
    [CommTrff] FLOAT NULL,
    [EnergyFactor] FLOAT NULL,
    [ByTotal] INT NULL,
    [Forecast] FLOAT NULL,
    [UsedtoDate] FLOAT NULL,
    [MaxUsage] FLOAT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [DoPeak] INT NULL,
    [PeakPrice] FLOAT NULL,
    [OldPeak] FLOAT NULL,
    PRIMARY KEY ([UtilityRef])
);

CREATE TABLE [dbo].[Equations] (
    [BlockID] NVARCHAR(255) NULL,
    [EqnNumber] INT NULL,
    [LHS] NVARCHAR(255) NULL,
    [EqnType] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[FlowFracs] (
    [TimePeriod] INT NULL,
    [StreamID] NVARCHAR(255) NULL,
    [Fraction] FLOAT NULL
);

CREATE TABLE [dbo].[Fuels] (
    [UtilityRef] NVARCHAR(255) NOT NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [NumContrcts] INT NULL,
    [BuyOrSell] INT NULL,
    [CommTrff] FLOAT NULL,
    [EnergyFactor] FLOAT NULL,
    [ByTotal] INT NULL,
    [Forecast] FLOAT NULL,
    [UsedtoDate] FLOAT NULL,
    [MaxUsage] FLOAT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [DoPeak] INT NULL,
    [PeakPrice] FLOAT NULL,
    [OldPeak] FLOAT NULL,
    PRIMARY KEY ([UtilityRef])
);

CREATE TABLE [dbo].[KeyCons] (
    [BlockID] NVARCHAR(255) NULL,
    [KeyCons] NVARCHAR(255) NULL,
    [Value] INT NULL
);

CREATE TABLE [dbo].[KeyVars] (
    [BlockID] NVARCHAR(255) NOT NULL,
    [KeyVar] NVARCHAR(255) NULL,
    [IniFlow] FLOAT NULL,
    PRIMARY KEY ([BlockID])
);

CREATE TABLE [dbo].[Limits] (
    [BlockID] NVARCHAR(255) NULL,
    [VarName] NVARCHAR(255) NULL,
    [Seg] INT NULL,
    [Min] FLOAT NULL,
    [Max] FLOAT NULL
);

CREATE TABLE [dbo].[MargCost] (
    [TimePeriod] INT NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [MPSname] NVARCHAR(255) NULL,
    [BlockName] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [UpperAct] FLOAT NULL,
    [LowerAct] FLOAT NULL,
    [UpperCost] FLOAT NULL,
    [LowerCost] FLOAT NULL,
    [CostDown] FLOAT NULL,
    [CostUp] FLOAT NULL,
    [Type] INT NULL,
    [ReducedCost] FLOAT NULL
);

CREATE TABLE [dbo].[ModelVars] (
    [BlockID] NVARCHAR(255) NULL,
    [ModelVar] NVARCHAR(255) NULL,
    [Value] INT NULL
);

CREATE TABLE [dbo].[MPSnames] (
    [TimePeriod] INT NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [SegmentID] NVARCHAR(255) NULL,
    [MPSname] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[OptFlags] (
    [FlagNumber] NVARCHAR(255) NOT NULL,
    [FlagID] NVARCHAR(255) NULL,
    [Flag Description] NVARCHAR(255) NULL,
    PRIMARY KEY ([FlagNumber])
);

CREATE TABLE [dbo].[OptInput] (
    [TimePeriod] INT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [Min] FLOAT NULL,
    [Max] FLOAT NULL,
    [DataType] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[OptInputMods] (
    [TimePeriod] INT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [Min] FLOAT NULL,
    [Max] FLOAT NULL,
    [DataType] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[OptResults] (
    [TimePeriod] INT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [Flow] FLOAT NULL,
    [ResultType] NVARCHAR(255) NULL
);

CREATE TABLE [dbo].[Ports] (
    [BlockID] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [PortHvar] NVARCHAR(255) NULL,
    [PortOvar] NVARCHAR(255) NULL,
    [PortCvar] NVARCHAR(255) NULL,
    [PortSvar] NVARCHAR(255) NULL,
    [PortNvar] NVARCHAR(255) NULL,
    [DoPortBal] INT NULL,
    [StreamType] INT NULL,
    [Fmax] FLOAT NULL,
    [Fmin] FLOAT NULL,
    [PortHfix] INT NULL,
    [PortHVal] FLOAT NULL,
    [PortOfix] INT NULL,
    [PortOVal] FLOAT NULL,
    [PortCO2fix] INT NULL,
    [PortCO2Val] FLOAT NULL,
    [PortSOXfix] INT NULL,
    [PortSOXVal] FLOAT NULL,
    [PortNOXfix] INT NULL,
    [PortNOXVal] FLOAT NULL
);

CREATE TABLE [dbo].[Range] (
    [position] INT NULL,
    [period] INT NULL,
    [UpperAct] FLOAT NULL,
    [LowerAct] FLOAT NULL,
    [UpperCost] FLOAT NULL,
    [LowerCost] FLOAT NULL,
    [CostDown] FLOAT NULL,
    [CostUp] FLOAT NULL
);

CREATE TABLE [dbo].[RangeInput] (
    [RangeVariable] NVARCHAR(255) NOT NULL,
    [RangeVarLegend] NVARCHAR(255) NULL,
    [ObjVariable] NVARCHAR(255) NULL,
    [OnOffVariable] NVARCHAR(255) NULL,
    [RangeVarMax] FLOAT NULL,
    PRIMARY KEY ([RangeVariable])
);

CREATE TABLE [dbo].[RangeSettings] (
    [RunType] NVARCHAR(255) NULL,
    [MaxRuns] INT NULL,
    [StepVal] FLOAT NULL,
    [MinDiff] FLOAT NULL,
    [MaxCost] FLOAT NULL
);

CREATE TABLE [dbo].[Sizes] (
    [BlockID] NVARCHAR(255) NOT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [BlockType] NVARCHAR(255) NULL,
    [NumSegs] INT NULL,
    [NumBals] INT NULL,
    [NumEqns] INT NULL,
    [DoOnOff] INT NULL,
    [DoSuSd] INT NULL,
    [DoStmRsv] INT NULL,
    [SUcost] FLOAT NULL,
    [SDcost] FLOAT NULL,
    [DoBlkCost] INT NULL,
    [DoLoadShed] INT NULL,
    [LSCost] FLOAT NULL,
    [SUT] FLOAT NULL,
    [SDT] FLOAT NULL,
    PRIMARY KEY ([BlockID])
);

CREATE TABLE [dbo].[SpecialSettings] (
    [Param] NVARCHAR(255) NULL,
    [Value] FLOAT NULL
);

CREATE TABLE [dbo].[Steam] (
    [UtilityRef] NVARCHAR(255) NOT NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [NumContrcts] INT NULL,
    [BuyOrSell] INT NULL,
    [CommTrff] FLOAT NULL,
    [EnergyFactor] FLOAT NULL,
    [ByTotal] INT NULL,
    [Forecast] FLOAT NULL,
    [UsedtoDate] FLOAT NULL,
    [MaxUsage] FLOAT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [DoPeak] INT NULL,
    [PeakPrice] FLOAT NULL,
    [OldPeak] FLOAT NULL,
    PRIMARY KEY ([UtilityRef])
);

CREATE TABLE [dbo].[tblContracts] (
    [UtilityRef] NVARCHAR(255) NOT NULL,
    [BlockName] NVARCHAR(255) NULL,
    [PortName] NVARCHAR(255) NULL,
    [BlockID] NVARCHAR(255) NULL,
    [PortID] NVARCHAR(255) NULL,
    [NumTiers] INT NULL,
    [BuyOrSell] INT NULL,
    [EnergyFactor] FLOAT NULL,
    [UseForecast] INT NULL,
    [Forecast] FLOAT NULL,
    [UsedToDate] FLOAT NULL,
    [MaxUsage] FLOAT NULL,
    [TableForecast] INT NULL,
    [ContractType] NVARCHAR(255) NULL,
    [PeakPrice] FLOAT NULL,
    [DoPeak] FLOAT NULL,
    [OldPeak] FLOAT NULL,
    [Disabled] INT NULL,
    [DisplayUnit] NVARCHAR(255) NULL,
    [SupplyID] NVARCHAR(255) NULL,
    [PeakDuration] FLOAT NULL,
    PRIMARY KEY ([UtilityRef])
);

CREATE TABLE [dbo].[tblForecast] (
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
    [DateM12] DATETIME NULL
);

CREATE TABLE [dbo].[tblPeriods] (
    [PeriodNo] INT NULL,
    [StartTime] DATETIME NULL,
    [EndTime] DATETIME NULL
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
    [MaxUsage] FLOAT NULL,
    [TakeOrPay] INT NULL,
    [Unit] NVARCHAR(255) NULL,
    [Priority] INT NULL,
    [IsNew] INT NULL,
    [ByTotal] INT NULL,
    [PeriodSetID] NVARCHAR(255) NULL,
    [TimeDependant] INT NULL,
    [ContractType] NVARCHAR(255) NULL,
    PRIMARY KEY ([TierID])
);

CREATE TABLE [dbo].[VersionInfo] (
    [Version] NVARCHAR(255) NULL,
    [Description] NVARCHAR(255) NULL,
    [Deployment] NVARCHAR(255) NULL,
    [DBType] NVARCHAR(255) NULL
);
