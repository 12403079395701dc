-- Sample demand data: the lengths, in hours, of the three periods.
INSERT INTO [dbo].[Period] ([PeriodID], [PeriodNo], [PeriodLength], [PeriodSetID]) VALUES ('P1', 1, 8, '1');
INSERT INTO [dbo].[Period] ([PeriodID], [PeriodNo], [PeriodLength], [PeriodSetID]) VALUES ('P2', 2, 12, '1');
INSERT INTO [dbo].[Period] ([PeriodID], [PeriodNo], [PeriodLength], [PeriodSetID]) VALUES ('P3', 3, 4, '1');
