/*
 * Builds in-memory DataTables shaped like the online program's tag, variable, unit and unit-type
 * tables and runs the sheet's private row builder on them by reflection. The asserts then check
 * how tag types, formulas, test values, clamp flags, units and variable names are turned into
 * sheet values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using Xunit;

namespace PriraRix.Tests
{
    public class ImportTests
    {
        /// <summary>
        /// Gives an empty table with the named, typed columns in the order given, so rows added
        /// later must supply their values in that same order.
        /// </summary>
        private static DataTable Table(params (string Name, Type Type)[] columns)
        {
            var table = new DataTable();
            foreach (var column in columns) table.Columns.Add(column.Name, column.Type);
            return table;
        }

        /// <summary>
        /// Job 20 reads the online program's database, which cannot be attached here; this is its
        /// pure part: the rows built from the four tables it reads.
        /// </summary>
        [Fact]
        public void Job20_ImportFromOnlineProgram_BuildsTagsAndVariablesFromItsTables()
        {
            var tags = Table(("TID", typeof(int)), ("TagName", typeof(string)), ("Description", typeof(string)), ("TagType", typeof(short)), ("UnitType", typeof(int)),
                ("SourceUnits", typeof(int)), ("Formula", typeof(string)), ("ManualInputValue", typeof(object)), ("OutPutToIMD", typeof(int)), ("CIMIODevice", typeof(string)),
                ("CIMIOSource", typeof(string)), ("TestValue", typeof(object)), ("TestValueStatus", typeof(short)), ("AverageTag", typeof(int)), ("AveragePeriod", typeof(int)),
                ("WeightGood", typeof(float)), ("WeightBad", typeof(float)), ("LowLimit", typeof(double)), ("UpperLimit", typeof(double)),
                ("UpperLimitClampFlag", typeof(short)), ("LowLimitClampFlag", typeof(short)));
            // F101.PV has TagType 1, which is asserted to read as "DCS". TestValue 12.5 with
            // status 1 reads as "Good", and ManualInputValue -9999 reads as no manual input.
            tags.Rows.Add(1, "F101.PV", "Fuel", (short)1, 1, 1, "", -9999.0, 0, "IOIP21", "DBVL", 12.5, (short)1, 0, 0, 1f, 2f, 0.0, 100.0, (short)0, (short)0);
            // F101.VV has TagType 3, which reads as "Formula". Its formula "[1]*2" names tag TID 1
            // and becomes "[F101.PV]*2". TestValue -9999 becomes null, and UpperLimitClampFlag 1
            // becomes "Yes".
            tags.Rows.Add(2, "F101.VV", "Fuel validated", (short)3, 1, 1, "[1]*2", 3.0, 1, "IOIP21", "DBVL", -9999.0, (short)0, 0, 0, 1f, 2f, 0.0, 100.0, (short)1, (short)0);
            var variables = Table(("Name", typeof(string)), ("UnitsInModel", typeof(string)), ("VariableUnits", typeof(int)), ("SourceTag", typeof(int)),
                ("DefaultValue", typeof(object)), ("TargetTag", typeof(int)), ("RTOResultsValue", typeof(int)), ("WeightTag", typeof(int)));
            // SourceTag 2 links this variable to F101.VV. Its name loses "Root.Blocks." and each
            // "_dq_" becomes a double quote, giving Boiler1.BVvalue("BV1").
            variables.Rows.Add("Root.Blocks.Boiler1.BVvalue(_dq_BV1_dq_)", "tonne/hr", 1, 2, DBNull.Value, 0, 0, 0);
            // Its target tag is of the type left out of the tags read (7), so it is not among them.
            variables.Rows.Add("Root.Blocks.Boiler1.SteamFlow", "tonne/hr", 1, 0, DBNull.Value, 9, 0, 0);
            var units = Table(("UID", typeof(int)), ("Name", typeof(string)));
            units.Rows.Add(1, "tonne/hr");
            var unitsTypes = Table(("ID", typeof(int)), ("Name", typeof(string)));
            unitsTypes.Rows.Add(1, "MassFlow");

            // GetAllTagsAndVariables is a non-public instance method, so it is found by reflection
            // and given its arguments in the order tags, variables, units, unit types.
            var build = typeof(AllTagsAndVariablesSheet).GetMethod("GetAllTagsAndVariables", BindingFlags.NonPublic | BindingFlags.Instance);
            var models = (IList<TagAndVariableModel>)build.Invoke(new AllTagsAndVariablesSheet(), new object[] { tags, variables, units, unitsTypes });

            // A variable whose target tag is not read still gets a row of its own, without an
            // RVTag.
            Assert.Null(models.Single(m => m.VariableName == "Boiler1.SteamFlow").RVTag);
            // Only the BVvalue variable is joined to a tag, so exactly one model carries both
            // names; Single fails if there are none or several.
            var variable = models.Single(m => m.VariableName != null && m.TagName != null);
            Assert.Equal("Boiler1.BVvalue(\"BV1\")", variable.VariableName);
            Assert.Equal("F101.VV", variable.TagName);
            Assert.Equal("Formula", variable.TagType);
            Assert.Equal("[F101.PV]*2", variable.Formula);
            Assert.Equal("MassFlow", variable.PhysicalType);
            Assert.Equal(3.0, variable.ManualInput);
            Assert.Null(variable.TestValue);
            Assert.Equal("Yes", variable.ClampUpper);
            var tag = models.Single(m => m.TagName == "F101.PV");
            Assert.Equal("DCS", tag.TagType);
            Assert.Equal(12.5, tag.TestValue);
            Assert.Equal("Good", tag.TestStatus);
            Assert.Null(tag.ManualInput);
        }
    }
}
