/*
 * Builds one variable mapping row from a stored tag dictionary entry. The constructor resolves the
 * entry's variable path to a live dynamic object. It then climbs that object's parents to the
 * enclosing block, stream or flowsheet to split the path into block and variable parts. Finally it
 * copies the stored tags, formulas and weights and sets a flag for each tag that is present.
 * Output tags arrive as one comma-separated string and are classified by suffix.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using static PriraRix.AUActiveWorkbook;

namespace PriraRix.Controls
{
    public partial class VariableTagMapping : UserControl, IRefresh
    {
        partial class VariableMapping
        {
            public VariableMapping(TagDictionaryDataModel model)
            {
                dynamic variable = ActiveAUHelper.Resolve(model.VariablePath);

                // An unresolved path throws at the end instead of leaving a half-filled row.
                if (variable != null)
                {
                    dynamic selectedBlock = variable.Parent;

                    // Stops at the first ancestor that is a Block, Stream or Flowsheet, or whose
                    // path is empty, so a variable inside nested sub-objects still maps to its
                    // owning unit.
                    while (!string.IsNullOrEmpty(selectedBlock.GetPath) && !selectedBlock.IsKindOf("Block") && !selectedBlock.IsKindOf("Stream") && !selectedBlock.IsKindOf("Flowsheet"))
                        selectedBlock = selectedBlock.Parent;

                    BlockName = ((string)selectedBlock.GetPath);
                    BlockType = ((string)selectedBlock.TypeName);
                    // The extra character skips the separator after the block path, e.g. block
                    // path B1 and variable path B1.T give T.
                    VariableName = ((string)variable.GetPath.Substring(BlockName.Length + 1));
                    VariablePath = model.VariablePath;
                    IsInput = false;

                    try
                    {
                        // If reading IsParameter or Spec throws, the variable keeps IsInput false.
                        IsInput = (variable.IsParameter || (variable.Spec == "Fixed"));
                    }
                    catch (Exception) { }

                    Description = model.Description;
                    Tag = model.Tag;
                    TagUnits = model.TagUnits;
                    string physicalQuantity = null;

                    try
                    {
                        physicalQuantity = ((string)variable.PhysicalQuantity);
                    }
                    catch (Exception) { }

                    UnitsList = AUActiveWorkbook.ActiveAUSheets.UOMSheet.GetAOLUnitsList(physicalQuantity);

                    // Blank or whitespace-only tags count as not added.
                    IsDCSTagAdded = !string.IsNullOrWhiteSpace(model.DCSTag);
                    if (model.DCSTag != DCSTag)
                    {
                        DCSTag = model.DCSTag;
                    }

                    IsAVTagAdded = !string.IsNullOrWhiteSpace(model.AVTag);

                    IsVVTagAdded = !string.IsNullOrWhiteSpace(model.ValidatedTag);

                    
                    // The stored formula is compared, since the default one cannot be built for
                    // every block.
                    if (model.ValidationFormula != vvTagFormula)
                    {
                        VVTagFormula = model.ValidationFormula;
                    }

                    IsManualTagAdded = !string.IsNullOrWhiteSpace(model.ManualTag);
                    ManualValue = model.ManualInput;

                    IsSWGTFactorAdded = model.StaticWeightingFactor != null;
                    SWGTFactor = model.StaticWeightingFactor;

                    IsDWGTTagAdded = !string.IsNullOrWhiteSpace(model.DynamicWeightTag);
                    if (model.DynamicWeightingFormula != DWGTTagFormula)
                    {
                        DWGTTagFormula = model.DynamicWeightingFormula;
                    }
                    DWGTTagDefaultValue = model.DefaultWeightValue;

                    // Cleared first so only suffixes found below set a flag; a null OutputTags
                    // leaves all four false.
                    IsTVTagAdded = IsODTagAdded = IsOVTagAdded = IsRVTagAdded = false;
                    
                    if (model.OutputTags != null)
                    {
                        var outputTags = model.OutputTags.Split(',');
                        foreach (var outputTag in outputTags)
                        {
                            // Each tag sets at most one flag, tested in this order; pieces are not
                            // trimmed, so a trailing space after a suffix stops the match.
                            if (outputTag.EndsWith(Options.AURVSuffix))
                                IsRVTagAdded = true;
                            else if (outputTag.EndsWith(Options.AUOVSuffix))
                                IsOVTagAdded = true;
                            else if (outputTag.EndsWith(Options.AUTVSuffix))
                                IsTVTagAdded = true;
                            else if (outputTag.EndsWith(Options.AUODSuffix))
                                IsODTagAdded = true;
                        }
                    }
                }
                else
                    throw new Exception("invalid variable path.");
            }
        }
    }
}
