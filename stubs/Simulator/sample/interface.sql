-- Sample interface data: the optimiser's flags and settings.
INSERT INTO [dbo].[OptFlags] ([FlagNumber], [FlagID], [Flag Description]) VALUES ('1', 'Cost', 'Objective');
INSERT INTO [dbo].[OptFlags] ([FlagNumber], [FlagID], [Flag Description]) VALUES ('10', 'Simult', 'Multi-period mode');
INSERT INTO [dbo].[SpecialSettings] ([Param], [Value]) VALUES ('PeriodToRun', 0);
