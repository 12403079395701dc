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
    /// Excel表格工具类
    /// </summary>
    static class AUSheetExtension
    {
        /// <summary>
        /// 将数据对象转换为对象数组
        /// </summary>
        /// <typeparam name="T">可转换泛型数据</typeparam>
        /// <param name="o">泛型数据</param>
        /// <returns>将泛型数据属性根据自定义属性（Order）的值生成的对象数组</returns>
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
        /// 获取横向表头数据
        /// </summary>
        /// <typeparam name="T">可转换泛型数据</typeparam>
        /// <param name="sht">Excel表格工具类</param>
        /// <returns>横向表头数据数组</returns>
        public static string[] GetVectorHeaders<T>(this AUSheet sht)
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
        /// 获取数组类型对象列表的表头
        /// </summary>
        /// <typeparam name="T">可转换泛型数据</typeparam>
        /// <param name="sht">Excel表格工具类</param>
        /// <returns>数组类型对象列表的表头数组</returns>
        public static string[] GetArrayHeaders<T>(this AUSheet sht)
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
        /// 横表表格数据转换列表数据
        /// </summary>
        /// <typeparam name="T">可转换泛型数据</typeparam>
        /// <param name="auSht">Excel表格工具类</param>
        /// <returns>泛型列表</returns>
        public static IList<T> ToList<T>(this AUSheet auSht) where T : new()
        {
            var wb = auSht.Sheet;

            if (wb == null)
            {
                // Returns null, not an empty list, when there is no sheet or no data rows; callers
                // must check.
                return null;
            }

            if (auSht.LastRow < auSht.StartRow)
            {
                return null;
            }

            Excel.Range rg = wb.UsedRange; 
            // 保证已有表格的行列均从1开始，否则部分数据索引出现错位
            if (rg.Row != 1 || rg.Column != 1)
            {
                // Widens the range back to A1 so that Value2 indexes line up with sheet row and
                // column numbers; Value2 arrays are 1-based.
                rg = wb.Range[wb.Cells[1, 1], wb.Cells[auSht.LastRow, rg.Column + rg.Columns.Count - 1]];
            }

            // 值需要转换为object列表
            object[,] value = rg.Value2;

            // 从末尾跳过空白行，确定最后一行数据
            int lastRow = value.GetLength(0);
            // Walks up from the bottom while every cell in the row is blank, so trailing empty
            // rows become no records.
            while ((int)Globals.ThisAddIn.Application.WorksheetFunction.CountBlank(wb.Cells[lastRow, 1].Resize[1, rg.Columns.Count]) == rg.Columns.Count)
            {
                lastRow--;
            }


            // Column count of the widened used range, including any leading columns added to reach
            // A1.
            int vectorColCount = value.GetLength(1);    // K：横向列数
            // 排列可以保证有序
            var vectorProps = typeof(T).GetProperties()
                            .Where(x => Attribute.IsDefined(x, typeof(DisplayAttribute)))
                            .OrderBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).Order)
                            .GroupBy(x => (x.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute).IsArray)
                            .OrderBy(g => g.Key);

            // The groups are ordered by IsArray, so this is the plain group whenever there is one;
            // if every property is an array, this group holds the arrays.
            IGrouping<bool, PropertyInfo> normalPropsGroup = vectorProps.First();

            // N：数组类型的对象属性长度
            int N = 0;
            IGrouping<bool, PropertyInfo> arrayPropsGroup = null;
            // 若存在表头和横向，则进行以下计算
            if (vectorProps.Count() == 2)
            {
                // 若存在表头和横向，则进行以下计算
                arrayPropsGroup = vectorProps.Last();
                // N：数组类型的对象属性长度
                N = (vectorColCount - normalPropsGroup.Count()) / arrayPropsGroup.Count();
            }

            // 泛型列表
            IList<T> retList = new List<T>();


            // Rows run from StartRow through the last non-blank row; each row builds one record.
            for (int i = auSht.StartRow; i <= lastRow; i++)
            {
                T obj = new T();

                // 正常属性值
                for (int j = 1; j <= normalPropsGroup.Count(); j++)
                {
                    var prop = normalPropsGroup.ElementAt(j - 1);
                    var attr = prop.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute;
                    bool chkFormula = attr.CheckFormula;

                    object retVal = value[i, j];

                    if (chkFormula)
                    {
                        // When CheckFormula is set, a cell with a formula yields its formula text
                        // instead of the computed value.
                        var cell = wb.Cells[i, j];
                        if (cell.HasFormula)
                        {
                            retVal = cell.Formula;
                        }
                    }

                    // Empty cells leave the property at its constructor value.
                    if (retVal != null)
                    {
                        Type type = prop.PropertyType;

                        try
                        {
                            Type nullabelType = Nullable.GetUnderlyingType(type);

                            // 不是Nullable类型，且type和值类型不一致，进行转换
                            if (nullabelType == null && type.FullName != retVal.GetType().FullName ||
                                (nullabelType != null && nullabelType.FullName != retVal.GetType().FullName))
                            {
                                // A nullable target converts to its underlying type; a date
                                // arrives from Value2 as its OLE Automation number.
                                retVal = (nullabelType ?? type) == typeof(DateTime) && retVal is double ? DateTime.FromOADate((double)retVal) : Convert.ChangeType(retVal, nullabelType ?? type);
                            }

                            prop.SetValue(obj, retVal);
                        }
                        catch (Exception) // 转换异常
                        {
                            // 值类型默认构造
                            prop.SetValue(obj, type.IsValueType? Activator.CreateInstance(type):null);
                        }
                    }
                }


                // 数组类型
                if (arrayPropsGroup != null)
                {
                    for (int j = 1; j <= arrayPropsGroup.Count(); j++)
                    {
                        var prop = arrayPropsGroup.ElementAt(j - 1);
                        Type type = prop.PropertyType.GetElementType();
                        Array arr = Array.CreateInstance(type, N);

                        // 数组值
                        for (int n = 1; n <= N; n++)
                        {
                            var attr = prop.GetCustomAttributes(typeof(DisplayAttribute), false).Single() as DisplayAttribute;
                            int order = attr.Order;
                            bool isArrayType = attr.IsArray;
                            bool chkFormula = attr.CheckFormula;

                            // Column of element n of array property j: groups are interleaved
                            // after the plain columns, so with 2 plain and 3 array properties,
                            // n=2, j=1 gives 2 + 1*3 + 1 = 6.
                            int realIndex = normalPropsGroup.Count() + (n - 1) * arrayPropsGroup.Count() + j;

                            // Unlike the plain columns, a null cell here throws inside the try, so
                            // the element falls back to its default.
                            object retVal = value[i, realIndex];

                            if (chkFormula)
                            {
                                var cell = wb.Cells[i, realIndex];
                                if (cell.HasFormula)
                                {
                                    retVal = cell.Formula;
                                }
                            }

                            try
                            {
                                Type nullabelType = Nullable.GetUnderlyingType(type);

                                // 不是Nullable类型，且type和值类型不一致，进行转换
                                if (nullabelType == null && type.FullName != retVal.GetType().FullName ||
                                    (nullabelType != null && nullabelType.FullName != retVal.GetType().FullName))
                                {
                                    retVal = Convert.ChangeType(retVal, nullabelType ?? type);
                                }

                                arr.SetValue(retVal, n - 1);
                            }
                            catch (Exception) // 转换异常
                            {
                                // 值类型默认构造
                                arr.SetValue(type.IsValueType ? Activator.CreateInstance(type) : null, n - 1);
                            }
                        }

                        prop.SetValue(obj, arr);
                    }
                }

                retList.Add(obj);
            }

            return retList;

        }

        /// <summary>
        /// 列表数据更新表格数据
        /// </summary>
        /// <typeparam name="T">可转换泛型数据</typeparam>
        /// <param name="auSheet">Excel表格工具类</param>
        /// <param name="list">泛型列表</param>
        public static void Update<T>(this AUSheet auSheet, IEnumerable<T> list)
        {
            // An empty list leaves the sheet untouched rather than clearing it.
            int count = list.Count();   // 记录数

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

            int arrValPropLen = 0;  // 数组类型的对象属性长度
            IGrouping<bool, PropertyInfo> arrayPropsGroup = null;
            int colCount = normalPropsGroup.Count();    // 列数默认为正常属性个数
            if (valueProps.Count() == 2)
            {
                arrayPropsGroup = valueProps.Last();
                // 数组类型的对象属性长度
                arrValPropLen = (arrayPropsGroup.ElementAt(0).GetValue(list.ElementAt(0)) as Array).Length;
                // 列数为正常值  加上  数组数据长度*数组值属性的个数
                colCount = normalPropsGroup.Count() + arrValPropLen * arrayPropsGroup.Count();
            }

            // 创建二维数组
            object[,] values = new object[count, colCount];

            // 将值写入二维数组
            for (int i = 0; i < count; i++)
            {
                T o = list.ElementAt(i);

                // 正常属性值
                for (int j = 0; j < normalPropsGroup.Count(); j++)
                {
                    values[i, j] = normalPropsGroup.ElementAt(j).GetValue(o);
                }

                // 数组属性值
                if (arrayPropsGroup != null)
                {
                    for (int j = 0; j < arrayPropsGroup.Count(); j++)
                    {
                        Array arrayVal = arrayPropsGroup.ElementAt(j).GetValue(o) as Array;
                        for (int n = 0; n < arrValPropLen; n++)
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
                // 清除所有数据
                auSheet.Clear(false);
            }


            // One block write of the whole array from StartRow, column 1, which is far cheaper
            // than writing cell by cell.
            auSheet.Sheet.Range[auSheet.Sheet.Cells[auSheet.StartRow, 1],
                               auSheet.Sheet.Cells[auSheet.StartRow + count - 1, colCount]].Value2 = values;

            // 补全工作簿后自动列宽调整
            auSheet.Sheet.UsedRange.Columns.AutoFit();
        }

    }
}
