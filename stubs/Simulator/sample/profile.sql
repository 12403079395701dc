-- Sample profile data: the domains the profile panes look up, two areas, a demand profile for the
-- site's steam and an availability profile for the boiler's steam, over three periods.
INSERT INTO [dbo].[tblDomain] ([ID], [DomainDefId], [Name], [Description]) VALUES ('1', 12, 'Availability', 'Availability profile');
INSERT INTO [dbo].[tblDomain] ([ID], [DomainDefId], [Name], [Description]) VALUES ('2', 12, 'Demand', 'Demand profile');
INSERT INTO [dbo].[tblDomain] ([ID], [DomainDefId], [Name], [Description]) VALUES ('10', 10, 'Flow', 'Flow');
INSERT INTO [dbo].[tblDomain] ([ID], [DomainDefId], [Name], [Description]) VALUES ('11', 10, 'Pdata', 'Profile data');
INSERT INTO [dbo].[tblDomain] ([ID], [DomainDefId], [Name], [Description]) VALUES ('20', 2, 'Real', 'Real value');
INSERT INTO [dbo].[tblAreas] ([ID], [AreaName], [AreaDescription]) VALUES ('1', 'Utilities', 'Steam raising');
INSERT INTO [dbo].[tblAreas] ([ID], [AreaName], [AreaDescription]) VALUES ('2', 'Process', 'Site users');
INSERT INTO [dbo].[tblEquipmentProperties] ([ID], [EquipmentID], [PortName], [ProfileType], [OptTypeId], [DefaultValueMin], [DefaultValueMax], [Legend], [ValueTypeId], [UnitsId], [AreaName]) VALUES ('Site.SteamDemand', 'Site', 'SteamDemand', 2, 11, 0, 100, 'Site Steam Demand', 20, 'tonnes/hr', 2);
INSERT INTO [dbo].[tblEquipmentProperties] ([ID], [EquipmentID], [PortName], [ProfileType], [OptTypeId], [DefaultValueMin], [DefaultValueMax], [Legend], [ValueTypeId], [UnitsId], [AreaName]) VALUES ('Boiler1.Steam', 'Boiler1', 'Steam', 1, 10, 0, 200, 'Boiler1 Steam', 20, 'tonnes/hr', 1);
INSERT INTO [dbo].[tblDemandVarMaps] ([ID], [DemandProfileId], [EquipmentPropId], [SortOrder]) VALUES ('Site.SteamDemand.D1', 'D1', 'Site.SteamDemand', 1);
INSERT INTO [dbo].[tblAvailVarMaps] ([ID], [AvailabilityProfileId], [EquipmentPropId], [SortOrder]) VALUES ('Boiler1.Steam.A1', 'A1', 'Boiler1.Steam', 1);
INSERT INTO [dbo].[tblDemandProfileValues] ([DemandProfileVarId], [OrderNumber], [DemandMin], [DemandMax]) VALUES ('Site.SteamDemand.D1', 1, 30, 30);
INSERT INTO [dbo].[tblDemandProfileValues] ([DemandProfileVarId], [OrderNumber], [DemandMin], [DemandMax]) VALUES ('Site.SteamDemand.D1', 2, 45, 45);
INSERT INTO [dbo].[tblDemandProfileValues] ([DemandProfileVarId], [OrderNumber], [DemandMin], [DemandMax]) VALUES ('Site.SteamDemand.D1', 3, 60, 60);
INSERT INTO [dbo].[tblAvailabilityProfileValues] ([AvailabilityVarId], [OrderNumber], [AvailabilityMin], [AvailabilityMax]) VALUES ('Boiler1.Steam.A1', 1, 0, 1);
INSERT INTO [dbo].[tblAvailabilityProfileValues] ([AvailabilityVarId], [OrderNumber], [AvailabilityMin], [AvailabilityMax]) VALUES ('Boiler1.Steam.A1', 2, 1, 1);
INSERT INTO [dbo].[tblAvailabilityProfileValues] ([AvailabilityVarId], [OrderNumber], [AvailabilityMin], [AvailabilityMax]) VALUES ('Boiler1.Steam.A1', 3, 0, 0);
INSERT INTO [dbo].[tblPeriods] ([ID], [Description], [TsBegin], [TsEnd], [DomainId], [PeriodSet], [OrderNumber]) VALUES ('P1', 'Night', '2026-01-01 00:00:00', '2026-01-01 08:00:00', '1', '1', 1);
INSERT INTO [dbo].[tblPeriods] ([ID], [Description], [TsBegin], [TsEnd], [DomainId], [PeriodSet], [OrderNumber]) VALUES ('P2', 'Day', '2026-01-01 08:00:00', '2026-01-01 20:00:00', '1', '1', 2);
INSERT INTO [dbo].[tblPeriods] ([ID], [Description], [TsBegin], [TsEnd], [DomainId], [PeriodSet], [OrderNumber]) VALUES ('P3', 'Evening', '2026-01-01 20:00:00', '2026-01-02 00:00:00', '1', '1', 3);
