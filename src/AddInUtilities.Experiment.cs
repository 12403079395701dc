/*
 * Builds a steady-state data reconciliation experiment on the simulation object from the
 * reconciliation worksheet, then registers it with the simulation. Rows are read from row 3 down
 * until column 2 is blank. Each row marked "Y" in column 8 is resolved to a flowsheet variable,
 * given optional bounds, and added as a measure point, weighted by the method named in row 2,
 * column 7. Variables whose spec is "Fixed" also become estimated variables. Rows that fail are
 * shaded, and the method returns false for an unknown weight method or when no fixed variable was
 * found.
 */
namespace PriraRix
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Microsoft.Office.Interop.Excel;
    using Excel = Microsoft.Office.Interop.Excel;

    using System.Linq;
    using Point = System.Drawing.Point;

    using Microsoft.VisualStudio.Tools.Applications.Runtime;
    using System.Resources;


    public partial class AddInUtilities : IAddInUtilities
    {
        /// <summary>
        /// AddExperiment
        /// </summary>
        /// <returns>True if a valid run experiment is returned.</returns>
        private bool AddExperiment(dynamic sim)
        {
            Excel.Application excel = Globals.ThisAddIn.Application;
            // Appends to the existing status text instead of replacing it.
            excel.StatusBar = Globals.ThisAddIn.Application.StatusBar + " New Experiment...";
            // Resets estimation before the loop adds any estimate variables.
            sim.ResetEstimation();
            dynamic exp = sim.NewExperiment("DataRecon", "Steady State");

            Worksheet sheet = AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Sheet;
            bool hasInvalidVariables = false;
            bool hasEstimatedVariable = false;

            // The weight method cell in row 2 is shared by every data row, so all rows use one
            // weighting rule.
            for (int i = 3; !string.IsNullOrWhiteSpace(sheet.Cells[i, 2].Text); i++)
            {
                string blockName = sheet.Cells[i, 1].Text;
                string variableName = sheet.Cells[i, 2].Text;
                double measure = sheet.Cells[i, 6].Value;
                string weightMethod = sheet.Cells[2, 7].Text;
                string measured = sheet.Cells[i, 8].Text;
                // An empty bound cell reads as null and leaves the simulator's bound as it is.
                double? lower = sheet.Cells[i, 10].Value;
                double? upper = sheet.Cells[i, 11].Value;

                // Rows not marked "Y" (case-insensitive) are skipped, and their shading is left
                // untouched.
                if (measured.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) //Add variable to measured
                {
                    bool isValidVariable = true;
                    if (!string.IsNullOrWhiteSpace(variableName))
                    {

                        // For example, block "B1" and variable "Temp" give "B1.Temp", while block
                        // "Flowsheet" gives just "Temp".
                        string variablePath = blockName.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase) ?
                                            variableName : string.Join(".", blockName, variableName);

                        // Check if variable is valid
                        try
                        {

                            // Any exception from resolving, setting bounds or adding a point lands
                            // in the catch below, which marks only this row invalid instead of
                            // aborting the run.
                            dynamic item = sim.Flowsheet.Resolve(variablePath);
                            if (lower != null) item.Lower = lower.Value;
                            if (upper != null) item.Upper = upper.Value;
                            // The converted baseMeasure is what the experiment receives, but the
                            // weight formulas below still use the raw sheet value.
                            double baseMeasure = GetBaseValue(item, measure);

                            // Setting this flag decides the final return value, so at least one
                            // Fixed variable is required.
                            if (item.Spec == ("Fixed"))
                            {
                                hasEstimatedVariable = true;
                                sim.AddEstimateVariable(variablePath);
                            }


                            if (weightMethod.Equals("Confidence", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Convert confidence to standard deviation.
                                double? confidenceValue = GetConfidenceValue(sheet.Cells[i, 7].Text);
                                // An unparsable confidence clears the cell and flags the row.
                                if (confidenceValue == null)
                                {
                                    sheet.Cells[i, 7].Value = string.Empty;
                                    isValidVariable = false;
                                }
                                else
                                {
                                    exp.AddSSMeasurePoint(variablePath, baseMeasure, confidenceValue);
                                }
                            }
                            else if (weightMethod.Equals("Variance", StringComparison.InvariantCultureIgnoreCase))
                            {

                                double confidence = sheet.Cells[i, 7].Value;

                                // Weight is |1/(c·m)|, with m replaced by 0.0001 when it is near
                                // zero. For example, c=0.5 and m=200 give 0.01, while m=0 gives
                                // 1/(0.5·0.0001)=20000.
                                if (Math.Abs(measure) < 0.0001)
                                    confidence = Math.Abs(1 / (confidence * 0.0001));
                                else
                                    confidence = Math.Abs(1 / (confidence * measure));

                                exp.AddSSMeasurePoint(variablePath, baseMeasure, confidence);
                            }
                            else if (weightMethod.Equals("Relative", StringComparison.InvariantCultureIgnoreCase))
                            {


                                double confidence = sheet.Cells[i, 7].Value;

                                // Weight is sqrt(|c/m|), with m replaced by 0.01 when it is near
                                // zero. For example, c=4 and m=100 give sqrt(0.04)=0.2.
                                if (Math.Abs(measure) < 0.01)
                                    confidence = Math.Sqrt(Math.Abs(confidence) / 0.01);
                                else
                                    confidence = Math.Sqrt(Math.Abs(confidence / measure));

                                exp.AddSSMeasurePoint(variablePath, baseMeasure, confidence);
                            }
                            else
                            {
                                // Returns before AddExperiment, so nothing is registered with the
                                // simulation.
                                excel.StatusBar = "Invalid type of reconciliation run";
                                return false;
                            }
                        }
                        catch (Exception)
                        {
                            isValidVariable = false;
                        }

                    }
                    else
                        isValidVariable = false;

                    // Invalid rows get colour index 36 in columns 1, 2, 4, 6 and 7. Valid rows are
                    // reset to index 2, which clears shading left from an earlier run.
                    if (!isValidVariable)
                    {
                        hasInvalidVariables = true;

                        sheet.Cells[i, 1].Interior.ColorIndex = 36;
                        sheet.Cells[i, 2].Interior.ColorIndex = 36;
                        sheet.Cells[i, 4].Interior.ColorIndex = 36;
                        sheet.Cells[i, 6].Interior.ColorIndex = 36;
                        sheet.Cells[i, 7].Interior.ColorIndex = 36;
                    }
                    else
                    {
                        sheet.Cells[i, 1].Interior.ColorIndex = 2; //Normal text - Excel color pallete is limit per project/worksheet. Use base colors in pallete.
                        sheet.Cells[i, 2].Interior.ColorIndex = 2;
                        sheet.Cells[i, 4].Interior.ColorIndex = 2;
                        sheet.Cells[i, 6].Interior.ColorIndex = 2;
                        sheet.Cells[i, 7].Interior.ColorIndex = 2;

                    }
                }
            }


            // This replaces the status text set at the start.
            if (hasInvalidVariables)
                Globals.ThisAddIn.Application.StatusBar = "The variables highlighted do not exist in current Aspen Utilities file";


            // The experiment is added even when some rows were invalid. Those rows simply
            // contribute no points.
            sim.AddExperiment(exp);


            // The experiment is already added at this point, yet the method still reports failure
            // when no estimated variable was found.
            if (!hasEstimatedVariable)
            {
                System.Windows.Forms.MessageBox.Show("No estimated variables having been supplied to perform estimation run." + System.Environment.NewLine
                                                        + "Please add one or more fixed variables to " + AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Name + " worksheet.",
                                                        ExcelUtility.MessageBoxTitle);
                return false;
            }
            return true;
        }
    }
}
