/*
 * Builds one variable-to-tag mapping entry from a variable path. It resolves the variable, climbs
 * to its enclosing block, stream or flowsheet, and fills in names, description, unit list, input
 * flag and tag units before linking a status tag. An unresolvable path throws.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace PriraRix.Controls
{
	public partial class VariableTagMapping : UserControl, IRefresh
	{
		partial class VariableMapping
		{
			public VariableMapping()
			{
			}

			public VariableMapping(string variablePath)
			{
				var variable = AUActiveWorkbook.ActiveAUHelper.Resolve(variablePath);
				if (variable != null)
				{
					var block = variable.Parent;
					// Stops at the first ancestor that is a Block, Stream or Flowsheet, or at one
					// with an empty path.
					while (!string.IsNullOrEmpty(block.GetPath) && !block.IsKindOf("Block") && !block.IsKindOf("Stream") && !block.IsKindOf("Flowsheet"))
						block = block.Parent;
					
					BlockName = block.GetPath;
					BlockType = block.TypeName;
					// Drops the block path plus one separator character, so block "B1" and
					// variable "B1?TEMP" leave "TEMP".
					VariableName = variable.GetPath.Substring(BlockName.Length + 1);
					VariablePath = variablePath;
					Description = variable.Description;

					string units = null;
					string physicalQuantity= null;
					// If either read throws, the value stays null and is passed on as null.
					try
					{
						units = variable.Units;
						physicalQuantity = variable.PhysicalQuantity;
					}
					catch (Exception) { }
					UnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList(physicalQuantity);
					
					IsInput = false; //default
					try
					{
						// Parameters and Fixed-spec variables are inputs; a failed read leaves
						// IsInput false.
						if (variable.IsParameter || variable.Spec == "Fixed")
							IsInput = true;
					}
                    catch (Exception)
                    {
                    }
					// A configured default tag unit for the quantity takes precedence over
					// converting the variable's own units.
					if (!string.IsNullOrEmpty(physicalQuantity) && Options.TagUnits.TryGetValue(physicalQuantity, out var defaultUnits) && defaultUnits != null)
					{
                        //This code is added since the initial UOM mapping between sheet and AspenPlus was unable to handle thermal conductivity properly for both input and output channel
                        TagUnits = defaultUnits;
					}
					else
                    {
                        TagUnits = AUActiveWorkbook.ActiveAUSheets.UOMSheet.ConvertUnitsToAOL(physicalQuantity, units);
                    }
					LinkVariableToStatusTag(); //need TagUnits
				}
                else
                {
                    throw new Exception("invalid variable path.");
                }
			}
		}
	}
}
