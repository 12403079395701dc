-- Sample tariff data: three periods and a gas contract with two tiers.
INSERT INTO [dbo].[PeriodSet] ([ID], [Description]) VALUES ('1', 'Day');
INSERT INTO [dbo].[Periods] ([ID], [Description], [TsBegin], [TsEnd], [PeriodSet], [OrderNumber]) VALUES ('P1', 'Night', '2026-01-01 00:00:00', '2026-01-01 08:00:00', '1', 1);
INSERT INTO [dbo].[Periods] ([ID], [Description], [TsBegin], [TsEnd], [PeriodSet], [OrderNumber]) VALUES ('P2', 'Day', '2026-01-01 08:00:00', '2026-01-01 20:00:00', '1', 2);
INSERT INTO [dbo].[Periods] ([ID], [Description], [TsBegin], [TsEnd], [PeriodSet], [OrderNumber]) VALUES ('P3', 'Evening', '2026-01-01 20:00:00', '2026-01-02 00:00:00', '1', 3);
INSERT INTO [dbo].[tblContracts] ([UtilityRef], [BlockName], [PortName], [NumTiers], [BuyOrSell], [UseForecast], [Forecast], [UsedToDate], [ContractType], [DoPeak], [Disabled], [DisplayUnit], [Description], [PeakPrice], [OldPeak]) VALUES ('Gas', 'GasSupply', 'Fuel', 2, 1, 0, 0, 0, 'Fuel', 0, 0, 'GJ', 'Natural gas', 0, 0);
INSERT INTO [dbo].[Tiers] ([TierID], [UtilityRef], [VariableCost], [FixedCost], [MinRate], [MaxRate], [MinUsage], [MaxUsage], [Priority], [PeriodSetID], [ContractType]) VALUES ('Gas.T1', 'Gas', 5, 0, 0, 40, 0, 100000, 1, '1', 'Fuel');
INSERT INTO [dbo].[Tiers] ([TierID], [UtilityRef], [VariableCost], [FixedCost], [MinRate], [MaxRate], [MinUsage], [MaxUsage], [Priority], [PeriodSetID], [ContractType]) VALUES ('Gas.T2', 'Gas', 8, 0, 0, 1000, 0, 100000, 2, '1', 'Fuel');
INSERT INTO [dbo].[VersionInfo] ([Version], [Description], [Deployment], [DBType]) VALUES ('38.0', 'Sample', 'Local', 'Tariff');
INSERT INTO [dbo].[ProfileValues] ([ID], [TierID], [PeriodID], [VariableCost], [FixedCost]) VALUES ('Gas.T1.1', 'Gas.T1', '1', 5, 0);
INSERT INTO [dbo].[ProfileValues] ([ID], [TierID], [PeriodID], [VariableCost], [FixedCost]) VALUES ('Gas.T1.2', 'Gas.T1', '2', 5, 0);
INSERT INTO [dbo].[ProfileValues] ([ID], [TierID], [PeriodID], [VariableCost], [FixedCost]) VALUES ('Gas.T1.3', 'Gas.T1', '3', 5, 0);
INSERT INTO [dbo].[ProfileValues] ([ID], [TierID], [PeriodID], [VariableCost], [FixedCost]) VALUES ('Gas.T2.1', 'Gas.T2', '1', 8, 0);
INSERT INTO [dbo].[ProfileValues] ([ID], [TierID], [PeriodID], [VariableCost], [FixedCost]) VALUES ('Gas.T2.2', 'Gas.T2', '2', 8, 0);
INSERT INTO [dbo].[ProfileValues] ([ID], [TierID], [PeriodID], [VariableCost], [FixedCost]) VALUES ('Gas.T2.3', 'Gas.T2', '3', 8, 0);
