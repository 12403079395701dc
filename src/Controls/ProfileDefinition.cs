/*
 * A WinForms user control in an Excel add-in that lets the user choose which block ports carry an
 * availability or demand profile, and keeps that choice in the profile database through a LINQ to
 * SQL data context. On load it reads property records from the active workbook helper, gives the
 * block names to the variable selector, and shows the ports already mapped for the constraint type
 * in sort order. Apply compares the selector with the database, adds or removes profiles, then
 * repopulates the matching sheet. SyncProfiles and ReorderProfiles work the other way, taking the
 * worksheet as the source. The Load handler must run before any other member, since it sets the
 * database manager, the data context and the property arrays.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PriraRix;
using PriraRix.LinqToSQL.ProfileData;
using System.Data.SqlClient;
using System.Data.Linq.Mapping;
using Excel = Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;


namespace PriraRix.Controls
{
    public partial class ProfileDefinition : UserControl, IRefresh
    {
        /// <summary>
        /// Fixed at construction, this picks which tables, "A1" or "D1" id suffix and worksheet the
        /// methods below work on.
        /// </summary>
        private readonly ConstraintTypes _constraintType;
        /// <summary>
        /// Arrays that line up by position: AddProfile finds a "block.port" string's index in Ports
        /// and reads the same index from Labels, ValueMins, ValueMaxs, Legends, ValueTypes and
        /// UnitsIds.
        /// </summary>
        private (string[] Blocks, string[] Ports, string[] Expressions, string[] Labels, double[] ValueMins, double[] ValueMaxs, string[] Legends, string[] ValueTypes, string[] UnitsIds) _equipProps;
        private DatabaseManager _dm;
        private ProfileDataDataContext _profileData;

        /// <summary>
        /// InitializeComponent must run first so variableSelector1 and the Apply button exist
        /// before the Load handler uses them.
        /// </summary>
        public ProfileDefinition(ConstraintTypes type)
        {
            InitializeComponent();
            _constraintType = type;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                // Adds the Win32 WS_EX_COMPOSITED extended style, so the window and its child
                // controls are painted double-buffered and flicker less while the selector
                // redraws.
                paras.ExStyle |= 0x02000000;
                return paras;
            }
        }

        /// <summary>
        /// Takes a fresh data context from the database manager and has the selector reload. _dm is
        /// only set in the Load handler, so this needs Load to have run.
        /// </summary>
        public void RefreshData()
        {
            _profileData = _dm.ProfileDataDataContext;
            variableSelector1.RefreshData();
        }

        private void ProfileDefinition_Load(object sender, EventArgs e)
        {
            _dm = AUActiveWorkbook.ActiveDatabaseManager;
            _profileData = _dm.ProfileDataDataContext;

            //update property variables
            Globals.ThisAddIn.Application.StatusBar = "Getting Data...";
            // The wait cursor and status text cover the property read. Setting StatusBar to false
            // afterwards hands the status bar back to Excel.
            Globals.ThisAddIn.Application.Cursor = XlMousePointer.xlWait;
            _equipProps = AUActiveWorkbook.ActiveAUHelper.GetPropertyRecordInfo();
            Globals.ThisAddIn.Application.StatusBar = false;
            Globals.ThisAddIn.Application.Cursor = XlMousePointer.xlDefault;

            variableSelector1.Blocks = _equipProps.Blocks;
            // The selector calls this delegate with a block name when it needs that block's
            // choosable ports.
            variableSelector1.LoadVariables += LoadPorts;

            switch (_constraintType)
            {
                case ConstraintTypes.Availability:
                    // Selected paths are the "block.port" values of the map rows, shown in their
                    // stored SortOrder.
                    variableSelector1.SelectedVariablePaths = _profileData.tblAvailVarMaps
                        .OrderBy(x => x.SortOrder)
                        .Select(x => x.EquipmentPropId)
                        .ToArray();
                    break;
                case ConstraintTypes.Demand:
                    variableSelector1.SelectedVariablePaths = _profileData.tblDemandVarMaps
                        .OrderBy(x => x.SortOrder)
                        .Select(x => x.EquipmentPropId)
                        .ToArray();
                    break;
            }
        }

        /// <summary>
        /// Keeps the ports whose entry starts with the block name plus a dot, then strips that
        /// prefix. For Ports {"Pump1.Flow", "Pump1.Power", "Pump10.Flow"} and block "Pump1",
        /// "Pump10.Flow" fails the "Pump1." test and the result is {"Flow", "Power"}. Ports that
        /// already have an equipment property row for this block are then dropped, whatever their
        /// constraint type.
        /// </summary>
        private string[] LoadPorts(string blockName)
        {
            //get all ports for the given block
            var ports = _equipProps.Ports
                .Where(x => x.StartsWith(blockName + "."))
                .Select(x => x.Substring(blockName.Length + 1))
                .ToArray();

            //remove any ports that are already included
            var selectedPorts = _profileData.tblEquipmentProperties
                .Where(x => x.EquipmentID == blockName)
                .Select(x => x.PortName)
                .ToArray();

            if (selectedPorts != null)
                ports = ports.Where(x => !selectedPorts.Contains(x)).ToArray();

            return ports;
        }

        /// <summary>
        /// Queues the deletes for the "block.port" property row and for the constraint-specific
        /// rows, then commits them all with the single SubmitChanges below.
        /// </summary>
        private void RemoveProfile(string blockName, string portName)
        {
            // Remove equipment property table values
            _profileData.tblEquipmentProperties.DeleteAllOnSubmit(
                _profileData.tblEquipmentProperties.Where(x => x.ID == string.Join(".", blockName, portName)));

            if (_constraintType == ConstraintTypes.Availability)
            {
                RemoveAvailabilityProfile(blockName, portName);
            }
            else if (_constraintType == ConstraintTypes.Demand)
            {
                RemoveDemandProfile(blockName, portName);
            }
            _profileData.SubmitChanges();

        }

        private void RemoveAvailabilityProfile(string blockName, string portName)
        {

            // The profile name is fixed, so a port has at most one availability profile, with id
            // "block.port.A1". Value rows match it on AvailabilityVarId and the map row on ID.
            string profileName = "A1";
            var id = string.Join(".", blockName, portName, profileName);
            // Removing availability profile values
            _profileData.tblAvailabilityProfileValues.DeleteAllOnSubmit(
                _profileData.tblAvailabilityProfileValues.Where(x => x.AvailabilityVarId == id));
            // Removing availability profiles
            _profileData.tblAvailVarMaps.DeleteAllOnSubmit(_profileData.tblAvailVarMaps.Where(x => x.ID == id));

        }

        private void RemoveDemandProfile(string blockName, string portName)
        {
            string profileName = "D1";
            var id = string.Join(".", blockName, portName, profileName);
            // Mirrors the availability removal with the "block.port.D1" id: value rows match on
            // DemandProfileVarId and the map row on ID.
            _profileData.tblDemandProfileValues.DeleteAllOnSubmit(
                _profileData.tblDemandProfileValues.Where(x => x.DemandProfileVarId == id));
            _profileData.tblDemandVarMaps.DeleteAllOnSubmit(_profileData.tblDemandVarMaps.Where(x => x.ID == id));
        }

        /// <summary>
        /// Returns false and changes nothing when the block and port already have an equipment
        /// property row. That test is not limited to this control's constraint type.
        /// </summary>
        private bool AddProfile(string blockName, string portName)
        {
            //check if the record already exists
            if (_profileData.tblEquipmentProperties.Count(x =>
                    x.EquipmentID == blockName &&
                    x.PortName == portName) > 0)
                return false;

            // A port missing from Ports gives -1, and the array reads below then throw. Each
            // tblDomains lookup uses First, so a name with no match in domain group 12, 10 or 2
            // also throws, and the stored ID string is parsed to int. The label "PDvalue" is
            // looked up under the name "Pdata".
            int idx = Array.IndexOf(_equipProps.Ports, string.Join(".", blockName, portName));

            _profileData.tblEquipmentProperties.InsertOnSubmit(new tblEquipmentProperty
            {
                ID = string.Join(".", blockName, portName),
                EquipmentID = blockName,
                PortName = portName,
                //profile type 
                ProfileType = int.Parse(_profileData.tblDomains.First(x =>
                        x.Name == _constraintType.ToString() &&
                        x.DomainDefId == 12)
                    .ID),
                OptTypeId = int.Parse(_profileData.tblDomains.First(x =>
                        x.Name == (_equipProps.Labels[idx] == "PDvalue" ? "Pdata" : _equipProps.Labels[idx]) &&
                        x.DomainDefId == 10)
                    .ID),
                DefaultValueMin = _equipProps.ValueMins[idx],
                DefaultValueMax = _equipProps.ValueMaxs[idx],
                Legend = _equipProps.Legends[idx],
                ValueTypeId = int.Parse(_profileData.tblDomains.First(x =>
                        x.Name == _equipProps.ValueTypes[idx] &&
                        x.DomainDefId == 2)
                    .ID),
                UnitsId = _equipProps.UnitsIds[idx]
            });

            // This commit must come before the Add*Profile call, because those read the new row's
            // default min and max back with a query against the database, and a row still pending
            // insert would not be found.
            _profileData.SubmitChanges();

            // Add availability values
            if (_constraintType == ConstraintTypes.Availability)
            {
                AddAvailabilityProfile(blockName, portName);
            }
            else if (_constraintType == ConstraintTypes.Demand)
            {
                AddDemandProfile(blockName, portName);
            }

            // Commits the per-period value rows and the map row queued by the call above.
            _profileData.SubmitChanges();
            return true;
        }

        /// <summary>
        /// Inserts one value row per period, numbered 1 through GetNumPeriods(), each starting at
        /// the property's default min and max. SortOrder is one past the table's largest; on an
        /// empty table Max() gives null, null + 1 stays null, and the ?? yields 10. With orders 10,
        /// 11 and 12 the new row gets 13.
        /// </summary>
        private void AddAvailabilityProfile(string blockName, string portName)
        {
            string profileName = "A1";
            string id = string.Join(".", blockName, portName, profileName);

            // Add availability values
            for (int i = 1; i <= _dm.GetNumPeriods(); i++)
            {
                _profileData.tblAvailabilityProfileValues.InsertOnSubmit(new tblAvailabilityProfileValue
                {
                    AvailabilityVarId = id,
                    OrderNumber = i,
                    AvailabilityMin = _profileData.tblEquipmentProperties
                        .First(x => x.ID == string.Join(".", blockName, portName)).DefaultValueMin,
                    AvailabilityMax = _profileData.tblEquipmentProperties
                        .First(x => x.ID == string.Join(".", blockName, portName)).DefaultValueMax
                });
            }

            // Add to availvarmap
            _profileData.tblAvailVarMaps.InsertOnSubmit(new tblAvailVarMap()
            {
                ID = id,
                AvailabilityProfileId = profileName,
                EquipmentPropId = string.Join(".", blockName, portName),
                SortOrder = _profileData.tblAvailVarMaps.Select(x => x.SortOrder).Max() + 1 ?? 10,
            });

        }

        /// <summary>
        /// The demand counterpart of AddAvailabilityProfile: per-period rows keyed by the "D1" id,
        /// and a map row ordered after the current largest SortOrder, or 10 when none exist.
        /// </summary>
        private void AddDemandProfile(string blockName, string portName)
        {
            string profileName = "D1";
            string id = string.Join(".", blockName, portName, profileName);

            // Add demand values
            for (int i = 1; i <= _dm.GetNumPeriods(); i++)
            {
                _profileData.tblDemandProfileValues.InsertOnSubmit(new tblDemandProfileValue
                {
                    DemandProfileVarId = id,
                    OrderNumber = i,
                    DemandMin = _profileData.tblEquipmentProperties
                        .First(x => x.ID == string.Join(".", blockName, portName)).DefaultValueMin,
                    DemandMax = _profileData.tblEquipmentProperties
                        .First(x => x.ID == string.Join(".", blockName, portName)).DefaultValueMax
                });
            }

            // Add to demandvarmap
            _profileData.tblDemandVarMaps.InsertOnSubmit(new tblDemandVarMap()
            {
                ID = id,
                DemandProfileId = profileName,
                EquipmentPropId = string.Join(".", blockName, portName),
                SortOrder = _profileData.tblDemandVarMaps.Select(x => x.SortOrder).Max() + 1 ?? 10,
            });

        }

        /// <summary>
        /// Set differences drive the sync. Paths selected but not in the map table are added, and
        /// mapped paths no longer selected are removed. Each path is split at its last dot, so
        /// "Area.Pump1.Flow" gives block "Area.Pump1" and port "Flow". A false result from
        /// AddProfile is ignored here.
        /// </summary>
        private void Apply_Click(object sender, EventArgs e)
        {
            string[] controlVariables = variableSelector1.SelectedVariablePaths;
            string[] databaseVariables = null;

            switch (_constraintType)
            {
                case ConstraintTypes.Availability:
                    databaseVariables = _profileData.tblAvailVarMaps.Select(x => x.EquipmentPropId).ToArray();
                    break;
                case ConstraintTypes.Demand:
                    databaseVariables = _profileData.tblDemandVarMaps.Select(x => x.EquipmentPropId).ToArray();
                    break;
            }

            // add profiles
            foreach (string profile in controlVariables.Except(databaseVariables))
            {
                var idx = profile.LastIndexOf(".");
                AddProfile(profile.Substring(0, idx), profile.Substring(idx + 1));
            }

            // remove profiles
            foreach (string profile in databaseVariables.Except(controlVariables))
            {
                var idx = profile.LastIndexOf(".");
                RemoveProfile(profile.Substring(0, idx), profile.Substring(idx + 1));
            }

            switch (_constraintType)
            {
                case ConstraintTypes.Availability:
                    AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.PopulateSheet();
                    break;
                case ConstraintTypes.Demand:
                    AUActiveWorkbook.ActiveAUSheets.DemandSheet.PopulateSheet();
                    break;
            }

            // Clears any status text left by the sheet repopulation, returning the status bar to
            // Excel.
            Globals.ThisAddIn.Application.StatusBar = false;

        }

        // Adds/removes/sorts profiles based on what is seen in the project worksheets
        public void SyncProfiles()
        {
            // Get the columns in the availability/demand worksheet
            ProfileSheet sheet = null;
            // The worksheet for this constraint type becomes the source of truth: its rows decide
            // what is added to and removed from the database and the selector.
            switch (_constraintType)
            {
                case ConstraintTypes.Availability:
                    sheet = AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet;
                    break;
                case ConstraintTypes.Demand:
                    sheet = AUActiveWorkbook.ActiveAUSheets.DemandSheet;
                    break;
            }

            var profileColumns = sheet.ToList<ProfileModel>();
            // A null list from the sheet counts as no profiles, so every selected path is then
            // removed.
            var currentProfiles = (profileColumns ?? new List<ProfileModel>()).Select(x => string.Join(".", x.BlockName, x.PortName)).ToArray();

            // Get current profiles
            var controlVariables = variableSelector1.SelectedVariablePaths;

            // Remove profiles no longer in the worksheet from the database
            var profilesToDelete = controlVariables.Except(currentProfiles).ToArray();
            foreach (var profile in profilesToDelete)
            {
                var i = profile.LastIndexOf(".");
                RemoveProfile(profile.Substring(0, i), profile.Substring(i + 1));
            }

            // Drops the deleted paths from the selector too, so that the following Except compares
            // the sheet against what is still selected.
            variableSelector1.RemoveVariables(profilesToDelete);

            // Get the additional profiles to be populated and add to the database and the gui display list
            var profilesToAdd = currentProfiles.Except(controlVariables).ToArray();
            var areasAdded = false;
            var success = true;
            foreach (var profile in profilesToAdd)
            {
                var idx = profile.LastIndexOf(".");
                var blockName = profile.Substring(0, idx);
                var portName = profile.Substring(idx + 1);
                // Only a profile that was actually inserted gets its area choices and legend taken
                // from the sheet. A failed add clears success, which forces the sheet to be
                // repopulated below.
                if (AddProfile(blockName, portName))
                {
                    variableSelector1.AddVariablePaths(new[] { profile });
                    var profileModel = profileColumns.FirstOrDefault(x => x.BlockName == blockName && x.PortName == portName);
                    // rowOffset is the profile's offset from StartRow. Column 4 of that row holds the
                    // area choices as a list validation, split on the current culture's list
                    // separator: "North,South" becomes two areas when that separator is a comma.
                    var rowOffset = profileColumns.IndexOf(profileModel);
                    // Formula1 is read with ?., so a null list formula skips the area step.
                    string[] areaNames = sheet.Sheet.Cells[sheet.StartRow + rowOffset, 4].Validation.Formula1
                        ?.Split(Thread.CurrentThread.CurrentCulture.TextInfo.ListSeparator.ToCharArray());
                    //add area names
                    if (areaNames != null)
                    {
                        foreach (string areaName in areaNames)
                        {
                            // AddArea commits each new area at once, so a name repeated in the
                            // list, or across profiles, is inserted only the first time.
                            if (AddArea(areaName))
                                areasAdded = true;
                        }
                    }

                    //update legend
                    if (profileModel != null)
                    {
                        // Copies the sheet's legend and units onto the row just inserted,
                        // replacing the defaults that AddProfile took from _equipProps.
                        var prop = _profileData.tblEquipmentProperties.FirstOrDefault(x => x.ID == profile);
                        if (prop != null)
                        {
                            prop.Legend = profileModel.Legend;
                            prop.UnitsId = profileModel.Units;
                            // An area that names no existing one, or none, leaves the profile
                            // without an area.
                            var area = _profileData.tblAreas.FirstOrDefault(x => x.AreaName == profileModel.Area);
                            prop.AreaName = area == null ? (int?)null : int.Parse(area.ID);
                            _profileData.SubmitChanges();
                        }
                    }
                }
                else
                    success = false;
            }

            //repopulate sheets with new areas
            if (areasAdded)
            {
                // Both sheets refresh their area columns, because a new area can be chosen on
                // either one.
                AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.RefreshAreaColumns();
                AUActiveWorkbook.ActiveAUSheets.DemandSheet.RefreshAreaColumns();
            }

            // if a profile could not be added or there are duplicates, repopulate the sheet
            if (!success || (profileColumns != null && profileColumns.Distinct().Count() != profileColumns.Count()))
            {
                // The duplicate test depends on how ProfileModel defines equality for Distinct.
                // Repopulating rewrites the sheet from the database, which resolves both failed
                // adds and repeated rows.
                switch (_constraintType)
                {
                    case ConstraintTypes.Availability:
                        AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.PopulateSheet();
                        break;
                    case ConstraintTypes.Demand:
                        AUActiveWorkbook.ActiveAUSheets.DemandSheet.PopulateSheet();
                        break;
                }
                Globals.ThisAddIn.Application.StatusBar = false;
            }

        }

        /// <summary>
        /// Returns true only when a new area is inserted. Its ID is the smallest positive integer
        /// not yet used, as a string: ids {"1", "2", "4"} give "3", and an empty table gives "1".
        /// Committing here lets the area queries in SyncProfiles find the new row.
        /// </summary>
        private bool AddArea(string areaName)
        {
            var area = _profileData.tblAreas.FirstOrDefault(x => x.AreaName == areaName);
            if (area == null)
            {
                //new area, need to add

                //find first integer id that is not used
                var i = 1;
                var ids = _profileData.tblAreas.Select(x => x.ID).ToArray();
                if (ids.Length > 0)
                {
                    while (true)
                    {
                        if (!ids.Contains(i.ToString()))
                            break;
                        i += 1;
                    }
                }

                area = new tblArea()
                {
                    ID = i.ToString(),
                    AreaName = areaName,
                    AreaDescription = areaName
                };
                _profileData.tblAreas.InsertOnSubmit(area);
                _profileData.SubmitChanges();
                return true;
            }
            return false;
        }

        //update profiles in the database with the current order of profiles in the worksheet
        public void ReorderProfiles()
        {
            // Sets the map rows' SortOrder to 10, 11, 12 and so on, in sheet row order. Each sheet
            // profile needs a map row with the matching id, because the FirstOrDefault result is
            // used without a null check. A null sheet list leaves both the database and the
            // selector unchanged.
            switch (_constraintType)
            {
                case ConstraintTypes.Availability:
                    var profileColumns = AUActiveWorkbook.ActiveAUSheets.AvailabilitySheet.ToList<ProfileModel>();
                    if (profileColumns != null)
                    {
                        var order = 10;
                        foreach (var profile in profileColumns)
                        {
                            string id = string.Join(".", profile.BlockName, profile.PortName, "A1");
                            _profileData.tblAvailVarMaps.FirstOrDefault(x => x.ID == id).SortOrder = order;
                            order++;
                        }

                        //force update
                        _profileData.SubmitChanges();

                        //resort control variables
                        variableSelector1.RemoveVariables(variableSelector1.SelectedVariablePaths);
                        // The selector is cleared and refilled so that its list follows the
                        // sheet's order.
                        variableSelector1.SelectedVariablePaths =
                            profileColumns.Select(x => string.Join(".", x.BlockName, x.PortName)).ToArray();
                    }

                    break;
                case ConstraintTypes.Demand:
                    // Same renumbering for demand, using "D1" map ids, followed by the same
                    // clearing and refilling of the selector.
                    var demandProfileColumns = AUActiveWorkbook.ActiveAUSheets.DemandSheet.ToList<ProfileModel>();
                    if (demandProfileColumns != null)
                    {
                        var order = 10;
                        foreach (var profile in demandProfileColumns)
                        {
                            string id = string.Join(".", profile.BlockName, profile.PortName, "D1");
                            _profileData.tblDemandVarMaps.FirstOrDefault(x => x.ID == id).SortOrder = order;
                            order++;
                        }

                        //force update
                        _profileData.SubmitChanges();

                        //resort control variables
                        variableSelector1.RemoveVariables(variableSelector1.SelectedVariablePaths);
                        variableSelector1.SelectedVariablePaths =
                            demandProfileColumns.Select(x => string.Join(".", x.BlockName, x.PortName)).ToArray();
                    }
                    break;
            }
        }

    }
}
