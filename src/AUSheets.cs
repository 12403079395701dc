using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    /// <summary>
    /// Hidden worksheet whose column A holds the labels for the program's settings; the sheet name
    /// is passed to the base as "Settings".
    /// </summary>
    class SettingsSheet : AUSheet
    {
        public SettingsSheet() : base("Settings", 1) { }

        /// <summary>
        /// Hides the sheet first, then writes every label in a single Value2 assignment from a
        /// 30-by-1 object array; the null rows leave blank spacer cells between groups.
        /// </summary>
        protected override void FormatHeader()
        {
            Sheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
            // The array must keep exactly 30 rows to match A1:A30, and row order fixes each
            // label's address: counting down, "Device name" is row 14 and "Heat flow" row 27, as
            // the inline notes say, so inserting or removing a row moves every label below it.
            Sheet.Range["A1:A30"].Value2 =
                  new object[,] {
                  {"Tag prefix" },
                  { null },
                  {"Tag Suffix" },
                  {"DCS" },
                  {"Average" },
                  {"Validated model input" },
                  {"Manual input" },
                  {"Reconciliation output" },
                  {"Utiliites demand target" },
                  {"Optimization output" },
                  {"Delta output" },
                  { null },
                  {"CIM - IO Settings" },
                  {"Device name" },   //A14
                  { null },
                  {"Average period(minute)" },
                  {"Weighting factor for bad tag"},
                  {"Max.blank lines allowed in tag diactionary" },
                  { null },
                  {"Tag units"  },
                  {"Mass flow" },
                  {"Molar flow" },
                  {"Volumetric flow" },
                  {"Temperature" },
                  {"Pressure" },
                  {"Power" },
                  {"Heat flow" },   //A27
                  {"Heating value" },
                  { null },
                  {"Tags and variables version" } //A30
                  };
            // Runs after the values are written so the column widths fit the longest label.
            Sheet.UsedRange.Columns.AutoFit();
        }
    }


    /// <summary>
    /// Builds one instance of every worksheet wrapper at construction and keeps them in readonly
    /// fields, so each reference stays fixed for the life of the object.
    /// </summary>
    class AUSheets
    {

        /// <summary>
        /// Both period bounds start at 1 and are public and writable.
        /// </summary>
        public int StartPeriod = 1;
        public int EndPeriod = 1;
        public readonly SimulationLinksSheet SimulationLinksSheet = new SimulationLinksSheet();
        public readonly ModelInputSummarySheet ModelInputSummarySheet = new ModelInputSummarySheet();
        public readonly ReconciliationSheet ReconciliationSheet = new ReconciliationSheet();
        /// <summary>
        /// Availability and demand share the ProfileSheet type and differ only by the
        /// ConstraintTypes value passed in.
        /// </summary>
        public readonly ProfileSheet AvailabilitySheet = new ProfileSheet(ConstraintTypes.Availability);
        public readonly ProfileSheet DemandSheet = new ProfileSheet(ConstraintTypes.Demand);
        public readonly EnergyCostSummarySheet EnergyCostSummarySheet = new EnergyCostSummarySheet();

        public readonly ErrorAndWarningsSheet ErrorAndWarningsSheet = new ErrorAndWarningsSheet();
        public readonly TagDictionarySheet TagDictionarySheet = new TagDictionarySheet();
        public readonly AllTagsAndVariablesSheet AllTagsAndVariablesSheet = new AllTagsAndVariablesSheet();
        public readonly DCSTagsSheet DCSTagsSheet = new DCSTagsSheet();
        public readonly InputsToModelSheet InputsToModelSheet = new InputsToModelSheet();
        public readonly ReconciledOutputSheet ReconciledOutputSheet = new ReconciledOutputSheet();
        public readonly OptimizedOutputSheet OptimizedOutputSheet = new OptimizedOutputSheet();
        public readonly UOMSheet UOMSheet = new UOMSheet();
        public readonly SettingsSheet SettingsSheet = new SettingsSheet();
        public readonly PlantDataSheet PlantDataSheet = new PlantDataSheet();
        public readonly MPResultsSheet MPResultsSheet = new MPResultsSheet();
        public readonly OptimizationSummarySheet OptimizationSummarySheet = new OptimizationSummarySheet();
        public readonly OnlineModelResultsSheet OnlineModelResultsSheet = new OnlineModelResultsSheet();

        /// <summary>
        /// Name lookup covering just six of the sheets; the other fields cannot be reached through
        /// this map.
        /// </summary>
        public readonly Dictionary<string, ISheet> ISheets;

        public AUSheets()
        {
            // Field initializers have already run, so every sheet exists here; the collection
            // initializer calls Add, so two listed sheets with the same Name would throw
            // ArgumentException and abort construction.
            ISheets = new Dictionary<string, ISheet>
            {
                {AvailabilitySheet.Name, AvailabilitySheet},
                {DemandSheet.Name, DemandSheet},
                {EnergyCostSummarySheet.Name, EnergyCostSummarySheet},
                {MPResultsSheet.Name,MPResultsSheet},
                {TagDictionarySheet.Name, TagDictionarySheet},
                {AllTagsAndVariablesSheet.Name, AllTagsAndVariablesSheet}

            };
        }
    }
}
