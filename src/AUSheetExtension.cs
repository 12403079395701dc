using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using Excel = Microsoft.Office.Interop.Excel;

namespace PriraRix
{
    /// <summary>
    /// Reads and writes add-in sheets as lists of records
    /// </summary>
    static class AUSheetExtension
    {
        /// <summary>
        /// Turns a record into an object array
        /// </summary>
        /// <typeparam name="T">The record type</typeparam>
        /// <param name="o">The record</param>
        /// <returns>The record's Display properties' values, in their Order</returns>
        public static object[] ToArray<T>(T o)
        {
            // Properties without DisplayAttribute are skipped; Order decides the array position.
            var properties = typeof(T).GetProperties()
                                .Where(x => Attribute.IsDefined(x, typeof(DisplayAttribute)))
                                .OrderBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Order);

            object[] value = new object[properties.Count()];

            // Count and ElementAt re-run the query each pass, so this loop is quadratic in
            // property count.
            for (int i = 0; i < properties.Count(); i++)
            {
                value[i] = properties.ElementAt(i).GetValue(o);
            }

            return value;
        }
        
        /// <summary>
        /// The headers of the plain columns
        /// </summary>
        /// <typeparam name="T">The record type</typeparam>
        /// <param name="sheet">The add-in sheet</param>
        /// <returns>The headers of the plain columns</returns>
        public static string[] GetVectorHeaders<T>(this AUSheet sheet)
        {
            // Array properties are left out, so these headers match only the plain columns.
            return typeof(T).GetProperties()
                            .Where(x => Attribute.IsDefined(x, typeof(DisplayAttribute)))
                            .OrderBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Order)
                            .Where(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).IsArray == false)
                            .Select(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Name)
                            .ToArray();
        }

        /// <summary>
        /// The headers of the array columns
        /// </summary>
        /// <typeparam name="T">The record type</typeparam>
        /// <param name="sheet">The add-in sheet</param>
        /// <returns>The headers of the array columns</returns>
        public static string[] GetArrayHeaders<T>(this AUSheet sheet)
        {
            // Names of the repeated group, in Order, for one group of array columns.
            return typeof(T).GetProperties()
                            .Where(x => Attribute.IsDefined(x, typeof(DisplayAttribute)))
                            .OrderBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Order)
                            .Where(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).IsArray)
                            .Select(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Name)
                            .ToArray();
        }

        /// <summary>
        /// Reads the sheet's rows as a list of records
        /// </summary>
        /// <typeparam name="T">The record type</typeparam>
        /// <param name="auSheet">The add-in sheet</param>
        /// <returns>The records</returns>
        public static IList<T> ToList<T>(this AUSheet auSheet) where T : new()
        {
            var sheet = auSheet.Sheet;

            if (sheet == null)
            {
                // Returns null, not an empty list, when there is no sheet or no data rows; callers
                // must check.
                return null;
            }

            if (auSheet.LastRow < auSheet.StartRow)
            {
                return null;
            }

            Excel.Range usedRange = sheet.UsedRange; 
            // Make the range start at row 1 and column 1, or the data indexes are misaligned
            if (usedRange.Row != 1 || usedRange.Column != 1)
            {
                // Widens the range back to A1 so that Value2 indexes line up with sheet row and
                // column numbers; Value2 arrays are 1-based.
                usedRange = sheet.Range[sheet.Cells[1, 1], sheet.Cells[auSheet.LastRow, usedRange.Column + usedRange.Columns.Count - 1]];
            }

            // The values as an object array
            object[,] value = usedRange.Value2;

            // Skip blank rows at the end to find the last data row
            int lastRow = value.GetLength(0);
            // Walks up from the bottom while every cell in the row is blank, so trailing empty
            // rows become no records.
            while ((int)Globals.ThisAddIn.Application.WorksheetFunction.CountBlank(sheet.Cells[lastRow, 1].Resize[1, usedRange.Columns.Count]) == usedRange.Columns.Count)
            {
                lastRow--;
            }


            // Column count of the widened used range, including any leading columns added to reach
            // A1.
            int vectorColCount = value.GetLength(1);
            // Ordered, so the columns keep their order
            var vectorProps = typeof(T).GetProperties()
                            .Where(x => Attribute.IsDefined(x, typeof(DisplayAttribute)))
                            .OrderBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Order)
                            .GroupBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).IsArray)
                            .OrderBy(g => g.Key);

            // The groups are ordered by IsArray, so this is the plain group whenever there is one;
            // if every property is an array, this group holds the arrays.
            IGrouping<bool, PropertyInfo> normalPropsGroup = vectorProps.First();

            // arrayLength: the length of each array property
            int arrayLength = 0;
            IGrouping<bool, PropertyInfo> arrayPropsGroup = null;
            // When there are array properties as well as plain ones
            if (vectorProps.Count() == 2)
            {
                // When there are array properties as well as plain ones
                arrayPropsGroup = vectorProps.Last();
                // arrayLength: the length of each array property
                arrayLength = (vectorColCount - normalPropsGroup.Count()) / arrayPropsGroup.Count();
            }

            // The records
            IList<T> records = new List<T>();


            // Rows run from StartRow through the last non-blank row; each row builds one record.
            for (int i = auSheet.StartRow; i <= lastRow; i++)
            {
                T obj = new T();

                // Plain property values
                for (int j = 1; j <= normalPropsGroup.Count(); j++)
                {
                    var prop = normalPropsGroup.ElementAt(j - 1);
                    var attr = prop.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute;
                    bool checkFormula = attr.CheckFormula;

                    object cellValue = value[i, j];

                    if (checkFormula)
                    {
                        // When CheckFormula is set, a cell with a formula yields its formula text
                        // instead of the computed value.
                        var cell = sheet.Cells[i, j];
                        if (cell.HasFormula)
                        {
                            cellValue = cell.Formula;
                        }
                    }

                    // Empty cells leave the property at its constructor value.
                    if (cellValue != null)
                    {
                        Type type = prop.PropertyType;

                        try
                        {
                            Type underlyingType = Nullable.GetUnderlyingType(type);

                            // Convert when the value's type differs from the property's (or its nullable's underlying) type
                            if (underlyingType == null && type.FullName != cellValue.GetType().FullName ||
                                (underlyingType != null && underlyingType.FullName != cellValue.GetType().FullName))
                            {
                                // A nullable target converts to its underlying type; a date
                                // arrives from Value2 as its OLE Automation number.
                                cellValue = (underlyingType ?? type) == typeof(DateTime) && cellValue is double ? DateTime.FromOADate((double)cellValue) : Convert.ChangeType(cellValue, underlyingType ?? type);
                            }

                            prop.SetValue(obj, cellValue);
                        }
                        catch (Exception) // conversion failed
                        {
                            // A value type gets its default
                            prop.SetValue(obj, type.IsValueType? Activator.CreateInstance(type):null);
                        }
                    }
                }


                // Array properties
                if (arrayPropsGroup != null)
                {
                    for (int j = 1; j <= arrayPropsGroup.Count(); j++)
                    {
                        var prop = arrayPropsGroup.ElementAt(j - 1);
                        Type type = prop.PropertyType.GetElementType();
                        Array arr = Array.CreateInstance(type, arrayLength);

                        // The array's values
                        for (int n = 1; n <= arrayLength; n++)
                        {
                            var attr = prop.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute;
                            int order = attr.Order;
                            bool isArrayType = attr.IsArray;
                            bool checkFormula = attr.CheckFormula;

                            // Column of element n of array property j: groups are interleaved
                            // after the plain columns, so with 2 plain and 3 array properties,
                            // n=2, j=1 gives 2 + 1*3 + 1 = 6.
                            int realIndex = normalPropsGroup.Count() + (n - 1) * arrayPropsGroup.Count() + j;

                            // Unlike the plain columns, a null cell here throws inside the try, so
                            // the element falls back to its default.
                            object cellValue = value[i, realIndex];

                            if (checkFormula)
                            {
                                var cell = sheet.Cells[i, realIndex];
                                if (cell.HasFormula)
                                {
                                    cellValue = cell.Formula;
                                }
                            }

                            try
                            {
                                Type underlyingType = Nullable.GetUnderlyingType(type);

                                // Convert when the value's type differs from the property's (or its nullable's underlying) type
                                if (underlyingType == null && type.FullName != cellValue.GetType().FullName ||
                                    (underlyingType != null && underlyingType.FullName != cellValue.GetType().FullName))
                                {
                                    cellValue = Convert.ChangeType(cellValue, underlyingType ?? type);
                                }

                                arr.SetValue(cellValue, n - 1);
                            }
                            catch (Exception) // conversion failed
                            {
                                // A value type gets its default
                                arr.SetValue(type.IsValueType ? Activator.CreateInstance(type) : null, n - 1);
                            }
                        }

                        prop.SetValue(obj, arr);
                    }
                }

                records.Add(obj);
            }

            return records;

        }

        /// <summary>
        /// Writes the records to the sheet
        /// </summary>
        /// <typeparam name="T">The record type</typeparam>
        /// <param name="auSheet">The add-in sheet</param>
        /// <param name="list">The records</param>
        public static void Update<T>(this AUSheet auSheet, IEnumerable<T> list)
        {
            // An empty list leaves the sheet untouched rather than clearing it.
            int count = list.Count();   // the record count

            if(count == 0)
            {
                return;
            }

            var valueProps = typeof(T).GetProperties()
                .Where(x => Attribute.IsDefined(x, typeof(DisplayAttribute)))
                .OrderBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Order)
                .GroupBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).IsArray)
                .OrderBy(g => g.Key);

            // Same grouping rule as ToList, so reading and writing use the same column order.
            IGrouping<bool, PropertyInfo> normalPropsGroup = valueProps.First();

            int arrayLength = 0;  // the length of each array property
            IGrouping<bool, PropertyInfo> arrayPropsGroup = null;
            int colCount = normalPropsGroup.Count();    // by default, one column per plain property
            if (valueProps.Count() == 2)
            {
                arrayPropsGroup = valueProps.Last();
                // The length of each array property
                arrayLength = (arrayPropsGroup.ElementAt(0).GetValue(list.ElementAt(0)) as Array).Length;
                // The columns are the plain ones plus array length * array property count
                colCount = normalPropsGroup.Count() + arrayLength * arrayPropsGroup.Count();
            }

            // Create the two-dimensional array
            object[,] values = new object[count, colCount];

            // Write the values into the array
            for (int i = 0; i < count; i++)
            {
                T o = list.ElementAt(i);

                // Plain property values
                for (int j = 0; j < normalPropsGroup.Count(); j++)
                {
                    values[i, j] = normalPropsGroup.ElementAt(j).GetValue(o);
                }

                // Array property values
                if (arrayPropsGroup != null)
                {
                    for (int j = 0; j < arrayPropsGroup.Count(); j++)
                    {
                        Array arrayVal = arrayPropsGroup.ElementAt(j).GetValue(o) as Array;
                        for (int n = 0; n < arrayLength; n++)
                        {
                            // Same interleaved layout that ToList reads, so a written sheet can be
                            // read back with identical column positions.
                            values[i, normalPropsGroup.Count() + n * arrayPropsGroup.Count() + j] = arrayVal?.GetValue(n);
                        }
                    }
                }
            }


            if (auSheet.Sheet == null)
            {
                // A missing sheet is created; an existing one is cleared first so old rows past
                // the new count do not remain.
                auSheet.AddSheet(true);
            }
            else
            {
                // Clear all data
                auSheet.Clear(false);
            }


            // One block write of the whole array from StartRow, column 1, which is far cheaper
            // than writing cell by cell.
            auSheet.Sheet.Range[auSheet.Sheet.Cells[auSheet.StartRow, 1],
                               auSheet.Sheet.Cells[auSheet.StartRow + count - 1, colCount]].Value2 = values;

            // Fit the column widths to the written data
            auSheet.Sheet.UsedRange.Columns.AutoFit();
        }

    }
}
