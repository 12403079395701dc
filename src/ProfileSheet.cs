/*
 * Builds and keeps an Excel worksheet of per-period availability or demand profiles for flowsheet
 * block ports, and moves its data between the sheet and the LINQ to SQL profile and interface
 * databases. PopulateSheet reads profiles through GetAvailabilityValues or GetDemandValues, merges
 * them with the rows already on the sheet, then writes, decorates and formats them. Refresh writes
 * optimizer flows and shadow prices into the sheet, and SendData writes edited limits back. Each
 * row holds block, port, legend, area and units in columns A to E, then four columns per period:
 * minimum, maximum, value and shadow price. SheetChange rejects block and port edits and saves
 * legend, area and units edits straight to the database. The _isBusy flag keeps SheetChange from
 * reacting to the sheet's own writes, and _totalRows records the last profile row so row inserts
 * and deletes can be told apart from reorderings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using Range = Microsoft.Office.Interop.Excel.Range;
using System.Windows.Forms;
using PriraRix.LinqToSQL.Interface;
using PriraRix.LinqToSQL.ProfileData;
using PriraRix.Controls;

namespace PriraRix
{
    /// <summary>
    /// Class representing base profile worksheet
    /// </summary>
    class ProfileSheet : AUSheet, ISheet
    {
        #region Public Properties

        /// <summary>
        /// Constraint type - available or demand
        /// </summary>
        public readonly ConstraintTypes ConstraintType;

        #endregion

        /// <summary>
        /// Set while the sheet is rebuilt or while SheetChange handles an edit; SheetChange returns
        /// at once while it is true, so cell writes made here do not re-enter the handler.
        /// FormatHeader clears it on exit, which is why PopulateSheet raises it again after calling
        /// FormatHeader.
        /// </summary>
        bool _isBusy = false;
        /// <summary>
        /// Last profile row as set by PopulateSheet (StartRow + profile count - 1), or a used-range
        /// row count taken by SheetSelectionChange and SheetChange. SheetChange compares it with
        /// the current used-row count to tell inserted or deleted rows from moved ones, and ignores
        /// edits below it.
        /// </summary>
        int _totalRows = 0;

        #region Constructor

        /// <summary>
        /// Passes the constraint type's name and a fixed second argument to the base sheet;
        /// ConstraintType later decides which profile tables PopulateSheet reads and SendData
        /// writes.
        /// </summary>
        public ProfileSheet(ConstraintTypes type)
            : base(type.ToString(), 4)
        {
            this.ConstraintType = type;
        }

        #endregion

        #region Worksheet formatting

        /// <summary>
        /// Format header
        /// </summary>
        protected override void FormatHeader()
        {
            if (this.Sheet == null) return;

            // Raised so SheetChange ignores the many cell writes below; cleared again at the end
            // of this method.
            this._isBusy = true;

            // Gridlines are turned off on the active window, so this affects whichever sheet is
            // active when the header is formatted.
            Globals.ThisAddIn.Application.ActiveWindow.DisplayGridlines = false;
            // The period count decides how many per-period column groups the header spans.
            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();

            // Row 1 holds only the sheet's own name, as a large grey title in column C.
            this.Sheet.Cells[1, 3].Value = this.Sheet.Name;

            this.Sheet.Cells[1, 3].Font.Size = 22;
            this.Sheet.Cells[1, 3].Font.Color = Color.FromArgb(192, 192, 192);
            this.Sheet.Cells[1, 3].HorizontalAlignment = XlHAlign.xlHAlignCenter;

            // Vector headers are the per-profile columns and array headers the per-period columns,
            // both taken from ProfileModel; the header width is derived from their counts.
            string[] vectorHeaders = this.GetVectorHeaders<ProfileModel>();
            string[] arrayHeaders = this.GetArrayHeaders<ProfileModel>();

            // The five fixed captions fill A2:E2 and are merged down through row 3 below.
            this.Sheet.Cells[2, 1].Value = "Block Name";
            this.Sheet.Cells[2, 2].Value = "Port Name";
            this.Sheet.Cells[2, 3].Value = "Legend";
            this.Sheet.Cells[2, 4].Value = "Area";
            this.Sheet.Cells[2, 5].Value = "Units";

            // Two header rows, wide enough for the fixed columns plus one group per period; for
            // example 5 vector headers, 4 array headers and 3 periods give 5 + 4 × 3 = 17 columns,
            // A2:Q3.
            var header = this.Sheet.Range["A2"].Resize[2, vectorHeaders.Length + arrayHeaders.Length * numPeriods];
            header.Font.Bold = true;
            header.Font.Size = 13;
            header.Font.Color = Color.FromArgb(255, 255, 255);
            header.Interior.Color = Color.FromArgb(230, 137, 13);
            header.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            header.VerticalAlignment = XlVAlign.xlVAlignCenter;

            // Merging A2:A3 through E2:E3 makes each fixed caption span both header rows, since
            // only the period columns use row 3.
            this.Sheet.Range["A2:A3"].Merge();
            this.Sheet.Range["B2:B3"].Merge();
            this.Sheet.Range["C2:C3"].Merge();
            this.Sheet.Range["D2:D3"].Merge();
            this.Sheet.Range["E2:E3"].Merge();

            // Periods are numbered from 1; period i starts at column vector count + array count ×
            // (i - 1) + 1, so with 5 and 4 headers period 2 starts in column 10.
            for (int i = 1; i < numPeriods + 1; i++)
            {
                var periodHeaders = this.Sheet.Cells[3, vectorHeaders.Length + arrayHeaders.Length * (i - 1) + 1].Resize[1, arrayHeaders.Length];
                // Assigning the string array fills the one-row range with the per-period captions
                // in order.
                periodHeaders.Value2 = arrayHeaders;
                periodHeaders.Font.Size = 11;

                // Row 2 gets one merged "Period i" title over that period's columns.
                Range periodTitle = this.Sheet.Cells[2, vectorHeaders.Length + arrayHeaders.Length * (i - 1) + 1];
                periodTitle.Resize[1, arrayHeaders.Length].Merge();
                periodTitle.Value = "Period " + i;
            }

            // Same extent as the header range above; thin inside and outside borders complete the
            // header grid.
            var headerRange = this.Sheet.Range["A2"].Resize[2, vectorHeaders.Length + arrayHeaders.Length * numPeriods];
            headerRange.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            headerRange.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            headerRange.BorderAround2(Type.Missing, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic);

            // Auto-fit runs after every caption is in place, so column widths reflect the header
            // text.
            this.Sheet.UsedRange.Columns.AutoFit();

            this._isBusy = false;
        }

        /// <summary>
        /// Format body
        /// </summary>
        internal override void FormatBody()
        {
            if (this.Sheet == null) return;

            // With no profile rows (LastRow before StartRow) there is no body to format.
            if (this.LastRow < this.StartRow) return;

            // Body spans StartRow to LastRow and column A to the last used column, computed as the
            // used range's first column plus its width minus one.
            var bodyRange = this.Sheet.Range[this.Sheet.Cells[this.StartRow, 1],
                                     this.Sheet.Cells[this.LastRow, this.Sheet.UsedRange.Column + this.Sheet.UsedRange.Columns.Count - 1]];
            bodyRange.Cells.Borders[XlBordersIndex.xlInsideHorizontal].Weight = XlBorderWeight.xlThin;
            bodyRange.Cells.Borders[XlBordersIndex.xlInsideVertical].Weight = XlBorderWeight.xlThin;
            bodyRange.BorderAround2(Type.Missing, XlBorderWeight.xlThin, XlColorIndex.xlColorIndexAutomatic);

            // The five fixed columns get fill color index 40; SendData resets cells to the same
            // index when it clears a highlight.
            bodyRange = this.Sheet.Range[string.Format("A{0}:E{1}", this.StartRow, this.LastRow)];
            bodyRange.Interior.ColorIndex = 40;

            // Period values
            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
            // Period columns start at F (column 6) and end at 5 + 4 × periods, four columns per
            // period; 3 periods end at column 17.
            bodyRange = this.Sheet.Range[this.Sheet.Cells[this.StartRow, 6], this.Sheet.Cells[this.LastRow, 5 + numPeriods * 4]];
            bodyRange.NumberFormat = "0.00";

            // highlight cells
            for (int i = 1; i <= numPeriods; i++)
            {
                // Column 9 + 4 × (i - 1) is period i's shadow price column, the fourth of its
                // group and the column Refresh writes prices to; period 2 gives column 13.
                bodyRange = this.Sheet.Range[this.Sheet.Cells[this.StartRow, 9 + (i - 1) * 4],
                                     this.Sheet.Cells[this.LastRow, 9 + (i - 1) * 4]];

                // Existing rules are removed first so repeated formatting does not stack duplicate
                // conditions.
                bodyRange.FormatConditions.Delete();

                // Any nonzero shadow price is filled light sky blue.
                bodyRange.FormatConditions.Add(XlFormatConditionType.xlCellValue, XlFormatConditionOperator.xlNotEqual, 0).Interior.Color =
                    Color.LightSkyBlue;
            }
        }

        #endregion

        #region Worksheet populating

        /// <summary>
        /// Add drop downs to worksheet
        /// </summary>
        /// <param name="profiles">List of adding profiles</param>
        private void AddDropDowns(IEnumerable<ProfileModel> profiles)
        {
            // Rows are assigned in enumeration order starting at StartRow, so profiles must come
            // in the order Update wrote them.
            int row = this.StartRow;

            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            var db = dbManager.ProfileDataDataContext;

            // The area list is re-queried for each row, and the units list is built from the row's
            // current units cell, so this must run after Update has written the units column.
            foreach (var profile in profiles)
            {
                // area
                ExcelUtility.AddDropDownList(
                    this.Sheet.Cells[row, 4], db.tblAreas.Select(x => x.AreaName.ToString()).ToArray(), false);
                
                // units
                ExcelUtility.AddDropDownList(this.Sheet.Cells[row, 5], 
                    dbManager.GetUnitsList(this.Sheet.Cells[row, 5].Value));

                row++;
            }
        }

        /// <summary>
        /// Merge cells
        /// </summary>
        /// <param name="profiles">List of profiles</param>
        private void MergeCells(IEnumerable<ProfileModel> profiles)
        {
            // Header counts locate the first column of each period, as in FormatHeader.
            string[] vectorHeaders = this.GetVectorHeaders<ProfileModel>();
            string[] arrayHeaders = this.GetArrayHeaders<ProfileModel>();

            int row = this.StartRow;

            foreach (var profile in profiles)
            {
                // A null first Max marks an on/off profile: GetAvailabilityValues and
                // GetDemandValues leave Max empty for ports whose name contains OnOff or BV and
                // put a state string in Min instead.
                if (profile.Max[0] == null)
                {
                    // Min's length is the profile's period count; i counts from 0 here, so the
                    // column found is the first of period i + 1.
                    for (int i = 0; i < profile.Min.Length; i++)
                    {
                        var r = this.Sheet.Cells[row, vectorHeaders.Length + arrayHeaders.Length * i + 1];
                        // The period's Min and Max cells are merged into one cell holding the
                        // state; SendData recognises this case by the Max cell reading empty.
                        r.Resize[1, 2].Merge();

                        string[] dd = new string[] { "Available", "Not Available", "Must Be On" };

                        // The drop-down offers the three states SendData maps back to limits:
                        // Available 0 to 1, Not Available 0 to 0, Must Be On 1 to 1.
                        ExcelUtility.AddDropDownList(r, dd);
                    }
                }

                row++;
            }
        }

        /// <summary>
        /// Populate worksheet
        /// </summary>
        internal void PopulateSheet()
        {
            if (this.Sheet == null) return;

            // disable update
            ExcelUtility.DisableUpdate();
            // Set so that SheetChange ignores the change events that rebuilding the sheet raises,
            // such as the deletes of removed profiles' rows below.
            this._isBusy = true;
            Globals.ThisAddIn.Application.StatusBar = "Populating worksheet " + this.Name + "...";

            // profiles are generated from existing flowsheet only
            IList<ProfileModel> newProfiles = null;

            // get profiles from database
            if (this.ConstraintType == ConstraintTypes.Availability)
            {
                // ConstraintType selects the profile source; for any other type newProfiles stays
                // null, so no rows are removed and the populate step below is skipped.
                newProfiles = this.GetAvailabilityValues();
            }
            else if (this.ConstraintType == ConstraintTypes.Demand)
            {
                newProfiles = this.GetDemandValues();
            }

            // get profiles from worksheet
            IList<ProfileModel> oldProfiles = this.ToList<ProfileModel>();

            // remove unneeded profiles from worksheet
            if (oldProfiles != null)
            {
                // Walks old rows from the top; a deleted row's successors shift up, so the row
                // counter advances only when a row is kept. If the second of three rows is
                // removed, the third is then checked at the second row's position.
                int r = StartRow;
                foreach (var oldProfile in oldProfiles)
                {
                    // Matching uses block and port names together; a row whose pair no longer
                    // appears among the database profiles is deleted.
                    if (newProfiles != null &&
                        newProfiles.Count(x => x.BlockName == oldProfile.BlockName && x.PortName == oldProfile.PortName) == 0)
                    {
                        this.Sheet.Rows[r].Delete();
                    }
                    else
                    {
                        r++;
                    }
                }
            }

            // Re-read after the deletes so the old list and its indexes describe the rows that
            // remain.
            oldProfiles = this.ToList<ProfileModel>();

            // clear worksheet
            this.Clear(false);

            // fix headers
            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
            // Last used column, compared with 5 fixed columns plus four per period to see whether
            // the period count has changed.
            int originalLastColumn = this.Sheet.UsedRange.Column + this.Sheet.UsedRange.Columns.Count - 1;
            if (originalLastColumn < 5 + numPeriods * 4)
            {
                // Too few columns: the header is rebuilt for the current period count.
                this.FormatHeader();
                // FormatHeader clears the busy flag on exit, so it is raised again before more
                // cells are written.
                this._isBusy = true;
            }
            else if (originalLastColumn > 5 + numPeriods * 4)
            {
                // Too many columns: surplus columns are deleted from the right, leaving 5 + 4 ×
                // periods; 21 used columns with 3 periods deletes columns 21 down to 18.
                for (int i = originalLastColumn; i > 5 + numPeriods * 4; i--)
                {
                    this.Sheet.Columns[i].Delete();
                }
            }

            // populate worksheet
            if (newProfiles != null && newProfiles.Count > 0)
            {
                // keep original profile values
                if (oldProfiles != null)
                {
                    // Each database profile takes its sheet position and per-period entries from
                    // the old row with the same block and port, so values typed into the sheet
                    // survive a repopulate.
                    for (int k = 0; k < newProfiles.Count; k++)
                    {
                        ProfileModel newProfile = newProfiles[k];
                        ProfileModel oldProfile = oldProfiles.Where(x =>
                                x.BlockName == newProfile.BlockName && x.PortName == newProfile.PortName)
                            .FirstOrDefault();

                        // Unmatched profiles get k + old count, never below any old index, so they
                        // follow the kept rows in database order; with 3 old rows the profile at k
                        // = 5 sorts as 8.
                        if (oldProfile != null)
                        {
                            // A matched profile sorts at its old row index, keeping the user's row
                            // order.
                            newProfile.OrderNumber = oldProfiles.IndexOf(oldProfile);

                            // Only periods present in both are copied; if the period count grew,
                            // the added periods keep the database values, and if it shrank the
                            // extra old periods are dropped. With 3 old and 4 new periods, periods
                            // 1 to 3 are copied.
                            for (int j = 1; j <= Math.Min(oldProfile.Min.Length, newProfile.Min.Length); j++)
                            {
                                newProfiles[k].Min[j - 1] = oldProfile.Min[j - 1];
                                newProfiles[k].Max[j - 1] = oldProfile.Max[j - 1];
                                newProfiles[k].Value[j - 1] = oldProfile.Value[j - 1];
                                newProfiles[k].ShadowPrice[j - 1] = oldProfile.ShadowPrice[j - 1];
                            }
                        }
                        else
                        {
                            // append new profile at the end of profiles
                            newProfile.OrderNumber = k + oldProfiles.Count;
                        }
                    }
                }

                // sort by original order
                newProfiles = newProfiles.OrderBy(x => x.OrderNumber).ToList();

                // Update writes the rows first, because the drop-downs read the written units and
                // MergeCells merges cells in the rows Update filled.
                this.Update(newProfiles);
                this.AddDropDowns(newProfiles);
                this.MergeCells(newProfiles);
            }

            // Records the last profile row, which SheetChange uses as its row limit and as the
            // baseline for row-count changes.
            this._totalRows = StartRow + newProfiles.Count - 1;

            // format worksheet
            this.FormatBody();
            // The busy flag is cleared only after FormatBody so the formatting writes are ignored
            // by SheetChange too.
            this._isBusy = false;

            // re-enable update
            ExcelUtility.EnableUpdate();
        }

        /// <summary>
        /// Get availability values
        /// </summary>
        /// <returns></returns>
        private IList<ProfileModel> GetAvailabilityValues()
        {
            var profiles = new List<ProfileModel>();

            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            var numPeriods = dbManager.GetNumPeriods();

            // Only profile id A1 is read; SendData writes limits back under the same id.
            var availabilityProfileId = "A1";

            var db = dbManager.ProfileDataDataContext;

            // Map rows decide which equipment ports appear and in what order, by SortOrder.
            var availVarMaps = (from x in db.tblAvailVarMaps
                                where x.AvailabilityProfileId == availabilityProfileId
                                orderby x.SortOrder
                                select x);
            foreach (var availVarMap in availVarMaps)
            {
                var newProfile = new ProfileModel();

                // get tblEquipmentProperties 

                var equipmentProp = (from x in db.tblEquipmentProperties
                                     where x.ID == availVarMap.EquipmentPropId
                                     select x).First();

                // The equipment query above uses First, so a map row with no matching equipment
                // property throws.
                newProfile.BlockName = equipmentProp.EquipmentID;
                newProfile.PortName = equipmentProp.PortName;
                newProfile.Legend = equipmentProp.Legend;
                // AreaName holds an area ID, compared as text with tblAreas.ID; Single throws
                // unless exactly one area has that ID, and a null area shows as an empty string.
                newProfile.Area = equipmentProp.AreaName == null ? "" : db.tblAreas.Single(x => x.ID == equipmentProp.AreaName.ToString()).AreaName;
                newProfile.Units = equipmentProp.UnitsId;
                // The per-period arrays are sized to the current period count; Max stays null for
                // on/off ports.
                newProfile.Min = new object[numPeriods];
                newProfile.Max = new object[numPeriods];
                newProfile.Value = new object[numPeriods];
                newProfile.ShadowPrice = new double?[numPeriods];

                // portName 
                var portName = equipmentProp.PortName;

                // get data from database
                for (int iPeriod = 1; iPeriod <= numPeriods; iPeriod++)
                {
                    // Each period needs its own value row keyed by map ID and 1-based OrderNumber;
                    // a missing row aborts the whole read with an exception naming both keys.
                    var availProfileValue = db.tblAvailabilityProfileValues.FirstOrDefault(x =>
                            x.AvailabilityVarId == availVarMap.ID && x.OrderNumber == iPeriod);

                    if (availProfileValue == null)
                        throw new Exception(string.Format(
                            "no record in ProfileData.tblAvailabilityProfileValues for AvailabilityVarId='{0}' and OrderNumber={1}",
                            availVarMap.ID, iPeriod));

                    // Null limits are read as 0.
                    var availabilityMin = availProfileValue.AvailabilityMin ?? 0;
                    var availabilityMax= availProfileValue.AvailabilityMax ?? 0;

                    // Passes the row's units first and the port's internal units second, the order
                    // Refresh uses for optimizer results; SendData passes them the other way round
                    // before saving.
                    availabilityMin = dbManager.Convert(equipmentProp.UnitsId, GetInternalUnits(equipmentProp.PortName), availabilityMin);
                    availabilityMax = dbManager.Convert(equipmentProp.UnitsId, GetInternalUnits(equipmentProp.PortName), availabilityMax);

                    // Ports whose name contains OnOff or BV are shown as states: 0 to 1 is
                    // Available, 0 to 0 Not Available, and any other pair, such as 1 to 1, Must Be
                    // On.
                    if (portName.Contains("OnOff") || portName.Contains("BV"))
                    {
                        if (availabilityMin == 0 && availabilityMax == 1)
                        {
                            newProfile.Min[iPeriod - 1] = "Available";
                        }
                        else if (availabilityMin == 0 && availabilityMax == 0)
                        {
                            newProfile.Min[iPeriod - 1] = "Not Available";
                        }
                        else
                        {
                            newProfile.Min[iPeriod - 1] = "Must Be On";
                        }

                        // On/off ports start with Value Off; numeric ports start at 0 and keep
                        // their limits in Min and Max.
                        newProfile.Value[iPeriod - 1] = "Off";
                    }
                    else
                    {
                        newProfile.Min[iPeriod - 1] = availabilityMin;
                        newProfile.Max[iPeriod - 1] = availabilityMax;
                        newProfile.Value[iPeriod - 1] = 0d;
                    }

                    // Shadow prices start at zero until Refresh fills them from results.
                    newProfile.ShadowPrice[iPeriod - 1] = 0;
                }

                profiles.Add(newProfile);

            }

            return profiles;
        }

        /// <summary>
        /// Get demand values
        /// </summary>
        /// <returns></returns>
        private IList<ProfileModel> GetDemandValues()
        {
            var profiles = new List<ProfileModel>();

            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            var db = dbManager.ProfileDataDataContext;

            var numPeriods = dbManager.GetNumPeriods();

            // Mirrors GetAvailabilityValues over the demand tables under profile id D1, which
            // SendData also writes back to.
            var demandProfileId = "D1";

            var demandVarMaps = (from x in db.tblDemandVarMaps
                                 where x.DemandProfileId == demandProfileId
                                 orderby x.SortOrder
                                 select x);

            foreach (var demandVarMap in demandVarMaps)
            {
                var newProfile = new ProfileModel();

                // get tblEquipmentProperties 
                var equipmentProp = (from x in db.tblEquipmentProperties
                                     where x.ID == demandVarMap.EquipmentPropId
                                     select x).First();

                newProfile.BlockName = equipmentProp.EquipmentID;
                newProfile.PortName = equipmentProp.PortName;
                newProfile.Legend = equipmentProp.Legend;
                // Unlike the availability read, the area lookup uses First, so several areas with
                // the same ID give the first one's name instead of throwing.
                newProfile.Area = equipmentProp.AreaName == null ? "" : db.tblAreas.First(x => x.ID == equipmentProp.AreaName.ToString()).AreaName;
                newProfile.Units = equipmentProp.UnitsId;
                newProfile.Min = new object[numPeriods];
                newProfile.Max = new object[numPeriods];
                newProfile.Value = new object[numPeriods];
                newProfile.ShadowPrice = new double?[numPeriods];

                // portName 
                var portName = equipmentProp.PortName;

                // get data from database
                for (int iPeriod = 1; iPeriod <= numPeriods; iPeriod++)
                {
                    // A missing period row throws, as in the availability read.
                    var demandProfileValue = db.tblDemandProfileValues.FirstOrDefault(x =>
                            x.DemandProfileVarId == demandVarMap.ID && x.OrderNumber == iPeriod);

                    if (demandProfileValue == null)
                        throw new Exception(string.Format(
                            "no record in ProfileData.tblDemandProfileValues for DemandProfileVarId='{0}' and OrderNumber={1}",
                            demandVarMap.ID, iPeriod));

                    var demandMin = demandProfileValue.DemandMin ?? 0;
                    var demandMax = demandProfileValue.DemandMax ?? 0;

                    demandMin = dbManager.Convert(equipmentProp.UnitsId, GetInternalUnits(equipmentProp.PortName), demandMin);
                    demandMax = dbManager.Convert(equipmentProp.UnitsId, GetInternalUnits(equipmentProp.PortName), demandMax);

                    // Same state mapping as for availability, applied to demand limits.
                    if (portName.Contains("OnOff") || portName.Contains("BV"))
                    {
                        if (demandMin == 0 && demandMax == 1)
                        {
                            newProfile.Min[iPeriod - 1] = "Available";
                        }
                        else if (demandMin == 0 && demandMax == 0)
                        {
                            newProfile.Min[iPeriod - 1] = "Not Available";
                        }
                        else
                        {
                            newProfile.Min[iPeriod - 1] = "Must Be On";
                        }

                        newProfile.Value[iPeriod - 1] = "Off";
                    }
                    else
                    {
                        newProfile.Min[iPeriod - 1] = demandMin;
                        newProfile.Max[iPeriod - 1] = demandMax;
                        newProfile.Value[iPeriod - 1] = 0d;
                    }

                    newProfile.ShadowPrice[iPeriod - 1] = 0;
                }

                profiles.Add(newProfile);
            }

            return profiles;
        }

        #endregion

        #region Worksheet interaction

        /// <summary>
        /// Refresh worksheet result
        /// </summary>
        public void Refresh()
        {
            if (this.Sheet == null) return;

            Globals.ThisAddIn.Application.StatusBar = "Updating " + this.Name + "...";

            // Value2 of the used range is a 1-based array; the row 1 title and the headers from
            // column A make the used range start at A1, so array indexes equal sheet rows and
            // columns.
            object[,] values = this.Sheet.UsedRange.Value2;
            int totalRows = values.GetLength(0);

            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            // Results come from the interface database, not the profile database used elsewhere in
            // this class.
            var db = dbManager.InterfaceDataContext;

            for (int iRow = StartRow; iRow <= totalRows; iRow++)
            {
                string blockName = values[iRow, 1].ToString();
                string portName = values[iRow, 2].ToString();
                string units = values[iRow, 5].ToString();

                // Only periods between the workbook's StartPeriod and EndPeriod are refreshed;
                // other periods keep their cells.
                for (int iPeriod = AUActiveWorkbook.ActiveAUSheets.StartPeriod; iPeriod <= AUActiveWorkbook.ActiveAUSheets.EndPeriod; iPeriod++)
                {
                    var optResult = db.OptResults.FirstOrDefault(x =>
                            x.BlockID == blockName && x.PortID == portName && x.TimePeriod == iPeriod);

                    // A period with no result row, or no flow in it, keeps its previous cells.
                    if (optResult?.Flow == null)
                        continue;
                    double flow = optResult.Flow.Value;

                    // Optimizer flow is converted with the row's units first, the same order used
                    // when limits are read.
                    flow = dbManager.Convert(units, this.GetInternalUnits(portName), flow);

                    // On/off ports show On above 0.9 and Off otherwise, so 0.95 is On and 0.5 is
                    // Off; other ports show the converted flow in the period's value column, 8 + 4
                    // × (period - 1).
                    if (portName.Contains("OnOff") || portName.Contains("BV"))
                    {
                        if (flow > 0.9)
                        {
                            this.Sheet.Cells[iRow, 8 + 4 * (iPeriod - 1)].Value = "On";
                        }
                        else
                        {
                            this.Sheet.Cells[iRow, 8 + 4 * (iPeriod - 1)].Value = "Off";
                        }
                    }
                    else
                    {
                        this.Sheet.Cells[iRow, 8 + 4 * (iPeriod - 1)].Value = flow;
                    }

                    // Every marginal cost row for the block, port and period is scanned.
                    var margCosts = db.MargCosts.Where(x =>
                                x.BlockID == blockName && x.PortID == portName && x.TimePeriod == iPeriod);

                    double shadowPrice = 0;
                    // Costs are divided by the length returned for that period.
                    double numberOfSeconds = dbManager.GetPeriodLength(iPeriod);

                    // Type 2 uses CostDown and type 0 CostUp, both as absolute values; when
                    // several rows match, the last one of those types wins and other types are
                    // ignored.
                    foreach (var cost in margCosts)
                    {
                        if (cost.Type == 2)
                        {
                            shadowPrice = Math.Abs(cost.CostDown.Value) / numberOfSeconds;
                        }
                        else if (cost.Type == 0)
                        {
                            shadowPrice = Math.Abs(cost.CostUp.Value) / numberOfSeconds;
                        }
                    }

                    // An on/off port that is off (flow below 1e-6) reports a zero price even if a
                    // cost was found. A price is per unit of flow, so afterwards its reciprocal is
                    // converted like a flow and inverted back; a price of 2 converts 0.5.
                    if ((portName.Contains("OnOff") || portName.Contains("BV")) && flow < 0.000001 && shadowPrice > 0.000001)
                    {
                        shadowPrice = 0;
                    }

                    // shadow price = 1.0 / convert(units, original units, 1.0/shadow price)
                    shadowPrice = (1.0 / dbManager.Convert(units, GetInternalUnits(portName), 1 / shadowPrice));

                    // The price goes to the fourth column of the period group, 9 + 4 × (period -
                    // 1), which FormatBody highlights when nonzero.
                    this.Sheet.Cells[iRow, 9 + 4 * (iPeriod - 1)].Value = shadowPrice;
                }
            }

            Globals.ThisAddIn.Application.StatusBar = "Ready";
        }


        /// <summary>
        /// Maps a port name to its internal units by case-sensitive substring checks taken in
        /// order, so the first match wins: a port named FuelPower gets GJ/hr because Fuel is tested
        /// before Power, and a name matching none gets none.
        /// </summary>
        public string GetInternalUnits(string portName)
        {
            string units = string.Empty;

            if (portName.Contains("Steam") || portName.Contains("Air") || portName.Contains("Water") || portName.Contains("Extr1") || portName.Contains("Inlet") || portName.Contains("Ind1"))
            {
                units = "tonnes/hr";
            }
            else if (portName.Contains("Fuel"))
            {
                units = "GJ/hr";
            }
            else if (portName.Contains("Power") || portName.Contains("PR"))
            {
                units = "MW(e)";
            }
            else if (portName.Contains("Temp") || portName.Contains("Tair"))
            {
                units = "°C";
            }
            else
            {
                units = "none";
            }
            return units;
        }

        /// <summary>
        /// Translates the internal units string into another spelling plus a unit type name; MW(e)
        /// gives (MW, Power) and tonnes/hr gives (tonne/hr, MassFlow). Ports whose internal units
        /// are none get null for both parts.
        /// </summary>
        public (string unit, string type) GetInternalUnitsAndType(string portName)
        {
            var internalUnits = this.GetInternalUnits(portName);
            string unitsType = null;

            if (internalUnits == "tonnes/hr")
            {
                internalUnits = "tonne/hr";
                unitsType = "MassFlow";
            }
            else if (internalUnits == "GJ/hr")
            {
                unitsType = "HeatFlow";
            }
            else if (internalUnits == "MW(e)")
            {
                internalUnits = "MW";
                unitsType = "Power";
            }
            else if (internalUnits == "°C")
            {
                internalUnits = "C";
                unitsType = "Temperature";
            }
            else
            {
                internalUnits = null;
                unitsType = null;
            }

            return (unit: internalUnits, type: unitsType);
        }

        /// <summary>
        /// Send data to database
        /// </summary>
        /// <returns>Result</returns>
        public bool SendData()
        {
            if (this.Sheet == null) return false;

            // result tracks blocks missing from the flowsheet and profilesExist ports missing from
            // the database; the two are reported separately at the end.
            var result = true;
            var profilesExist = true;

            // Read as one array of used-range values; array indexes are taken as sheet rows and
            // columns, as in Refresh.
            var values = this.Sheet.UsedRange.Value2;
            int totalRows = values.GetLength(0);

            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;

            int numPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
            var db = dbManager.ProfileDataDataContext;

            for (int iRow = StartRow; iRow <= totalRows; iRow++)
            {
                string blockName = values[iRow, 1];
                // Rows whose block is not in the flowsheet's block list get column A highlighted
                // with color index 36 and are skipped entirely.
                if (!AUActiveWorkbook.ActiveAUHelper.Blocks.Contains(blockName))
                {
                    this.Sheet.Range[string.Format("A{0}:A{1}", iRow, iRow)].Interior.ColorIndex = 36;
                    result = false;
                    continue;
                }
                // A valid row's column A is reset to 40, the body fill, clearing any earlier
                // highlight.
                this.Sheet.Range[string.Format("A{0}:A{1}", iRow, iRow)].Interior.ColorIndex = 40;

                string portName = values[iRow, 2];
                string legend = values[iRow, 3];
                string units = values[iRow, 5];

                for (int iPeriod = 1; iPeriod <= numPeriods; iPeriod++)
                {
                    double min = 0;
                    double max = 0;

                    // An empty Max cell marks an on/off row whose Min and Max were merged by
                    // MergeCells; its state text maps to Available 0 to 1, Must Be On 1 to 1, Not
                    // Available 0 to 0, and any other text leaves 0 to 0.
                    if (values[iRow, 7 + (iPeriod - 1) * 4] == null)
                    {
                        if (values[iRow, 6 + (iPeriod - 1) * 4] == "Available")
                        {
                            min = 0;
                            max = 1;
                        }
                        else if (values[iRow, 6 + (iPeriod - 1) * 4] == "Must Be On")
                        {
                            min = 1;
                            max = 1;
                        }
                        else if (values[iRow, 6 + (iPeriod - 1) * 4] == "Not Available")
                        {
                            min = 0;
                            max = 0;
                        }
                    }
                    else
                    {
                        // Otherwise both cells must convert to numbers; the first that fails is
                        // selected, reported and ends SendData with false, while periods submitted
                        // before it stay saved.
                        try
                        {
                            min = Convert.ToDouble(values[iRow, 6 + (iPeriod - 1) * 4]);
                        }
                        catch (Exception)
                        {
                            Range r = this.Sheet.Cells[iRow, 6 + (iPeriod - 1) * 4];
                            this.Sheet.Activate();
                            r.Select();
                            MessageBox.Show(string.Format("Value of cell {0} is not a number.", r.get_Address(false, false)),
                                ExcelUtility.MessageBoxTitle);
                            return false;
                        }
                        try
                        {
                            max = Convert.ToDouble(values[iRow, 7 + (iPeriod - 1) * 4]);
                        }
                        catch (Exception)
                        {
                            Range r = this.Sheet.Cells[iRow, 7 + (iPeriod - 1) * 4];
                            this.Sheet.Activate();
                            r.Select();
                            MessageBox.Show(string.Format("Value of cell {0} is not a number.", r.get_Address(false, false)),
                                ExcelUtility.MessageBoxTitle);
                            return false;
                        }
                    }

                    // The equipment port is found by block and port name; if none exists, columns
                    // A and B are highlighted and this period is skipped, so the lookup repeats
                    // for each period of the row.
                    var eqProp = db.tblEquipmentProperties.FirstOrDefault(x =>
                    x.EquipmentID == blockName && x.PortName == portName);

                    if (eqProp == null)
                    {
                        this.Sheet.Range[string.Format("A{0}:B{1}", iRow, iRow)].Interior.ColorIndex = 36;
                        profilesExist = false;
                        continue;
                    }

                    this.Sheet.Range[string.Format("A{0}:B{1}", iRow, iRow)].Interior.ColorIndex = 40;

                    // convert unit back to original
                    min = dbManager.Convert(this.GetInternalUnits(portName), units, min);
                    // Limits are converted with internal units first and the row's units second,
                    // the reverse of the reads in GetAvailabilityValues and GetDemandValues.
                    max = dbManager.Convert(this.GetInternalUnits(portName), units, max);

                    // update new value to database
                    eqProp.Legend = legend;

                    // The legend from column C is saved along with the limits, which go to the A1
                    // availability or D1 demand value row for this port and period.
                    if (this.ConstraintType == ConstraintTypes.Availability)
                    {
                        // Precondition: the port has an A1 map row and a value row for this
                        // period, as GetAvailabilityValues also requires.
                        var varId = db.tblAvailVarMaps.FirstOrDefault(x =>
                            x.AvailabilityProfileId == "A1" && x.EquipmentPropId == eqProp.ID).ID;

                        var profileData =
                            db.tblAvailabilityProfileValues.FirstOrDefault(x =>
                                x.AvailabilityVarId == varId && x.OrderNumber == iPeriod);

                        profileData.AvailabilityMin = min;
                        profileData.AvailabilityMax = max;
                    }
                    else if (this.ConstraintType == ConstraintTypes.Demand)
                    {
                        // Precondition: the port has a D1 map row and a value row for this period,
                        // as GetDemandValues also requires.
                        var varId = db.tblDemandVarMaps.FirstOrDefault(x =>
                            x.DemandProfileId == "D1" && x.EquipmentPropId == eqProp.ID).ID;

                        var profileData =
                            db.tblDemandProfileValues.FirstOrDefault(x =>
                                x.DemandProfileVarId == varId && x.OrderNumber == iPeriod);

                        profileData.DemandMin = min;
                        profileData.DemandMax = max;
                    }

                    // Changes are submitted once per period, so each completed period is saved
                    // before the next is parsed.
                    db.SubmitChanges();
                }
            }

            // Both problems give the combined message, otherwise the one that occurred is shown;
            // the sheet is then activated so the highlights are visible.
            if (!result && !profilesExist)
            {
                MessageBox.Show("The highlighted profiles do not exist." + Environment.NewLine +
                                "1. The highlighted blocks do not exist in flowsheet." + Environment.NewLine +
                                "2. The highlighted profiles do not exist in database.", ExcelUtility.MessageBoxTitle);
            }
            else if (!result)
            {
                MessageBox.Show(@"The highlighted blocks do not exist in flowsheet.", ExcelUtility.MessageBoxTitle);
            }
            else if (!profilesExist)
            {
                MessageBox.Show(@"The highlighted profiles do not exist in database.", ExcelUtility.MessageBoxTitle);
            }

            if (!result || !profilesExist)
            {
                this.Sheet.Activate();
            }

            // Non-short-circuit AND of the two flags; true only when no block or profile was
            // missing.
            return result & profilesExist;
        }

        #endregion

        #region Events

        /// <summary>
        /// Change event in the worksheet
        /// </summary>
        /// <param name="Target">Changed cells</param>
        public void SheetChange(Range Target)
        {
            // Returns at once while the sheet itself is writing; the flag is raised below so the
            // undo, restore and writes that follow do not re-enter.
            if (this._isBusy) return; // In order to avoid event recursion problem

            this._isBusy = true;

            // An edit covering every row of the sheet is a whole-column change and is ignored.
            try
            {
                // ignore changes of whole columns
                if (Target.Rows.Count != this.Sheet.Rows.Count)
                {
                    // check column length
                    if (Target.Columns.Count == this.Sheet.Columns.Count)
                    {
                        // An edit spanning every column is a whole-row operation: a used-row count
                        // different from _totalRows means rows were inserted or deleted and the
                        // task pane resynchronises profiles, while an equal count is handled as a
                        // reorder.
                        int totalRows = this.Sheet.UsedRange.Rows.Count;

                        if (totalRows != this._totalRows)
                        {
                            (Globals.ThisAddIn.ActiveCustomTaskPane.Control as ProfileDefinition)?.SyncProfiles();
                        }
                        else
                        {
                            (Globals.ThisAddIn.ActiveCustomTaskPane.Control as ProfileDefinition)?.ReorderProfiles();
                        }

                        // The new count becomes the baseline for the next row operation.
                        this._totalRows = totalRows;
                    }
                    else
                    {
                        // For cell edits, the edited values are captured first, then Undo is used
                        // to read the values they replaced.
                        object redoValues = null;

                        // redo temporary values for undo
                        if (Target.Columns.Count == 1 && Target.Rows.Count == 1)
                        {
                            // A single cell's Value is not an array, so it is wrapped in a 2×2
                            // array at [1,1], the index where Value2 arrays of larger ranges
                            // start.
                            redoValues = new object[2, 2];
                            ((object[,])redoValues)[1, 1] = Target.Value;
                        }
                        else
                        {
                            redoValues = Target.Value2;
                        }

                        // Variables to restore data validation
                        Globals.ThisAddIn.Application.ScreenUpdating = false;
                        // The active cell is saved so the selection can be put back after the two
                        // Undo calls; screen updating is off during them.
                        Range origSelection = Globals.ThisAddIn.Application.ActiveCell;
                        
                        // undo to get original data
                        Globals.ThisAddIn.Application.Undo();
                        
                        object[,] beforeValue = null;
                        // Values read after the first Undo are the cell contents before the user's
                        // edit.
                        if (Target.Columns.Count == 1 && Target.Rows.Count == 1)
                        {
                            beforeValue = new object[2, 2];
                            ((object[,])beforeValue)[1, 1] = Target.Value2;
                        }
                        else
                        {
                            beforeValue = Target.Value2;
                        }

                        // Reset the change and store the change information.
                        Globals.ThisAddIn.Application.Undo();
                        // The second Undo call reverses the first, putting the user's edit back,
                        // before the saved cell is selected again.
                        origSelection.Select();
                        Globals.ThisAddIn.Application.ScreenUpdating = true;

                        // Cells are handled column by column; isMsgBoxDisplayed allows one warning
                        // per column for rejected block or port changes.
                        for (int iCol = 1; iCol <= Target.Columns.Count; iCol++)
                        {
                            var isMsgBoxDisplayed = true;
                            var iRealCol = Target.Column + iCol - 1;

                            for (int iRow = 1; iRow <= Target.Rows.Count; iRow++)
                            {
                                var iRealRow = Target.Row + iRow - 1;
                                var redoValue = ((object[,]) redoValues)[iRow, iCol];
                                var beforeVal = beforeValue[iRow, iCol];
                                Range cell = this.Sheet.Cells[Target.Row + iRow - 1, Target.Column + iCol - 1];

                                // Rows below the last profile row are not handled; break ends only
                                // this column's row loop.
                                if (iRealRow > _totalRows) break;

                                // Block and port columns are read-only: a changed value is written
                                // back to its previous one.
                                if (iRealCol <= 2)
                                {
                                    // Cell values are compared by value, so an equal value
                                    // pasted over the cell is no change.
                                    if (!Equals(redoValue, beforeVal))
                                    {
                                        cell.Value = beforeVal;

                                        if (isMsgBoxDisplayed)
                                        {
                                            // The offset moves to row StartRow - 2, two rows above
                                            // the first data row, to take the column caption for
                                            // the message.
                                            MessageBox.Show(string.Format("{0} change is not allowed.", 
                                                cell.get_Offset(StartRow - cell.Row - 2, 0).Value), 
                                                ExcelUtility.MessageBoxTitle);

                                            isMsgBoxDisplayed = false;
                                        }
                                    }
                                }
                                else if (iRealCol == 3)
                                {
                                    // Legend, area and units edits are saved through their
                                    // handlers with the edited text; units also receive the
                                    // previous text so values can be converted.
                                    this.OnLegendChanged(cell, ((object[,])redoValues)[iRow, iCol]?.ToString());
                                }
                                else if (iRealCol == 4)
                                {
                                    this.OnAreaChanged(cell, ((object[,])redoValues)[iRow, iCol]?.ToString());
                                }
                                else if (iRealCol == 5)
                                {
                                    this.OnUnitsChanged(cell, beforeValue[iRow, iCol]?.ToString(), ((object[,])redoValues)[iRow, iCol]?.ToString());
                                }
                                else if (!cell.HasFormula)
                                {
                                    // Any other column gets the edited value written again unless
                                    // the cell holds a formula.
                                    cell.Value2 = redoValue;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure restores screen updating and shows the message; the busy flag is
                // still cleared below because the exception is caught.
                Globals.ThisAddIn.Application.ScreenUpdating = true;
                MessageBox.Show(ex.Message, ExcelUtility.MessageBoxTitle);
            }

            this._isBusy = false;
        }

        /// <summary>
        /// Process legend change
        /// </summary>
        /// <param name="cell">Changed cell</param>
        /// <param name="legend">Legend</param>
        private void OnLegendChanged(Range cell, string legend)
        {
            // Legend is column C, so block and port sit two and one columns left; equipment IDs
            // are block and port joined by a dot, so B1 and Steam give B1.Steam.
            var blockName = cell.get_Offset(0, -2).Value;
            var portName = cell.get_Offset(0, -1).Value;
            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            var db = dbManager.ProfileDataDataContext;
            string id = string.Join(".", blockName, portName);

            var eqProp = db.tblEquipmentProperties.FirstOrDefault(x => x.ID == id);
            // An unknown port leaves the database unchanged.
            if (eqProp == null) return;

            eqProp.Legend = legend;

            db.SubmitChanges();
        }

        /// <summary>
        /// Process area change
        /// </summary>
        /// <param name="cell">Changed cell</param>
        /// <param name="areaName">Area name</param>
        private void OnAreaChanged(Range cell, string areaName)
        {
            // Area is column D, so block and port sit three and two columns left.
            var blockName = cell.get_Offset(0, -3).Value;
            var portName = cell.get_Offset(0, -2).Value;
            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            var db = dbManager.ProfileDataDataContext;
            string id = string.Join(".", blockName, portName);

            var eqProp = db.tblEquipmentProperties.FirstOrDefault(x => x.ID == id);
            if (eqProp == null) return;

            if (string.IsNullOrWhiteSpace(areaName))
            {
                // A cleared area is saved at once.
                eqProp.AreaName = null;
                db.SubmitChanges();
                return;
            }
            else
            {
                // An existing area name makes the port store that area's numeric ID.
                var area = db.tblAreas.FirstOrDefault(x => x.AreaName == areaName);
                if (area == null)
                {
                    // A new area gets the smallest positive integer not yet used as an ID; IDs 1,
                    // 2 and 4 give 3.
                    int val = 1;
                    var areaIds = db.tblAreas.Select(x => x.ID).ToArray();

                    if (areaIds.Length > 0)
                    {
                        while (areaIds.Contains(val.ToString()))
                            val++;
                    }

                    area = new tblArea
                    {
                        ID = val.ToString(),
                        AreaName = areaName,
                        AreaDescription = areaName
                    };

                    // The area is inserted and the port linked to it in one submit.
                    db.tblAreas.InsertOnSubmit(area);

                    eqProp.AreaName = val;

                    db.SubmitChanges();

                    // refresh area drop downs in availability and demand sheets
                    var areas = db.tblAreas.Select(x => x.AreaName).ToArray();
                    // Both profile sheets get new area drop-downs in the changed cell's column for
                    // all their profile rows, so the new name can be chosen there too; the return
                    // skips the final submit, already done.
                    foreach (var sheet in new ProfileSheet[]
                    {
                        AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet,
                        AUActiveWorkbook.ActiveAUSheets.DemandSheet
                    })
                    {
                        if (sheet.Sheet == null) continue;

                        for (int i = sheet.StartRow; i <= sheet.LastRow; i++)
                        {
                            ExcelUtility.AddDropDownList(sheet.Sheet.Cells[i, cell.Column], areas, false);
                        }
                    }
                    
                    return;
                }

                eqProp.AreaName = int.Parse(area.ID);
            }

            db.SubmitChanges();
        }

        /// <summary>
        /// Area renamed
        /// </summary>
        /// <param name="oldName">Old name</param>
        /// <param name="newName">New name</param>
        internal void OnAreaRenamed(string oldName, string newName)
        {
            // Renames by old name; SubmitChanges runs even when no area matched.
            var db = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;

            var area = db.tblAreas.FirstOrDefault(x => x.AreaName == oldName);
            if (area != null)
            {
                area.AreaName = newName;
            }

            db.SubmitChanges();
        }

        /// <summary>
        /// Area deleted
        /// </summary>
        /// <param name="areaName">Area name</param>
        internal void OnAreaDeleted(string areaName)
        {
            // Deleting an area also clears the area of each equipment property that pointed at its
            // ID, in the same submit.
            var db = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;

            var area = db.tblAreas.FirstOrDefault(x => x.AreaName == areaName);
            if (area != null)
            {
                db.tblAreas.DeleteOnSubmit(area);

                foreach (var eqProp in db.tblEquipmentProperties.Where(x => x.AreaName.ToString() == area.ID))
                {
                    eqProp.AreaName = null;
                }
            }

            db.SubmitChanges();
        }

        /// <summary>
        /// Process unit change
        /// </summary>
        /// <param name="cell">current cell</param>
        /// <param name="oldUnits">old unit</param>
        /// <param name="units">unit</param>
        private void OnUnitsChanged(Range cell, string oldUnits, string units)
        {
            // Units is column E, so block and port sit four and three columns left.
            var blockName = (string)cell.get_Offset(0, -4).Value;
            var portName = (string)cell.get_Offset(0, -3).Value;
            var dbManager = AUActiveWorkbook.ActiveDatabaseManager;
            var db = dbManager.ProfileDataDataContext;
            // Values are converted only when old and new units have the same unit type, as
            // reported by the database manager.
            var id = string.Join(".", blockName, portName);

            // check if can convert
            if (dbManager.GetUnitsType(oldUnits) == dbManager.GetUnitsType(units))
            {
                var eqProp = db.tblEquipmentProperties.FirstOrDefault(x => x.ID == id);
                if (eqProp == null) return;

                var numPeriods = dbManager.GetNumPeriods();
                // Offset j + 4 × (i - 1) from the units column reaches period i's min, max, value
                // and shadow price; period 2 with j = 4 is offset 8, column M.
                for (int i = 1; i <= numPeriods; i++)
                {
                    // for each period, there are available start, available end, value, shadowprice
                    for (int j = 1; j <= 4; j++)
                    {
                        var currCell = cell.get_Offset(0, j + (i - 1) * 4);

                        // don't apply to cell which has formula inside
                        if (!currCell.HasFormula)
                        {
                            if (currCell.Value is double)
                            {
                                double val = currCell.Value;

                                // Shadow prices use the reciprocal conversion, as in Refresh, and
                                // prices at or below 1e-6 are left as they are; other numbers
                                // convert directly between the two units.
                                if (j == 4)
                                {
                                    if (val > 1e-6)
                                    {
                                        // shadow price = 1.0 / convert(units, original units, 1.0/shadow price)
                                        currCell.Value = (1.0 / dbManager.Convert(units, oldUnits, 1.0 / val));
                                    }
                                }
                                else
                                {
                                    currCell.Value = dbManager.Convert(units, oldUnits, val);
                                }
                            }
                            else
                            {
                                // Non-numeric cells, such as On/Off text, state strings or empty
                                // cells, are logged as errors and left unchanged.
                                AUActiveWorkbook
                                    .ActiveAUSheets
                                    .ErrorAndWarningsSheet
                                    .LogError("Cell " + currCell.get_AddressLocal() + " isn't a number.");
                            }
                        }
                        else
                        {
                            // Formula cells are skipped with an information entry.
                            AUActiveWorkbook
                                    .ActiveAUSheets
                                    .ErrorAndWarningsSheet
                                    .LogInformation("Cell " + currCell.get_AddressLocal() + " contains formula, so the value isn't converted.");
                        }
                    }
                }

                // The new units are stored only after all the row's cells have been handled.
                eqProp.UnitsId = units;

                db.SubmitChanges();
            }
            else
            {
                // Mismatched unit types: the cell is cleared, its drop-down rebuilt from the list
                // for the old units, and the old units written back.
                MessageBox.Show("Unit type of " + blockName + "." + portName + " is not consistent.", ExcelUtility.MessageBoxTitle);
                cell.Value = null;
                ExcelUtility.AddDropDownList(cell, dbManager.GetUnitsList(oldUnits), true);
                cell.Value = oldUnits;
            }
        }

        /// <summary>
        /// Selection change
        /// </summary>
        /// <param name="Target">Current selection</param>
        public void SheetSelectionChange(Range Target)
        {
            // Takes the used-row count as the baseline when PopulateSheet has not set one.
            if (_totalRows == 0)
            {
                _totalRows = this.Sheet.UsedRange.Rows.Count;
            }
        }

        /// <summary>
        /// Refresh area columns
        /// </summary>
        internal void RefreshAreaColumns()
        {
            if (this.Sheet == null) return;

            // A sheet with no profiles gives an empty list, so nothing is written.
            var oldProfiles = this.ToList<ProfileModel>() ?? new List<ProfileModel>();

            var db = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;
            var areas = db.tblAreas.Select(x => x.AreaName).ToArray();

            // The nth profile read from the sheet is written to row StartRow + n.
            int r = StartRow;
            foreach (var profile in oldProfiles)
            {
                string blockName = profile.BlockName;
                string portName = profile.PortName;
                var id = string.Join(".", blockName, portName);

                var eqProp = db.tblEquipmentProperties.FirstOrDefault(x => x.ID == id);
                // The area name is looked up by the ID stored on the equipment property; a port
                // with no area, or with no equipment property, gets an empty area cell.
                if (eqProp != null && eqProp.AreaName != null)
                {
                    this.Sheet.Cells[r, 4].Value = db.tblAreas.FirstOrDefault(x => x.ID == eqProp.AreaName.ToString()).AreaName;
                }
                else
                {
                    this.Sheet.Cells[r, 4].Value = null;
                }

                // The drop-down is rebuilt with the current area names for each profile row.
                ExcelUtility.AddDropDownList(this.Sheet.Cells[r, 4], areas, false);
                r++;
            }
        }

        #endregion
    }
}
