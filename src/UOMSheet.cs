/*
 * Keeps a hidden units-of-measure table in a worksheet and answers unit lookups and conversions
 * from it. FormatHeader fills the sheet from a CSV embedded in the assembly and caches the cells
 * in the static _values array. ReloadData re-reads the used range into that cache. Most lookups
 * load the cache when it is null and then scan it by row, while GetUnitsTypeID,
 * GetAOLUnitsListFormula and GetUnitsFactors search the live sheet with Range.Find. A physical
 * quantity is tied to its units by a shared numeric type id, and each unit row carries a factor
 * and an offset that convert values through a common base.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using System.Reflection;
using System.Text;
namespace PriraRix
{
    internal class UOMSheet : AUSheet
    {
        /// <summary>
        /// Static, so every instance shares it. It holds the 1-based array that Excel returns from
        /// Value2, so [i, 3] means row i, column C. It stays null until FormatHeader or ReloadData
        /// fills it.
        /// </summary>
        private static object[,] _values;

        public UOMSheet() : base("UOM", 1) { }

        internal void ReloadData()
        {
            // Creates the sheet first when it does not exist yet, so Sheet is set before UsedRange
            // is read.
            if (Sheet == null)
            {
                AddSheet(true);
            }
            // Takes the whole used range, so the column indices used below line up only if the
            // table starts at A1.
            _values = Sheet.UsedRange.Value2;
        }

        protected override void FormatHeader()
        {
            Sheet.Visible = Excel.XlSheetVisibility.xlSheetHidden;
            using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("PriraRix.uom.csv"), Encoding.UTF8))
            {
                // Splits on each newline character separately; RemoveEmptyEntries drops the empty
                // pieces between CR and LF and any blank lines.
                string[] rows = sr.ReadToEnd().Split(Environment.NewLine.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
                int rowCount = rows.Length;
                // The column count comes from the first row, and rows are cut at every comma with
                // no quoting, so a field must not contain a comma and each row needs at least this
                // many fields.
                int columnCount = rows[0].Split(',').Length;
                object[,] vv = new object[rowCount, columnCount];
                for (int i = 0; i < rowCount; i++)
                {
                    string[] columns = rows[i].Split(',');
                    for (int j = 0; j < columnCount; j++)
                    {
                        vv[i, j] = columns[j];
                    }
                }
                Sheet.Range["A1"].Resize[rowCount, columnCount].Value2 = vv;
                // Reads the cells back instead of keeping vv, so the cache holds what Excel
                // stored; the lookups below expect ids, factors and offsets there as doubles, not
                // strings.
                _values = Sheet.Range["A1"].Resize[rowCount, columnCount].Value2;
                Sheet.UsedRange.Columns.AutoFit();
            }
        }


        public int GetUnitsTypeID(string unitType)
        {
            // Exact whole-cell match in column A; the value two columns to the right is cast to
            // int, and 0 means no match.
            Excel.Range found = Sheet.Range["A:A"].Find(unitType, Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
            if (found == null)
                return 0;

            return (int)found.Offset[0, 2].Value; // from column A offset by 2
        }

        /// <summary>
        /// Returns the sorted column L unit names for a quantity, or null for a blank or unknown
        /// quantity. The first pass finds the quantity in column C, ignoring case, and takes its
        /// type id from column D. The second pass collects every unit row whose column H id equals
        /// that id, skipping empty cells and the literal text NULL.
        /// </summary>
        public string[] GetAUUnitsList(string physicalQuantity)
        {
            if (string.IsNullOrWhiteSpace(physicalQuantity))
                return null;
            // Only the load is locked; once _values is set, the scans below read it without the
            // lock.
            lock (this)
            {
                if (_values == null)
                {
                    ReloadData();
                }
            }

            int rowCount = _values.GetLength(0);
            double? auTypeId = null;
            for (int i = 2; i <= rowCount; i++)
            {
                string quantity;
                // The quantity list ends at the first column C cell that is not text, so rows
                // below it are never checked.
                if ((quantity = _values[i, 3] as string) == null)
                    break;
                if (quantity.Equals(physicalQuantity, StringComparison.InvariantCultureIgnoreCase))
                {
                    auTypeId = (double)_values[i, 4];
                    break;
                }
            }

            if (!auTypeId.HasValue)
                return null;

            List<string> unitNames = new List<string>();
            for (int i = 2; i <= rowCount; i++)
            {
                double typeId;
                // Unit rows end at the first column H cell that is not a number.
                if (!((_values[i, 8]) is double))
                    break;

                typeId = (double)_values[i, 8];
                if (typeId == auTypeId)
                {
                    string unit = _values[i, 12] as string;
                    if (unit != null && unit != "NULL")
                        unitNames.Add(unit);
                }
            }

            // Sorts with the default string comparer; duplicate names are kept.
            return unitNames.OrderBy(x => x).ToArray();
        }

        /// <summary>
        /// Uses the same two passes as GetAUUnitsList but returns names from column G and has no
        /// NULL filter. A blank quantity gives the single entry Unitless instead of null, while an
        /// unknown quantity still gives null.
        /// </summary>
        public string[] GetAOLUnitsList(string physicalQuantity)
        {
            if (string.IsNullOrWhiteSpace(physicalQuantity))
                return new string[] { "Unitless" };
            lock (this)
            {
                if (_values == null)
                {
                    ReloadData();
                }
            }

            int rowCount = _values.GetLength(0);
            double? auTypeId = null;
            for (int i = 2; i <= rowCount; i++)
            {
                string quantity;
                if ((quantity = _values[i, 3] as string) == null)
                    break;
                if (quantity.Equals(physicalQuantity, StringComparison.InvariantCultureIgnoreCase))
                {
                    auTypeId = (double)_values[i, 4];
                    break;
                }
            }

            if (!auTypeId.HasValue)
                return null;

            List<string> unitNames = new List<string>();
            for (int i = 2; i <= rowCount; i++)
            {
                double typeId;
                if (!((_values[i, 8]) is double))
                    break;

                typeId = (double)_values[i, 8];
                if (typeId == auTypeId)
                {
                    string unit;
                    if ((unit = _values[i, 7] as string) != null)
                        unitNames.Add(unit);
                }
            }

            return unitNames.OrderBy(x => x).ToArray();
        }


        /// <summary>
        /// Returns a formula that points at the quantity's column G unit names rather than the
        /// names themselves. Column B is searched for the quantity and column D gives the type id.
        /// Column H is then searched forward for the first row with that id and backward for the
        /// last. With id 5 on rows 10 to 14 and a sheet named UOM, the result is =UOM!$G$10:$G$14,
        /// so rows sharing an id must be contiguous.
        /// </summary>
        public string GetAOLUnitsListFormula(string physicalQuantity)
        {
            if (Sheet == null)
            {
                AddSheet(true);
            }
            if (string.IsNullOrWhiteSpace(physicalQuantity))
            {
                return "Unitless";
            }
            Excel.Range found = Sheet.Range["B:B"].Find(physicalQuantity, Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
            if (found == null)
                return null;

            int typeID = (int)found.Offset[0, 2].Value; // from column B offset by 2

            int rowStart = 0;
            int rowEnd = 0;
            found = Sheet.Range["H:H"].Find(typeID, Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
            if (found == null)
                return null;
            rowStart = found.Row;

            // Searching backward from the default start wraps to the bottom of the column, so this
            // finds the last row with the id.
            found = Sheet.Range["H:H"].Find(typeID, Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Type.Missing, Excel.XlSearchDirection.xlPrevious, Type.Missing, Type.Missing, Type.Missing);
            if (found == null)
                return null;
            rowEnd = found.Row;

            return string.Format("={0}!$G${1}:$G${2}", Sheet.Name, rowStart, rowEnd);
        }

        public bool GetUnitsFactors(string unitType, string unitName, out double factor, out double offset)
        {
            if (Sheet == null)
            {
                AddSheet(true);
            }
            factor = 1;
            offset = 0;
            if (string.IsNullOrWhiteSpace(unitType) || string.IsNullOrWhiteSpace(unitName))
                return false;


            Excel.Range found = Sheet.Range["N:N"].Find(unitType + "." + unitName, Type.Missing, Excel.XlFindLookIn.xlValues, Excel.XlLookAt.xlWhole, Type.Missing, Excel.XlSearchDirection.xlNext, Type.Missing, Type.Missing, Type.Missing);
            if (found != null)
            {
                factor = found.Offset[0, -5].Value;
                offset = found.Offset[0, -4].Value;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the column B text of the first column C quantity that matches, ignoring case. A
        /// blank or unknown quantity gives the fixed text Dimensionles.
        /// </summary>
        public string ConvertPhysicalTypeToAOL(string physicalQuantity)
        {
            lock (this)
            {
                if (_values == null)
                {
                    ReloadData();
                }
            }
            if (string.IsNullOrWhiteSpace(physicalQuantity))
            {
                return "Dimensionles";
            }
            int rowCount = _values.GetLength(0);
            for (int i = 2; i <= rowCount; i++)
            {
                string quantity;
                if ((quantity = _values[i, 3] as string) == null)
                    break;
                if (quantity.Equals(physicalQuantity, StringComparison.InvariantCultureIgnoreCase))
                {
                    return _values[i, 2].ToString();
                }
            }
            return "Dimensionles";
        }

        /// <summary>
        /// Matches quantity and units joined with a dot against column O, stopping at the first
        /// non-text cell there, and returns the column G text of the match. Blank input gives
        /// Unitless and no match gives null.
        /// </summary>
        public string ConvertUnitsToAOL(string physicalQuantity, string units)
        {
            lock (this)
            {
                if (_values == null)
                {
                    ReloadData();
                }
            }
            if (string.IsNullOrWhiteSpace(physicalQuantity) || string.IsNullOrWhiteSpace(units))
            {
                return "Unitless";
            }

            int rowCount = _values.GetLength(0);
            for (int i = 2; i <= rowCount; i++)
            {
                string unit;
                if ((unit = _values[i, 15] as string) == null)
                    break;
                if (unit.Equals(string.Join(".", physicalQuantity, units), StringComparison.InvariantCultureIgnoreCase))
                {
                    return _values[i, 7].ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Converts through a common base: base = frmValue * frmFactor + frmOffset, then result =
        /// (base - toOffset) / toFactor. With from factor 1, offset 273.15 and value 25, and to
        /// factor 1, offset 0, the base is 298.15 and so is the result.
        /// </summary>
        public double? Convert(string physicalQuantity, string frmUnits, string toUnits, double? frmValue)
        {
            lock (this)
            {
                if (_values == null)
                {
                    ReloadData();
                }
            }
            if (!frmValue.HasValue)
                return null;
            if (string.IsNullOrWhiteSpace(physicalQuantity) || string.IsNullOrWhiteSpace(frmUnits) || string.IsNullOrWhiteSpace(toUnits))
                return null;

            // Equal unit names return the value unchanged, even when those units are not in the
            // table.
            if (frmUnits.Equals(toUnits, StringComparison.InvariantCultureIgnoreCase)) 
                return frmValue;

            double? frmFactor = null;
            double? frmOffset = null;
            double? toFactor = null;
            double? toOffset = null;

            int rowCount = _values.GetLength(0);
            // Starts at row 1, so the header row is compared too. Keys in column N are
            // quantity.unit and are compared ignoring case. The loop stops as soon as both units
            // have been found.
            for (int i = 1; i <= rowCount; i++)
            {
                if (_values[i, 14].ToString().Equals(physicalQuantity + "." + frmUnits, StringComparison.InvariantCultureIgnoreCase))
                {
                    frmFactor = (double)_values[i, 9];
                    frmOffset = (double)_values[i, 10];
                }
                if (_values[i, 14].ToString().Equals(physicalQuantity + "." + toUnits, StringComparison.InvariantCultureIgnoreCase))
                {
                    toFactor = (double)_values[i, 9];
                    toOffset = (double)_values[i, 10];
                }
                if (frmFactor.HasValue && toFactor.HasValue)
                    break;
            }
            // An unknown unit throws ArgumentException, unlike the blank-input cases above, which
            // return null.
            if (!frmFactor.HasValue)
                throw new ArgumentException("Units " + frmUnits + " not found");
            if (!toFactor.HasValue)
                throw new ArgumentException("Units " + toUnits + " not found");

            return ((frmValue.Value * frmFactor.Value + frmOffset.Value) - toOffset.Value)/toFactor.Value;
        }
    

        /// <summary>
        /// The physical quantity whose unit list holds the given unit, or null.
        /// </summary>
        public string GetPhysicalQuantity(string units)
        {
            if (string.IsNullOrWhiteSpace(units))
                return null;
            lock (this)
            {
                if (_values == null)
                {
                    ReloadData();
                }
            }
            // Works as the reverse of the unit lists. The first pass takes the type id of the
            // first row whose column L matches the unit, ignoring case, while column H holds
            // numbers. The second pass returns the first column C quantity whose column D id
            // equals that id. When a unit appears under several ids, the first row wins.
            int rowCount = _values.GetLength(0);
            double? typeId = null;
            for (int i = 2; i <= rowCount && _values[i, 8] is double; i++)
            {
                if (units.Equals(_values[i, 12] as string, StringComparison.InvariantCultureIgnoreCase))
                {
                    typeId = (double)_values[i, 8];
                    break;
                }
            }
            for (int i = 2; typeId.HasValue && i <= rowCount && _values[i, 3] is string; i++)
            {
                if (_values[i, 4] is double id && id == typeId)
                    return (string)_values[i, 3];
            }
            return null;
        }
    }
}
