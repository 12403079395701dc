namespace PriraRix
{
    partial class AURibbon
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonDialogLauncher ribbonDialogLauncherImpl1 = this.Factory.CreateRibbonDialogLauncher();
            this.AspenUtilities = this.Factory.CreateRibbonTab();
            this.grpCase = this.Factory.CreateRibbonGroup();
            this.OpenCase = this.Factory.CreateRibbonButton();
            this.CloseCase = this.Factory.CreateRibbonButton();
            this.Visible = this.Factory.CreateRibbonToggleButton();
            this.RefreshAll = this.Factory.CreateRibbonButton();
            this.grpSimulation = this.Factory.CreateRibbonGroup();
            this.LoadSimLinks = this.Factory.CreateRibbonButton();
            this.SendSimLinks = this.Factory.CreateRibbonButton();
            this.RefreshSimLinks = this.Factory.CreateRibbonButton();
            this.RunSimulation = this.Factory.CreateRibbonButton();
            this.grpOptimization = this.Factory.CreateRibbonGroup();
            this.SetPeriods = this.Factory.CreateRibbonButton();
            this.LoadOptimizationEditors = this.Factory.CreateRibbonButton();
            this.GetOptimizationResults = this.Factory.CreateRibbonButton();
            this.OfflineOptimize = this.Factory.CreateRibbonButton();
            this.ShowReport = this.Factory.CreateRibbonButton();
            this.grpReconciliation = this.Factory.CreateRibbonGroup();
            this.LoadReconciliation = this.Factory.CreateRibbonButton();
            this.RefreshReconciliation = this.Factory.CreateRibbonButton();
            this.RunReconciliation = this.Factory.CreateRibbonButton();
            this.GrpOnlineModelSetup = this.Factory.CreateRibbonGroup();
            this.SetupOnlineProfiles = this.Factory.CreateRibbonButton();
            this.LoadTagDictionary = this.Factory.CreateRibbonButton();
            this.box1 = this.Factory.CreateRibbonBox();
            this.IsCleared = this.Factory.CreateRibbonCheckBox();
            this.ImportTags = this.Factory.CreateRibbonMenu();
            this.ImportTagDictionary = this.Factory.CreateRibbonButton();
            this.ImportAOLTags = this.Factory.CreateRibbonButton();
            this.LoadPlantData = this.Factory.CreateRibbonButton();
            this.SetupOnlineModel = this.Factory.CreateRibbonButton();
            this.TestOnlineModel = this.Factory.CreateRibbonButton();
            this.ShowOnlineReport = this.Factory.CreateRibbonButton();
            this.grpOnline = this.Factory.CreateRibbonGroup();
            this.Export = this.Factory.CreateRibbonButton();
            this.AspenOnLine = this.Factory.CreateRibbonButton();
            this.AspenUtilities.SuspendLayout();
            this.grpCase.SuspendLayout();
            this.grpSimulation.SuspendLayout();
            this.grpOptimization.SuspendLayout();
            this.grpReconciliation.SuspendLayout();
            this.GrpOnlineModelSetup.SuspendLayout();
            this.box1.SuspendLayout();
            this.grpOnline.SuspendLayout();
            this.SuspendLayout();
            // 
            // AspenUtilities
            // 
            this.AspenUtilities.Groups.Add(this.grpCase);
            this.AspenUtilities.Groups.Add(this.grpSimulation);
            this.AspenUtilities.Groups.Add(this.grpOptimization);
            this.AspenUtilities.Groups.Add(this.grpReconciliation);
            this.AspenUtilities.Groups.Add(this.GrpOnlineModelSetup);
            this.AspenUtilities.Groups.Add(this.grpOnline);
            this.AspenUtilities.Label = "Aspen Utilities";
            this.AspenUtilities.Name = "AspenUtilities";
            // 
            // grpCase
            // 
            this.grpCase.Items.Add(this.OpenCase);
            this.grpCase.Items.Add(this.CloseCase);
            this.grpCase.Items.Add(this.Visible);
            this.grpCase.Items.Add(this.RefreshAll);
            this.grpCase.Label = "Case";
            this.grpCase.Name = "grpCase";
            // 
            // OpenCase
            // 
            this.OpenCase.Image = global::PriraRix.Properties.Resources.Add_16;
            this.OpenCase.Label = "Open Case";
            this.OpenCase.Name = "OpenCase";
            this.OpenCase.ScreenTip = "Open Case";
            this.OpenCase.ShowImage = true;
            this.OpenCase.SuperTip = "Open an Aspen Utilities project file in Aspen Utilities Planner.";
            this.OpenCase.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OpenCase_Click);
            // 
            // CloseCase
            // 
            this.CloseCase.Image = global::PriraRix.Properties.Resources.Remove_16;
            this.CloseCase.Label = "Close Case";
            this.CloseCase.Name = "CloseCase";
            this.CloseCase.ScreenTip = "Close Case";
            this.CloseCase.ShowImage = true;
            this.CloseCase.SuperTip = "Close attached Aspen Utilities flowsheet.";
            this.CloseCase.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CloseCase_Click);
            // 
            // Visible
            // 
            this.Visible.Image = global::PriraRix.Properties.Resources.LightOFF;
            this.Visible.Label = "Visible";
            this.Visible.Name = "Visible";
            this.Visible.ScreenTip = "Visible";
            this.Visible.ShowImage = true;
            this.Visible.SuperTip = "Toggle to make attached case in Aspen Utilities Planner visible or hidden.";
            this.Visible.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Visible_Click);
            // 
            // RefreshAll
            // 
            this.RefreshAll.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.RefreshAll.Image = global::PriraRix.Properties.Resources.CmdImage_ManualUpdate_32;
            this.RefreshAll.Label = "Refresh Data";
            this.RefreshAll.Name = "RefreshAll";
            this.RefreshAll.ScreenTip = "Refresh Data";
            this.RefreshAll.ShowImage = true;
            this.RefreshAll.SuperTip = "Refresh Excel Add-In worksheets from attached Aspen Utilities flowsheet.";
            this.RefreshAll.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RefreshAll_Click);
            // 
            // grpSimulation
            // 
            this.grpSimulation.Items.Add(this.LoadSimLinks);
            this.grpSimulation.Items.Add(this.SendSimLinks);
            this.grpSimulation.Items.Add(this.RefreshSimLinks);
            this.grpSimulation.Items.Add(this.RunSimulation);
            this.grpSimulation.Label = "Simulation";
            this.grpSimulation.Name = "grpSimulation";
            // 
            // LoadSimLinks
            // 
            this.LoadSimLinks.Image = global::PriraRix.Properties.Resources.simulation_table_32;
            this.LoadSimLinks.Label = "Load Simulation Links";
            this.LoadSimLinks.Name = "LoadSimLinks";
            this.LoadSimLinks.ScreenTip = "Load Simulation Links";
            this.LoadSimLinks.ShowImage = true;
            this.LoadSimLinks.SuperTip = "Create a new Simulation Links worksheet.";
            this.LoadSimLinks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.LoadSimLinks_Click);
            // 
            // SendSimLinks
            // 
            this.SendSimLinks.Image = global::PriraRix.Properties.Resources.Send_Values_16;
            this.SendSimLinks.Label = "Send Values";
            this.SendSimLinks.Name = "SendSimLinks";
            this.SendSimLinks.ScreenTip = "Send Values";
            this.SendSimLinks.ShowImage = true;
            this.SendSimLinks.SuperTip = "Send values to the attached Aspen Utilities flowsheet for the fixed variables listed on the left-hand-side of Simulation Links worksheet.";
            this.SendSimLinks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SendSimLinks_Click);
            // 
            // RefreshSimLinks
            // 
            this.RefreshSimLinks.Image = global::PriraRix.Properties.Resources.Get_From_Simulation_16;
            this.RefreshSimLinks.Label = "Get Simulation Values";
            this.RefreshSimLinks.Name = "RefreshSimLinks";
            this.RefreshSimLinks.ScreenTip = "Get Simulation Values";
            this.RefreshSimLinks.ShowImage = true;
            this.RefreshSimLinks.SuperTip = "Retrieve values from the attached Aspen Utilities flowsheet for the calculated variables listed on the right-hand-side of Simulation Links worksheet.";
            this.RefreshSimLinks.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RefreshSimLinks_Click);
            // 
            // RunSimulation
            // 
            this.RunSimulation.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.RunSimulation.Image = global::PriraRix.Properties.Resources.Run_32;
            this.RunSimulation.Label = "Simulate";
            this.RunSimulation.Name = "RunSimulation";
            this.RunSimulation.ScreenTip = "Simulate";
            this.RunSimulation.ShowImage = true;
            this.RunSimulation.SuperTip = "Simulate attached flowsheet in Aspen Utilities Planner.";
            this.RunSimulation.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RunSimulation_Click);
            // 
            // grpOptimization
            // 
            this.grpOptimization.Items.Add(this.SetPeriods);
            this.grpOptimization.Items.Add(this.LoadOptimizationEditors);
            this.grpOptimization.Items.Add(this.GetOptimizationResults);
            this.grpOptimization.Items.Add(this.OfflineOptimize);
            this.grpOptimization.Items.Add(this.ShowReport);
            this.grpOptimization.Label = "Optimization";
            this.grpOptimization.Name = "grpOptimization";
            // 
            // SetPeriods
            // 
            this.SetPeriods.Image = global::PriraRix.Properties.Resources.set_period_16;
            this.SetPeriods.Label = "Specify Periods";
            this.SetPeriods.Name = "SetPeriods";
            this.SetPeriods.ScreenTip = "Specify Periods";
            this.SetPeriods.ShowImage = true;
            this.SetPeriods.SuperTip = "Specify number of periods for optimization.";
            this.SetPeriods.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SetPeriods_Click);
            // 
            // LoadOptimizationEditors
            // 
            this.LoadOptimizationEditors.Image = global::PriraRix.Properties.Resources.optimize_table_32;
            this.LoadOptimizationEditors.Label = "Load Editors";
            this.LoadOptimizationEditors.Name = "LoadOptimizationEditors";
            this.LoadOptimizationEditors.ScreenTip = "Load Editors";
            this.LoadOptimizationEditors.ShowImage = true;
            this.LoadOptimizationEditors.SuperTip = "Generate Availability, Demand and Energy Cost Summary worksheets.";
            this.LoadOptimizationEditors.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.LoadOptimizationEditors_Click);
            // 
            // GetOptimizationResults
            // 
            this.GetOptimizationResults.Image = global::PriraRix.Properties.Resources.create_results_worksheet_16;
            this.GetOptimizationResults.Label = "Load MP Results";
            this.GetOptimizationResults.Name = "GetOptimizationResults";
            this.GetOptimizationResults.ScreenTip = "Load MP Results";
            this.GetOptimizationResults.ShowImage = true;
            this.GetOptimizationResults.SuperTip = "Create MP Results worksheet to display optimum solutions from multi-period optimziation.";
            this.GetOptimizationResults.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.GetOptimizationResults_Click);
            // 
            // OfflineOptimize
            // 
            this.OfflineOptimize.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.OfflineOptimize.Image = global::PriraRix.Properties.Resources.optimize_32;
            this.OfflineOptimize.Label = "Optimize";
            this.OfflineOptimize.Name = "OfflineOptimize";
            this.OfflineOptimize.ScreenTip = "Optimize";
            this.OfflineOptimize.ShowImage = true;
            this.OfflineOptimize.SuperTip = "Optimize attached flowsheet in Aspen Utilities Planner.";
            this.OfflineOptimize.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OfflineOptimize_Click);
            // 
            // ShowReport
            // 
            this.ShowReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ShowReport.Image = global::PriraRix.Properties.Resources.solution_summary;
            this.ShowReport.Label = "Show Report";
            this.ShowReport.Name = "ShowReport";
            this.ShowReport.ScreenTip = "Show Report";
            this.ShowReport.ShowImage = true;
            this.ShowReport.SuperTip = "Create Optimization Summary worksheet for optimization solution summary.";
            this.ShowReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ShowReport_Click);
            // 
            // grpReconciliation
            // 
            this.grpReconciliation.Items.Add(this.LoadReconciliation);
            this.grpReconciliation.Items.Add(this.RefreshReconciliation);
            this.grpReconciliation.Items.Add(this.RunReconciliation);
            this.grpReconciliation.Label = "Reconciliation";
            this.grpReconciliation.Name = "grpReconciliation";
            // 
            // LoadReconciliation
            // 
            this.LoadReconciliation.Image = global::PriraRix.Properties.Resources.reconcile_table_32;
            this.LoadReconciliation.Label = "Load Reconciliation";
            this.LoadReconciliation.Name = "LoadReconciliation";
            this.LoadReconciliation.ScreenTip = "Load Reconciliation";
            this.LoadReconciliation.ShowImage = true;
            this.LoadReconciliation.SuperTip = "Create a new Reconciliation worksheet.";
            this.LoadReconciliation.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.LoadReconciliation_Click);
            // 
            // RefreshReconciliation
            // 
            this.RefreshReconciliation.Image = global::PriraRix.Properties.Resources.Get_From_Reconcile_16;
            this.RefreshReconciliation.Label = "Get Recon Values";
            this.RefreshReconciliation.Name = "RefreshReconciliation";
            this.RefreshReconciliation.ScreenTip = "Get Recon Values";
            this.RefreshReconciliation.ShowImage = true;
            this.RefreshReconciliation.SuperTip = "Retrieve reconciled values from Aspen Utilities Planner and update Reconciliation worksheet.";
            this.RefreshReconciliation.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RefreshReconciliation_Click);
            // 
            // RunReconciliation
            // 
            this.RunReconciliation.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.RunReconciliation.Image = global::PriraRix.Properties.Resources.ReconcileStreams_32;
            this.RunReconciliation.Label = "Reconcile";
            this.RunReconciliation.Name = "RunReconciliation";
            this.RunReconciliation.ScreenTip = "Reconcile";
            this.RunReconciliation.ShowImage = true;
            this.RunReconciliation.SuperTip = "Reconcile attached flowsheet in Aspen Utilities Planner.";
            this.RunReconciliation.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RunReconciliation_Click);
            // 
            // GrpOnlineModelSetup
            // 
            this.GrpOnlineModelSetup.DialogLauncher = ribbonDialogLauncherImpl1;
            this.GrpOnlineModelSetup.Items.Add(this.SetupOnlineProfiles);
            this.GrpOnlineModelSetup.Items.Add(this.LoadTagDictionary);
            this.GrpOnlineModelSetup.Items.Add(this.box1);
            this.GrpOnlineModelSetup.Items.Add(this.LoadPlantData);
            this.GrpOnlineModelSetup.Items.Add(this.SetupOnlineModel);
            this.GrpOnlineModelSetup.Items.Add(this.TestOnlineModel);
            this.GrpOnlineModelSetup.Items.Add(this.ShowOnlineReport);
            this.GrpOnlineModelSetup.Label = "Online Model Setup";
            this.GrpOnlineModelSetup.Name = "GrpOnlineModelSetup";
            this.GrpOnlineModelSetup.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.grpOnlineModelSetup_DialogLauncherClick);
            // 
            // SetupOnlineProfiles
            // 
            this.SetupOnlineProfiles.Image = global::PriraRix.Properties.Resources.Setup_Online_Model_16;
            this.SetupOnlineProfiles.Label = "Setup Online Profiles";
            this.SetupOnlineProfiles.Name = "SetupOnlineProfiles";
            this.SetupOnlineProfiles.ScreenTip = "Setup Online Profiles";
            this.SetupOnlineProfiles.ShowImage = true;
            this.SetupOnlineProfiles.SuperTip = "Configure On_Line table of the models in Aspen Utilities Planner.";
            this.SetupOnlineProfiles.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SetupOnlineProfiles_Click);
            // 
            // LoadTagDictionary
            // 
            this.LoadTagDictionary.Image = global::PriraRix.Properties.Resources.tags_table_32;
            this.LoadTagDictionary.Label = "Load Tag Dictionary";
            this.LoadTagDictionary.Name = "LoadTagDictionary";
            this.LoadTagDictionary.ScreenTip = "Load Tag Dictionary";
            this.LoadTagDictionary.ShowImage = true;
            this.LoadTagDictionary.SuperTip = "Create a new Tag Dictionary Data worksheet.";
            this.LoadTagDictionary.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.LoadTagDictionary_Click);
            // 
            // box1
            // 
            this.box1.Items.Add(this.IsCleared);
            this.box1.Items.Add(this.ImportTags);
            this.box1.Name = "box1";
            // 
            // IsCleared
            // 
            this.IsCleared.Checked = true;
            this.IsCleared.Label = "";
            this.IsCleared.Name = "IsCleared";
            this.IsCleared.ScreenTip = "Create or update All Tags and Variables worksheet";
            this.IsCleared.SuperTip = "All Tags and Variables worksheet will be created or cleared before importing if checked; otherwise, update the worksheet to include new tag/variable mappings.";
            // 
            // ImportTags
            // 
            this.ImportTags.Items.Add(this.ImportTagDictionary);
            this.ImportTags.Items.Add(this.ImportAOLTags);
            this.ImportTags.Label = "Import Tags";
            this.ImportTags.Name = "ImportTags";
            this.ImportTags.ScreenTip = "Import Tags";
            this.ImportTags.SuperTip = "Create or update All Tags and Variables worksheet from Tag Dictionary Data worksheet or from a specified Aspen OnLine project.";
            // 
            // ImportTagDictionary
            // 
            this.ImportTagDictionary.Image = global::PriraRix.Properties.Resources.Import_From_Tag_Index_16;
            this.ImportTagDictionary.Label = "From Tag Dictionary";
            this.ImportTagDictionary.Name = "ImportTagDictionary";
            this.ImportTagDictionary.ScreenTip = "From Tag Dictionary";
            this.ImportTagDictionary.ShowImage = true;
            this.ImportTagDictionary.SuperTip = "Create or update All Tags and Variables worksheet from Tag Dictionary Data worksheet.";
            this.ImportTagDictionary.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImportTagDictionary_Click);
            // 
            // ImportAOLTags
            // 
            this.ImportAOLTags.Image = global::PriraRix.Properties.Resources.Import_From_AOL_16;
            this.ImportAOLTags.Label = "From Aspen Online";
            this.ImportAOLTags.Name = "ImportAOLTags";
            this.ImportAOLTags.ScreenTip = "From Aspen Online";
            this.ImportAOLTags.ShowImage = true;
            this.ImportAOLTags.SuperTip = "Create or update All Tags and Variables worksheet from a specified Aspen OnLine project.";
            this.ImportAOLTags.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ImportAOLTags_Click);
            // 
            // LoadPlantData
            // 
            this.LoadPlantData.Image = global::PriraRix.Properties.Resources.create_plant_data_worksheet_16;
            this.LoadPlantData.Label = "Load Plant Data";
            this.LoadPlantData.Name = "LoadPlantData";
            this.LoadPlantData.ScreenTip = "Load Plant Data";
            this.LoadPlantData.ShowImage = true;
            this.LoadPlantData.SuperTip = "Create a new Plant Data worksheet to link test datasets to the reconciliation and online optimization model.";
            this.LoadPlantData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.LoadPlantData_Click);
            // 
            // SetupOnlineModel
            // 
            this.SetupOnlineModel.Image = global::PriraRix.Properties.Resources.Setup_reconcile_32;
            this.SetupOnlineModel.Label = "Setup Online Model";
            this.SetupOnlineModel.Name = "SetupOnlineModel";
            this.SetupOnlineModel.ScreenTip = "Setup Online Model ";
            this.SetupOnlineModel.ShowImage = true;
            this.SetupOnlineModel.SuperTip = "Generate reconciliation and online optimization model.";
            this.SetupOnlineModel.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.SetupOnlineModel_Click);
            // 
            // TestOnlineModel
            // 
            this.TestOnlineModel.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.TestOnlineModel.Image = global::PriraRix.Properties.Resources.reconcile_optimize_32;
            this.TestOnlineModel.Label = "Test Online Model";
            this.TestOnlineModel.Name = "TestOnlineModel";
            this.TestOnlineModel.ScreenTip = "Test Online Model";
            this.TestOnlineModel.ShowImage = true;
            this.TestOnlineModel.SuperTip = "Test online model configuration by running reconciliation model followed by optimization model.";
            this.TestOnlineModel.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.OnlineReconcileAndOptimize_Click);
            // 
            // ShowOnlineReport
            // 
            this.ShowOnlineReport.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ShowOnlineReport.Image = global::PriraRix.Properties.Resources.solution_summary;
            this.ShowOnlineReport.Label = "Show Online Report";
            this.ShowOnlineReport.Name = "ShowOnlineReport";
            this.ShowOnlineReport.ScreenTip = "Show Online Report";
            this.ShowOnlineReport.ShowImage = true;
            this.ShowOnlineReport.SuperTip = "Create Online Model Results worksheet for optimization solution summary.";
            this.ShowOnlineReport.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ShowOnlineReport_Click);
            // 
            // grpOnline
            // 
            this.grpOnline.Items.Add(this.Export);
            this.grpOnline.Items.Add(this.AspenOnLine);
            this.grpOnline.Label = "Online Deployment";
            this.grpOnline.Name = "grpOnline";
            // 
            // Export
            // 
            this.Export.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.Export.Image = global::PriraRix.Properties.Resources.export_32;
            this.Export.Label = "Export";
            this.Export.Name = "Export";
            this.Export.ScreenTip = "Export";
            this.Export.ShowImage = true;
            this.Export.SuperTip = "Generate variable/tag mappings for Aspen OnLine project.";
            this.Export.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.Export_Click);
            // 
            // AspenOnLine
            // 
            this.AspenOnLine.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.AspenOnLine.Image = global::PriraRix.Properties.Resources.AspenOnline_AspenOnline_32;
            this.AspenOnLine.Label = "Aspen OnLine";
            this.AspenOnLine.Name = "AspenOnLine";
            this.AspenOnLine.ScreenTip = "Aspen OnLine";
            this.AspenOnLine.ShowImage = true;
            this.AspenOnLine.SuperTip = "Launch Aspen OnLine.";
            this.AspenOnLine.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AspenOnLine_Click);
            // 
            // AURibbon
            // 
            this.Name = "AURibbon";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.AspenUtilities);
            this.Close += new System.EventHandler(this.AURibbon_Close);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.AURibbon_Load);
            this.AspenUtilities.ResumeLayout(false);
            this.AspenUtilities.PerformLayout();
            this.grpCase.ResumeLayout(false);
            this.grpCase.PerformLayout();
            this.grpSimulation.ResumeLayout(false);
            this.grpSimulation.PerformLayout();
            this.grpOptimization.ResumeLayout(false);
            this.grpOptimization.PerformLayout();
            this.grpReconciliation.ResumeLayout(false);
            this.grpReconciliation.PerformLayout();
            this.GrpOnlineModelSetup.ResumeLayout(false);
            this.GrpOnlineModelSetup.PerformLayout();
            this.box1.ResumeLayout(false);
            this.box1.PerformLayout();
            this.grpOnline.ResumeLayout(false);
            this.grpOnline.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab AspenUtilities;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpCase;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton Visible;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpOnline;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpSimulation;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpOptimization;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup grpReconciliation;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup GrpOnlineModelSetup;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box1;
        internal Microsoft.Office.Tools.Ribbon.RibbonCheckBox IsCleared;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu ImportTags;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton OpenCase;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CloseCase;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RefreshAll;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton LoadSimLinks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SendSimLinks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RefreshSimLinks;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RunSimulation;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SetPeriods;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton LoadOptimizationEditors;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton GetOptimizationResults;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton OfflineOptimize;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ShowReport;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton LoadReconciliation;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RefreshReconciliation;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RunReconciliation;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SetupOnlineProfiles;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton LoadTagDictionary;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ImportTagDictionary;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ImportAOLTags;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton LoadPlantData;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton SetupOnlineModel;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton TestOnlineModel;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ShowOnlineReport;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton Export;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton AspenOnLine;
    }
}
