/*
 * Lets the user edit a list of optimisation periods, each a start date, start time and length, in
 * a grid, and writes them to the demand, profile, tariff and interface databases. Load fills the
 * grid from period set "1" of tblPeriods and ticks the consecutive box only if each stored period
 * ends where the next begins. While that box is ticked, every row after the first takes its start
 * from the previous row's end through CalculateEndTime, which reads the length in the unit picked
 * in a combo box laid over the length column's header. OK runs CheckEndTimes on every row; if all
 * pass, SyncPeriods replaces the stored periods and RefreshEditors adds or removes per-period
 * profile and tariff values, then rebuilds the open Excel sheets.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Drawing;
using Size = System.Drawing.Size;
using System.Linq;
using System.Windows.Forms;
using PriraRix.LinqToSQL.DemandData;
using PriraRix.LinqToSQL.ProfileData;
using PriraRix.LinqToSQL.TariffData;
using PriraRix.LinqToSQL.Interface;
using tblPeriod = PriraRix.LinqToSQL.ProfileData.tblPeriod;

namespace PriraRix.Forms
{
    /// <summary>
    /// Dialog for setting up the optimisation periods
    /// </summary>
    public partial class OptimizationPeriodDefinition : Form
    {
        /// <summary>
        /// Unit for every value in the PeriodLength column; it is hosted inside the grid and sits
        /// in that column's header cell.
        /// </summary>
        private ComboBox _unitsBox;
        /// <summary>
        /// One shared picker, moved over whichever start date or start time cell is entered,
        /// because those columns are read-only in the grid itself.
        /// </summary>
        private DateTimePicker _datePicker;
        /// <summary>
        /// Set once the start times have been recalculated for consecutive mode, and cleared by any
        /// cell edit made while the box is unticked, so ticking the box again recalculates only
        /// after such an edit.
        /// </summary>
        private bool _isConsecutive = false;
        /// <summary>
        /// Period set read by Load and rewritten by SyncPeriods; it is also concatenated unquoted
        /// into the tblPeriods delete command.
        /// </summary>
        private readonly String DefaultPeriodSetID = "1";

        /// <summary>
        /// Creates the <see cref="OptimizationPeriodDefinition"/> object.
        /// </summary>
        public OptimizationPeriodDefinition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads the data on form initialise.
        /// </summary>
        private void OptimizationPeriodDefinition_Load(object sender, EventArgs e)
        {
            // Top alignment leaves the lower half of the header free for the units combo box.
            PeriodsView.Columns["PeriodLength"].HeaderCell.Style.Alignment = DataGridViewContentAlignment.TopCenter;

            _unitsBox = new ComboBox();
            _unitsBox.Items.AddRange(new object[] { "Minute", "Hour", "Day", "Week", "Month", "Year" });
            // Lengths loaded below are whole hours converted from the stored timestamps, so "Hour"
            // must be the starting unit for them to read correctly.
            _unitsBox.SelectedItem = "Hour";
            _unitsBox.DropDownStyle = ComboBoxStyle.DropDownList;
            _unitsBox.Visible = true;
            _unitsBox.SelectedIndexChanged += unitsBox_SelectedIndexChanged;
            PeriodsView.Controls.Add(_unitsBox);

            // The combo box is placed only after it has been added to the grid, because its
            // position comes from the grid's header rectangle.
            ResizeUnitsLocation();

            _datePicker = new DateTimePicker();
            PeriodsView.Controls.Add(_datePicker);
            _datePicker.Visible = false;
            _datePicker.TextChanged += datePicker_TextChanged;

            // Only the period set read here is rewritten by SyncPeriods.
            var periods = from p in AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext.tblPeriods
                          where p.PeriodSet == DefaultPeriodSetID
                          orderby p.OrderNumber
                          select p;
            // SyncPeriods writes tblPeriods by direct commands, so the rows this context loaded at
            // an earlier opening are read again from the database.
            AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext.Refresh(RefreshMode.OverwriteCurrentValues, periods);
            // Stays true for zero or one period, since the gap check needs a previous period.
            bool consecutive = true;
            tblPeriod prevPeriod = null;
            foreach (tblPeriod period in periods)
            {
                // Timestamps are kept in UTC (SyncPeriods converts with ToUniversalTime), so they
                // are shown in local time.
                DateTime start = period.TsBegin.Value.ToLocalTime();
                DateTime end = period.TsEnd.Value.ToLocalTime();
                PeriodsView.Rows.Add(period.OrderNumber, start.ToShortDateString(), start.ToString("HH:mm"),
                                     (end - start).TotalHours);
                // Example: a period ending at 10:00 followed by one beginning at 11:00 makes the
                // whole set non-consecutive.
                if (prevPeriod != null && prevPeriod.TsEnd != period.TsBegin)
                {
                    consecutive = false;
                }
                prevPeriod = period;
            }
            // If this unticks the box, its handler only whitens the cells; the grid values are
            // left as loaded.
            IsConsecutive.Checked = consecutive;

            ResetCellBackColor();

            // Attached only after the rows are loaded, so filling the grid does not trigger a
            // start time recalculation.
            PeriodsView.CellValueChanged += PeriodsView_CellValueChanged;

            // Set before ValueChanged is attached, so matching the count to the loaded rows adds
            // or removes no rows.
            NumberOfPeriods.Value = periods.Count();
            NumberOfPeriods.Minimum = decimal.One;
            NumberOfPeriods.ValueChanged += NumberOfPeriods_ValueChanged;
        }

        /// <summary>
        /// Handles the selected index change for the units combo box .
        /// </summary>
        private void unitsBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsConsecutive.Checked)
            {
                ResetConsecutiveStartTime();
            }
        }

        /// <summary>
        /// Handles the text changes in the time picker.
        /// </summary>
        private void datePicker_TextChanged(object sender, EventArgs e)
        {
            // Writing the cell raises CellValueChanged, which recalculates the later start times
            // when the box is ticked.
            PeriodsView.CurrentCell.Value = _datePicker.Text;
        }

        /// <summary>
        /// Handles number of periods changes.
        /// </summary>
        private void NumberOfPeriods_ValueChanged(object sender, EventArgs e)
        {
            // Rows are added or removed only at the end of the grid, so existing periods keep
            // their values.
            int newRows = (int)NumberOfPeriods.Value;
            int oldRows = PeriodsView.Rows.Count;
            if (oldRows < newRows)
            {
                for (int i = oldRows + 1; i <= newRows; i++)
                {
                    // CalculateEndTime takes a 1-based row, so i - 1 is the row just above the new
                    // one. Example: if row 3 starts at 08:00 with length 2 in "Hour", row 4 starts
                    // at 10:00 with length 1.
                    DateTime nextPeriod = CalculateEndTime(i - 1);
                    PeriodsView.Rows.Add(i.ToString(), nextPeriod.ToShortDateString(), nextPeriod.ToString("HH:mm"), 1);
                    if (IsConsecutive.Checked)
                    {
                        // In consecutive mode the new row's start is derived, so it is shaded like
                        // the other derived cells.
                        PeriodsView.Rows[i - 1].Cells[1].Style = new DataGridViewCellStyle { BackColor = Color.LightGray };
                        PeriodsView.Rows[i - 1].Cells[2].Style = new DataGridViewCellStyle { BackColor = Color.LightGray };
                    }
                }
            }
            else
            {
                // Removing from the last row backwards keeps the lower indexes valid while the
                // loop runs.
                for (int i = oldRows; i > newRows; i--)
                {
                    PeriodsView.Rows.RemoveAt(i - 1);
                }
            }
            // The columns fill the grid's width and the vertical scroll bar can appear or go as
            // rows change, so the header cell may have moved or changed width.
            ResizeUnitsLocation();
        }

        private void ResizeUnitsLocation()
        {
            // Row index -1 gives the header cell of column 3, the PeriodLength column.
            Point unitPoint = PeriodsView.GetCellDisplayRectangle(3, -1, true).Location;
            Size unitSize = PeriodsView.Columns[3].HeaderCell.Size;
            // Integer arithmetic: a 140 pixel wide header gives a combo box 140 / 5 * 3 = 84
            // pixels wide.
            _unitsBox.Size = new Size(unitSize.Width / 5 * 3, unitSize.Height / 3);
            // Starting a fifth of the width in centres the three-fifths-wide box (28 + 84 + 28 =
            // 140 in that example); starting just under half the height keeps it below the header
            // text.
            _unitsBox.Location = new Point(unitPoint.X + unitSize.Width / 5, unitPoint.Y + unitSize.Height / 2 - 1);
        }

        /// <summary>
        /// Takes a 1-based row number and returns that row's start plus its length in the selected
        /// unit. It throws if the date, time or length cannot be parsed, or if the result passes
        /// the DateTime range; CheckEndTimes relies on that.
        /// </summary>
        private DateTime CalculateEndTime(int row)
        {
            DateTime newEndDateTime =
                DateTime.Parse(PeriodsView.Rows[row - 1].Cells[1].Value.ToString() + " " + PeriodsView.Rows[row - 1].Cells[2].Value.ToString());
            string unit = _unitsBox.SelectedItem.ToString();
            // Lengths read back in hours may hold a fraction, e.g. 0.5 for 30 minutes.
            double period = Convert.ToDouble(PeriodsView.Rows[row - 1].Cells[3].Value);
            // Example: a start of 22:00 with length 3 in "Hour" ends at 01:00 the next day. For
            // "Month" and "Year" the length is rounded to a whole number, with halves going to the
            // even value, so 2.5 adds 2.
            if (unit == "Minute") newEndDateTime = newEndDateTime.AddMinutes(period);
            else if (unit == "Hour") newEndDateTime = newEndDateTime.AddHours(period);
            else if (unit == "Day") newEndDateTime = newEndDateTime.AddDays(period);
            else if (unit == "Week") newEndDateTime = newEndDateTime.AddDays(period * 7);
            else if (unit == "Month") newEndDateTime = newEndDateTime.AddMonths(Convert.ToInt32(period));
            else if (unit == "Year") newEndDateTime = newEndDateTime.AddYears(Convert.ToInt32(period));

            return newEndDateTime;
        }

        /// <summary>
        /// Only the first row's start, or any row's start when the box is unticked, can be edited;
        /// in consecutive mode later starts are derived.
        /// </summary>
        private void PeriodsView_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && (!IsConsecutive.Checked || e.RowIndex == 0))
            {
                Rectangle cellRect = PeriodsView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                _datePicker.Size = new Size(cellRect.Width, cellRect.Height);
                _datePicker.Location = new Point(cellRect.X, cellRect.Y);
                _datePicker.Format = DateTimePickerFormat.Short;
                _datePicker.ShowUpDown = false;
                // Assigning Text raises TextChanged, which writes the same value back into the
                // cell.
                _datePicker.Text = PeriodsView.CurrentCell.Value.ToString();
                _datePicker.Visible = true;
            }
            else if (e.ColumnIndex == 2 && (!IsConsecutive.Checked || e.RowIndex == 0))
            {
                Rectangle cellRect = PeriodsView.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                _datePicker.Size = new Size(cellRect.Width, cellRect.Height);
                _datePicker.Location = new Point(cellRect.X, cellRect.Y);
                _datePicker.Format = DateTimePickerFormat.Custom;
                _datePicker.CustomFormat = "HH:mm";
                _datePicker.ShowUpDown = true;
                _datePicker.Text = PeriodsView.CurrentCell.Value.ToString();
                _datePicker.Visible = true;
            }
        }

        /// <summary>
        /// The picker is hidden on leaving any cell; CellEnter shows it again only over an editable
        /// start cell.
        /// </summary>
        private void PeriodsView_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
            _datePicker.Visible = false;
        }

        private void PeriodsView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // A cleared length becomes 1; that assignment raises this event once more with a
            // non-blank value.
            if (e.ColumnIndex == 3 && (String.IsNullOrWhiteSpace(PeriodsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString())))
            {
                PeriodsView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 1;
            }
            if (IsConsecutive.Checked)
            {
                ResetConsecutiveStartTime();
            }
            else
            {
                // Marks that ticking the box again has to recalculate the start times.
                _isConsecutive = false;
            }
        }

        private void IsConsecutive_CheckedChanged(object sender, EventArgs e)
        {
            // Skips the recalculation when no cell has been edited since the last one.
            if (IsConsecutive.Checked && !_isConsecutive)
            {
                ResetConsecutiveStartTime();
                _isConsecutive = true;
            }
            // Shading runs on both ticking and unticking the box, so derived cells turn grey and
            // editable ones white.
            ResetCellBackColor();
        }

        private void ResetConsecutiveStartTime()
        {
            // Rows are updated in order, so each row reads the previous row's end after that row
            // has already been moved.
            for (int i = 2; i <= PeriodsView.Rows.Count; i++)
            {
                DateTime dt = CalculateEndTime(i - 1);
                // Each write raises CellValueChanged, which calls this again; writing only changed
                // values ends that recursion.
                if (!Equals(PeriodsView.Rows[i - 1].Cells[1].Value, dt.ToShortDateString()))
                    PeriodsView.Rows[i - 1].Cells[1].Value = dt.ToShortDateString();
                if (!Equals(PeriodsView.Rows[i - 1].Cells[2].Value, dt.ToString("HH:mm")))
                    PeriodsView.Rows[i - 1].Cells[2].Value = dt.ToString("HH:mm");
            }
        }

        private void ResetCellBackColor()
        {
            // Starts at the second row because the first row's start can always be edited and is
            // never shaded.
            for (int i = 2; i <= PeriodsView.Rows.Count; i++)
            {
                if (IsConsecutive.Checked)
                {
                    PeriodsView.Rows[i - 1].Cells[1].Style = new DataGridViewCellStyle { BackColor = Color.LightGray };
                    PeriodsView.Rows[i - 1].Cells[2].Style = new DataGridViewCellStyle { BackColor = Color.LightGray };
                }
                else
                {
                    PeriodsView.Rows[i - 1].Cells[1].Style = new DataGridViewCellStyle { BackColor = Color.White };
                    PeriodsView.Rows[i - 1].Cells[2].Style = new DataGridViewCellStyle { BackColor = Color.White };
                }
            }
        }

        private void OptimizationPeriodDefinition_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Replaces every stored period with the grid's rows. Demand and tariff changes are queued
        /// and submitted at the end, while the tblPeriods and Optinput changes run immediately as
        /// commands.
        /// </summary>
        private void SyncPeriods()
        {
            // Read before anything is deleted, so RefreshEditors knows how many periods existed
            // before.
            int prevNumPeriods = AUActiveWorkbook.ActiveDatabaseManager.GetNumPeriods();
            int newNumPeriods = (int)NumberOfPeriods.Value;

            var interfaceDB = AUActiveWorkbook.ActiveDatabaseManager.InterfaceDataContext;
            var demandDataDB = AUActiveWorkbook.ActiveDatabaseManager.DemandDataDataContext;
            demandDataDB.Periods.DeleteAllOnSubmit(demandDataDB.Periods);
            demandDataDB.PeriodSets.DeleteAllOnSubmit(demandDataDB.PeriodSets);
            var profileDataDB = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;
            profileDataDB.ExecuteCommand("delete from tblPeriods where PeriodSet=" + DefaultPeriodSetID);
            var tariffDataDB = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            tariffDataDB.Periods.DeleteAllOnSubmit(tariffDataDB.Periods);
            for (int i = 1; i <= newNumPeriods; i++)
            {
                // Despite the names, `end` holds the row's start and `start` its end.
                DateTime end = DateTime.Parse(PeriodsView.Rows[i - 1].Cells[1].Value.ToString() + " " + PeriodsView.Rows[i - 1].Cells[2].Value.ToString());
                end = end.ToUniversalTime();
                DateTime start = CalculateEndTime(i);
                start = start.ToUniversalTime();
                // Example: a row starting at 08:00 with length 90 in "Minute" stores 1.5 hours.
                double totalHours = (start - end).TotalHours;

                demandDataDB.Periods.InsertOnSubmit(new PriraRix.LinqToSQL.DemandData.Period()
                {
                    PeriodID = String.Format("Period{0}", i),
                    PeriodNo = i,
                    PeriodLength = totalHours,
                    PeriodSetID = DefaultPeriodSetID
                });
                if (i == 1)
                {
                    // A single period set record is written, holding the count and the first
                    // period's start.
                    demandDataDB.PeriodSets.InsertOnSubmit(new PriraRix.LinqToSQL.DemandData.PeriodSet()
                    {
                        PeriodSetID = "P1",
                        NoOfPeriods = newNumPeriods,
                        StartTime = end
                    });
                }
                // The row's length is stored as both the minimum and the maximum for that period
                // in Optinput.
                interfaceDB.ExecuteCommand("update Optinput set Min={0}, Max={1} where DataType='Length' and TimePeriod={2}",
                                           totalHours, totalHours, i);
                // Runs on every loop pass, after each Optinput update.
                AUActiveWorkbook.ActiveDatabaseManager.ReLoadInterface();
                profileDataDB.ExecuteCommand(
                    "insert into tblPeriods values({0},{1},{2},{3},'D1',{4},{5})",
                    String.Format("Period{0}.{1}", i, DefaultPeriodSetID),
                    String.Format("{0} - {1}", end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss")),
                    end.ToString("yyyy-MM-dd HH:mm:ss"), start.ToString("yyyy-MM-dd HH:mm:ss"), DefaultPeriodSetID, i);
                tariffDataDB.Periods.InsertOnSubmit(new PriraRix.LinqToSQL.TariffData.Period()
                {
                    ID = String.Format("Period{0}",i),
                    Description = String.Format("{0} - {1}",end,start),
                    TsBegin = end,
                    TsEnd = start,
                    PeriodSet = DefaultPeriodSetID,
                    OrderNumber = i
                });
            }
            // Queued deletes and inserts reach the database only here; the tblPeriods command has
            // already run.
            demandDataDB.SubmitChanges();
            tariffDataDB.SubmitChanges();
            profileDataDB.SubmitChanges();

            RefreshEditors(prevNumPeriods, newNumPeriods);
        }

        /// <summary>
        /// Adds or removes per-period availability, demand and tariff values so each exists for
        /// periods 1 to newPeriodsCount, then commits and rebuilds the Excel sheets.
        /// </summary>
        private void RefreshEditors(int oldPeriodsCount, int newPeriodsCount)
        {
            ProfileDataDataContext profileDataDB = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;
            if (newPeriodsCount < oldPeriodsCount)
            {
                // Availability and demand values past the new last period are removed.
                profileDataDB.tblAvailabilityProfileValues.DeleteAllOnSubmit(
                    profileDataDB.tblAvailabilityProfileValues.Where(x => x.OrderNumber > newPeriodsCount));
                profileDataDB.tblDemandProfileValues.DeleteAllOnSubmit(
                    profileDataDB.tblDemandProfileValues.Where(x => x.OrderNumber > newPeriodsCount));
            }
            else if (newPeriodsCount > oldPeriodsCount)
            {
                // Each property of ProfileType 107 gets an availability row for every added
                // period, with its default minimum and maximum.
                var availabilityVariables = profileDataDB.tblEquipmentProperties.Where(x => x.ProfileType == 107);
                foreach (var variable in availabilityVariables)
                {
                    for (int i = oldPeriodsCount + 1; i <= newPeriodsCount; i++)
                    {
                        profileDataDB.tblAvailabilityProfileValues.InsertOnSubmit(new tblAvailabilityProfileValue()
                                                                                      {
                                                                                          AvailabilityVarId = variable.ID + ".A1",
                                                                                          OrderNumber = i,
                                                                                          AvailabilityMin = variable.DefaultValueMin,
                                                                                          AvailabilityMax = variable.DefaultValueMax
                                                                                      });
                    }
                }
                // Each property of ProfileType 108 gets a demand row the same way.
                var demandVariables = profileDataDB.tblEquipmentProperties.Where(x => x.ProfileType == 108);
                foreach (var variable in demandVariables)
                {
                    for (int i = oldPeriodsCount + 1; i <= newPeriodsCount; i++)
                    {
                        profileDataDB.tblDemandProfileValues.InsertOnSubmit(new tblDemandProfileValue { DemandProfileVarId = variable.ID + ".D1", OrderNumber = i, DemandMin = variable.DefaultValueMin, DemandMax = variable.DefaultValueMax });
                    }
                }
            }
            profileDataDB.SubmitChanges();
            TariffDataDataContext tariffDataDB = AUActiveWorkbook.ActiveDatabaseManager.TariffDataDataContext;
            if (newPeriodsCount < oldPeriodsCount)
            {
                // PeriodID is text, so it is compared as a number: period 10 is past 9.
                tariffDataDB.ProfileValues.DeleteAllOnSubmit(tariffDataDB.ProfileValues.AsEnumerable().Where(x => int.Parse(x.PeriodID) > newPeriodsCount));
            }
            else if (newPeriodsCount > oldPeriodsCount)
            {
                // Only tiers marked as time dependent get tariff values per period, and new ones
                // start at zero cost.
                var timeDependantTiers = tariffDataDB.Tiers.Where(x => x.TimeDependant == 1);
                foreach (var tier in timeDependantTiers)
                {
                    for (int i = oldPeriodsCount + 1; i <= newPeriodsCount; i++)
                    {
                        tariffDataDB.ProfileValues.InsertOnSubmit(new ProfileValue()
                        {
                            ID = string.Join(".", new object[] { tier.TierID, i }),
                            TierID = tier.TierID,
                            PeriodID = i.ToString(),
                            VariableCost = 0,
                            FixedCost = 0
                        });
                    }
                }
            }
            tariffDataDB.SubmitChanges();
            // Runs only after both contexts have been submitted.
            AUActiveWorkbook.ActiveDatabaseManager.CommitData();

            //Refresh Editor
            ExcelUtility.DisableUpdate();

            // The active window's gridline setting is kept and put back after the sheets are
            // rebuilt.
            bool originalShowGridlines = Globals.ThisAddIn.Application.ActiveWindow.DisplayGridlines;

            // Availability and demand sheets list one entry per period, so they are rebuilt only
            // when the count changed.
            if(newPeriodsCount != oldPeriodsCount)
            {
                if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.Name))
                {
                    AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.PopulateSheet();
                }
                if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.DemandSheet.Name))
                {
                    AUActiveWorkbook.ActiveAUSheets.DemandSheet.PopulateSheet();
                }
            }

            // The cost summary and results sheets are rebuilt on every save, because lengths and
            // times may have changed with the count unchanged.
            if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.Name))
            {
                AUActiveWorkbook.ActiveAUSheets.EnergyCostSummarySheet.PopulateSheet();
            }
            if (ExcelUtility.IsSheetExist(AUActiveWorkbook.ActiveAUSheets.MPResultsSheet.Name))
            {
                AUActiveWorkbook.ActiveAUSheets.MPResultsSheet.PopulateSheet();
            }


            Globals.ThisAddIn.Application.ActiveWindow.DisplayGridlines = originalShowGridlines;
            ExcelUtility.EnableUpdate();
            // Assigning false hands the status bar back to Excel's own text.
            Globals.ThisAddIn.Application.StatusBar = false;
        }

        private void PeriodsView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            TextBox tb = e.Control as TextBox;

            // Typing limits are applied only to the PeriodLength column.
            if (tb != null && PeriodsView.CurrentCell.ColumnIndex == 3)
            {
                tb.KeyPress += Tb_KeyPress;
            }
        }

        /// <summary>
        /// Ctrl+V passes through, so pasted text is not filtered here; CheckEndTimes rejects a
        /// length that does not convert to a number.
        /// </summary>
        private void Tb_KeyPress(object sender, KeyPressEventArgs e)
        {
            //check key.KeyChar is a digit or an allowed control key and set Handled to true if no
            if (!Char.IsDigit(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != (char)1 && e.KeyChar != (char)3 && e.KeyChar != (char)22) //8.BackSpace 1.CTRL_A 3.CTRL_C 22.CTRL_V
                e.Handled = true;
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // Nothing is written unless every row passes.
            if (!CheckEndTimes()) return;

            Globals.ThisAddIn.Application.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlWait;
            SyncPeriods();
            Globals.ThisAddIn.Application.Cursor = Microsoft.Office.Interop.Excel.XlMousePointer.xlDefault;

            // Setting DialogResult closes a dialog that was shown modally.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Returns false and shows a message naming the first row whose date, time or length fails
        /// to parse, or whose end passes the DateTime range.
        /// </summary>
        private bool CheckEndTimes()
        {
            int maxRow = 1;

            try
            {
                foreach (DataGridViewRow row in PeriodsView.Rows)
                {
                    // the 1-based period this row's checks are for
                    maxRow = row.Index + 1;
                    DateTime.Parse(row.Cells[1].Value.ToString() + " " + row.Cells[2].Value.ToString());
                    Convert.ToDouble(row.Cells[3].Value.ToString());
                    // Called only for the exception it may throw. Example: a length of 20000 in
                    // "Year" takes the end past year 9999, so AddYears throws.
                    CalculateEndTime(row.Index + 1);
                }
            }
            catch (Exception)
            {
                // Every kind of failure gets the same end time message, naming the period that
                // maxRow was set to when the exception was thrown.
                MessageBox.Show(this, String.Format("End time of period {0} is greater than maximum allowed time.", maxRow));

                return false;
            }

            return true;
        }
    }
}
