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
            Excel.Application oXL = Globals.ThisAddIn.Application;
            oXL.StatusBar = Globals.ThisAddIn.Application.StatusBar + " New Experiment...";
            sim.ResetEstimation();
            dynamic exp = sim.NewExperiment("DataRecon", "Steady State");

            Worksheet wsh = AUActiveWorkbook.ActiveAUSheets.ReconciliationSheet.Sheet;
            bool invalidvariables = false;
            bool HasEstVar = false;

            // Rows start at 3 and stop at the first row whose column 2 is blank, so a gap in that
            // column ends the scan early.
            for (int i = 3; !string.IsNullOrWhiteSpace(wsh.Cells[i, 2].Text); i++)
            {
                string vble = wsh.Cells[i, 1].Text;
                string varinfo = wsh.Cells[i, 2].Text;
                // Value is read as a double, so an empty or text cell here throws before the row's
                // try block and ends the whole run.
                double measure = wsh.Cells[i, 6].Value;
                // The weighting mode comes from row 2, column 7 for every row, while each row's
                // own value sits in column 7 of that row.
                string sd = wsh.Cells[2, 7].Text;
                string opttype = wsh.Cells[i, 8].Text;
                // An empty bound cell reads as null and leaves the simulator's bound as it is.
                double? lower = wsh.Cells[i, 10].Value;
                double? upper = wsh.Cells[i, 11].Value;

                if (opttype.Equals("Y", StringComparison.InvariantCultureIgnoreCase)) //Add variable to measured
                {
                    bool ValVarible = true;
                    if (!string.IsNullOrWhiteSpace(varinfo))
                    {

                        // A "Flowsheet" entry uses the bare name; other entries are joined with a
                        // dot, for example "B1" and "T" become "B1.T".
                        string AspenVar = vble.Equals("Flowsheet", StringComparison.InvariantCultureIgnoreCase) ?
                                            varinfo : string.Join(".", vble, varinfo);

                        // Check if variable is valid
                        try
                        {

                            // Resolve throws for a name the simulation lacks, and the catch below
                            // turns that into a highlighted row instead of a failure.
                            dynamic item = sim.Flowsheet.Resolve(AspenVar);
                            if (lower != null) item.Lower = lower.Value;
                            if (upper != null) item.Upper = upper.Value;
                            // The point is recorded in the value GetBaseValue returns, while the
                            // weighting formulas below use the raw sheet value.
                            double basemeasure = GetBaseValue(item, measure);

                            // Only fixed variables are added as estimated ones, and at least one
                            // is needed for the run to return true.
                            if (item.Spec == ("Fixed"))
                            {
                                HasEstVar = true;
                                sim.AddEstimateVariable(AspenVar);
                            }


                            if (sd.Equals("Confidence", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Convert confidence to standard deviation.
                                double? conf = GetConfidenceValue(wsh.Cells[i, 7].Text);
                                if (conf == null)
                                {
                                    // An unreadable confidence is cleared from the sheet and the
                                    // row is marked invalid.
                                    wsh.Cells[i, 7].Value = string.Empty;
                                    ValVarible = false;
                                }
                                else
                                {
                                    exp.AddSSMeasurePoint(AspenVar, basemeasure, conf);
                                }
                            }
                            else if (sd.Equals("Variance", StringComparison.InvariantCultureIgnoreCase))
                            {

                                double confidence = wsh.Cells[i, 7].Value;

                                // Near-zero measurements use 0.0001 in place of the measurement to
                                // keep the division finite, for example a variance of 2 gives
                                // 1/(2*0.0001) = 5000.
                                if (Math.Abs(measure) < 0.0001)
                                    confidence = Math.Abs(1 / (confidence * 0.0001));
                                else
                                    confidence = Math.Abs(1 / (confidence * measure));

                                exp.AddSSMeasurePoint(AspenVar, basemeasure, confidence);
                            }
                            else if (sd.Equals("Relative", StringComparison.InvariantCultureIgnoreCase))
                            {


                                double confidence = wsh.Cells[i, 7].Value;

                                // Near-zero measurements use 0.01 as the divisor, for example a
                                // relative value of 4 with measure 0 gives sqrt(4/0.01) = 20.
                                if (Math.Abs(measure) < 0.01)
                                    confidence = Math.Sqrt(Math.Abs(confidence) / 0.01);
                                else
                                    confidence = Math.Sqrt(Math.Abs(confidence / measure));

                                exp.AddSSMeasurePoint(AspenVar, basemeasure, confidence);
                            }
                            else
                            {
                                // An unknown mode stops the run at once, before the experiment is
                                // added.
                                oXL.StatusBar = "Invalid type of reconciliation run";
                                return false;
                            }
                        }
                        catch (Exception)
                        {
                            ValVarible = false;
                        }

                    }
                    else
                        ValVarible = false;

                    if (!ValVarible)
                    {
                        invalidvariables = true;

                        // Color index 36 marks a bad row, and 2 below resets it, because both are
                        // base palette entries.
                        wsh.Cells[i, 1].Interior.ColorIndex = 36;
                        wsh.Cells[i, 2].Interior.ColorIndex = 36;
                        wsh.Cells[i, 4].Interior.ColorIndex = 36;
                        wsh.Cells[i, 6].Interior.ColorIndex = 36;
                        wsh.Cells[i, 7].Interior.ColorIndex = 36;
                    }
                    else
                    {
                        wsh.Cells[i, 1].Interior.ColorIndex = 2; //Normal text - Excel color pallete is limit per project/worksheet. Use base colors in pallete.
                        wsh.Cells[i, 2].Interior.ColorIndex = 2;
                        wsh.Cells[i, 4].Interior.ColorIndex = 2;
                        wsh.Cells[i, 6].Interior.ColorIndex = 2;
                        wsh.Cells[i, 7].Interior.ColorIndex = 2;

                    }
                }
            }


            if (invalidvariables)
                Globals.ThisAddIn.Application.StatusBar = "The variables highlighted do not exist in current Aspen Utilities file";


            // The experiment is added even when invalid rows were found or nothing is estimated.
            sim.AddExperiment(exp);


            if (!HasEstVar)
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
