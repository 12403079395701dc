/*
 * Copies demand and availability profile settings from the profile database onto the model's
 * equipment objects. The demand step takes the variable-map rows of profile "D1", finds each row's
 * equipment property, and sets OptInputFlag to true on every distinct EquipmentID that resolves.
 * The availability step groups the "A1" map rows by EquipmentID and writes the profile count, IDs
 * and bounds to each resolved equipment in one SetVariableValues call. Both read the data context
 * from the active workbook's database manager and turn any exception into a false result.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using PriraRix.LinqToSQL.ProfileData;

namespace PriraRix
{
    public partial class AUHelper
    {
        public bool PrepareOnlineDemandProfiles()
        {
            // Get EquipmentProperties as string names

            try
            {
                ProfileDataDataContext profileData = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;
                // Only rows of demand profile "D1" are used; with none, the method changes nothing
                // and still returns true.
                var tblDemandVarMap = profileData.tblDemandVarMaps.Where(x => (x.DemandProfileId == "D1"));
                if (tblDemandVarMap.Count() > 0)
                {
                    // [DERIVE] EquipmentProperty
                    var equipmentProperties =
                        from x in tblDemandVarMap
                        select profileData.tblEquipmentProperties.Where(y => y.ID == x.EquipmentPropId).FirstOrDefault();
                    // [DERIVE] EquipmentName
                    foreach (var equipmentName in
                        (from x in equipmentProperties select x.EquipmentID).Distinct())
                    {
                        // Resolve can return null for a name with no matching equipment, and that
                        // name is then skipped.
                        var equipment = Resolve(equipmentName);
                        if (equipment != null)
                            equipment.Resolve("OptInputFlag").Value = true;
                    }
                }
                return true;
            }
            catch (Exception ex) { return false; }
        }

        public bool PrepareOnlineAvailabilityProfiles()
        {
            // Get tblAvailableVarMap as Profiles

            try
            {
                ProfileDataDataContext profileData = AUActiveWorkbook.ActiveDatabaseManager.ProfileDataDataContext;
                var tblAvailabilityVarMap = profileData.tblAvailVarMaps.Where(x => (x.AvailabilityProfileId == "A1"));
                if (tblAvailabilityVarMap.Count() > 0)
                {
                    // Group profiles by the EquipmentName derived from their EquipmentProperty
                    // Acquire Compound object out of derived EquipmentName
                    foreach (var profileGroup in tblAvailabilityVarMap
                        .GroupBy(x => profileData.tblEquipmentProperties.Where(y => y.ID == x.EquipmentPropId).FirstOrDefault().EquipmentID))
                    {
                        // The group key is the EquipmentID of each row's equipment property;
                        // unresolved equipment is skipped like in the demand step.
                        var equipment = Resolve(profileGroup.Key);
                        if (equipment != null)
                        {
                            // Sorting by EquipmentPropId fixes which profile gets each one-based
                            // index, so the second profile writes keys such as
                            // "AvailabilityID(2)".
                            var profiles = profileGroup.OrderBy(x => x.EquipmentPropId).ToArray();
                            var values = new Dictionary<dynamic, dynamic>();
                            equipment.Resolve("nAvailabilities").Value = profiles.Count();
                            for (int i = 1; i <= profiles.Count(); ++i)
                            {
                                values.Add("AvailabilityID" + "(" + i + ")", profiles[i - 1].ID);
                                var items = profileData.tblAvailabilityProfileValues.Where(x => x.AvailabilityVarId == profiles[i - 1].ID);
                                // Only the profile value with OrderNumber 1 decides the bounds;
                                // later rows are ignored.
                                var item = items.Where(x => x.OrderNumber == 1).FirstOrDefault();
                                // Common min/max pairs collapse to a single AvailabilityMax code:
                                // 1/1 gives 2, 0/1 gives 1, 0/0 gives 0; any other pair, such as
                                // 2/3, writes both AvailabilityMin and AvailabilityMax.
                                if (item.AvailabilityMin == 1 && item.AvailabilityMax == 1)
                                    values.Add("AvailabilityMax" + "(" + i + ")", 2);
                                else if (item.AvailabilityMin == 0 && item.AvailabilityMax == 1)
                                    values.Add("AvailabilityMax" + "(" + i + ")", 1);
                                else if (item.AvailabilityMin == 0 && item.AvailabilityMax == 0)
                                    values.Add("AvailabilityMax" + "(" + i + ")", 0);
                                else
                                {
                                    values.Add("AvailabilityMin" + "(" + i + ")", item.AvailabilityMin);
                                    values.Add("AvailabilityMax" + "(" + i + ")", item.AvailabilityMax);
                                }
                            }
                            // Keys and Values of the same Dictionary enumerate in matching order,
                            // so each name lines up with its value.
                            equipment.SetVariableValues(
                                values.Keys.ToArray(),
                                values.Values.ToArray()
                            );
                        }
                    }
                }
                return true;
            }
            catch (Exception ex) { return false; }
        }
    }
}
