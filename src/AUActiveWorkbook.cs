/*
 * Keeps one set of objects per integer key (a helper, several task panes, a settings dialog, a
 * database manager and a sheets object) and returns the set for whatever key ID currently holds.
 * Each property looks up its own dictionary with ID. On a miss it builds the object, adds task
 * panes to the add-in's CustomTaskPanes collection, and stores the result, so later reads under
 * the same ID return that same instance. Callers must assign ID before reading any property.
 * Nothing here removes entries, so cached objects stay for the rest of the session.
 */
using System.Collections.Generic;
using PriraRix.Forms;
using PriraRix.Controls;

namespace PriraRix
{
    static class AUActiveWorkbook
    {
        /// <summary>
        /// Starts at -1. Any property read before ID is assigned creates and caches its object
        /// under -1, and that object stays separate from the objects of every later ID.
        /// </summary>
        public static int ID = -1;
        /// <summary>
        /// Each dictionary below maps an ID to at most one instance. Entries are only ever added,
        /// never replaced or removed.
        /// </summary>
        private static readonly IDictionary<int, AUHelper> _auHelpers = new Dictionary<int, AUHelper>();
        /// <summary>
        /// Cached panes are reused rather than rebuilt, so a pane's control keeps its state between
        /// the times it is shown for the same ID.
        /// </summary>
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _variableTagMappingPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _simulationPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _reconciliationPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        /// <summary>
        /// Holds the form instance itself, so reopening it for an ID shows whatever values its
        /// controls last held.
        /// </summary>
        private static readonly IDictionary<int, MeasurementSettings> _optionsDlgs = new Dictionary<int, MeasurementSettings>();
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _availabilityPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _demandPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _contractPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        private static readonly IDictionary<int, Microsoft.Office.Tools.CustomTaskPane> _mpResultsPanes = new Dictionary<int, Microsoft.Office.Tools.CustomTaskPane>();
        private static readonly IDictionary<int, DatabaseManager> _databaseManagers = new Dictionary<int, DatabaseManager>();
        private static readonly IDictionary<int, AUSheets> _auSheets = new Dictionary<int, AUSheets>();

        #region Active TALMENIX-Excel Workbook Properties
        internal static AUHelper ActiveAUHelper
        {
            get
            {
                AUHelper auHelper;
                // Lookup-or-create pattern shared by every property. Add would throw on a
                // duplicate key, but it only runs after TryGetValue has reported that the key is
                // missing.
                if (!_auHelpers.TryGetValue(ID, out auHelper))
                {
                    auHelper = new AUHelper();
                    _auHelpers.Add(ID, auHelper);
                }
                return auHelper;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveVariableTagMappingPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane variableTagMappingPane;
                if (!_variableTagMappingPanes.TryGetValue(ID, out variableTagMappingPane))
                {
                    // The pane is registered with the add-in's collection under this title. One
                    // pane is created per ID, so three IDs give three separate "Variable-Tag
                    // Mapping" panes.
                    variableTagMappingPane = Globals.ThisAddIn.CustomTaskPanes.Add(new VariableTagMapping(), "Variable-Tag Mapping");
                    // Width is set only when the pane is created, so later reads do not undo any
                    // resizing done afterwards.
                    variableTagMappingPane.Width = 700;
                    _variableTagMappingPanes.Add(ID, variableTagMappingPane);
                }
                return variableTagMappingPane;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveSimulationPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane simulationPane;
                if (!_simulationPanes.TryGetValue(ID, out simulationPane))
                {
                    simulationPane = Globals.ThisAddIn.CustomTaskPanes.Add(new SimulationVariableDefinition(), "Load Simulation Variables");
                    simulationPane.Width = 700;
                    _simulationPanes.Add(ID, simulationPane);
                }
                return simulationPane;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveReconciliationPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane reconciliationPane;
                if (!_reconciliationPanes.TryGetValue(ID, out reconciliationPane))
                {
                    reconciliationPane = Globals.ThisAddIn.CustomTaskPanes.Add(new ReconciliationVariableDefinition(), "Load Reconciliation Variables");
                    reconciliationPane.Width = 700;
                    _reconciliationPanes.Add(ID, reconciliationPane);
                }
                return reconciliationPane;
            }
        }

        internal static MeasurementSettings ActiveOptionsDlg
        {
            get
            {
                MeasurementSettings optionsDlg;
                if (!_optionsDlgs.TryGetValue(ID, out optionsDlg))
                {
                    optionsDlg = new MeasurementSettings();
                    _optionsDlgs.Add(ID, optionsDlg);
                }
                return optionsDlg;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveAvailabilityPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane availabilityPane;
                if (!_availabilityPanes.TryGetValue(ID, out availabilityPane))
                {
                    // Uses the same control type as the demand pane but with a different
                    // ConstraintTypes value. Because the two live in separate dictionaries, one ID
                    // can have both an availability pane and a demand pane.
                    availabilityPane = Globals.ThisAddIn.CustomTaskPanes.Add(new ProfileDefinition(ConstraintTypes.Availability), "Availability Profile Definition");
                    availabilityPane.Width = 600;
                    _availabilityPanes.Add(ID, availabilityPane);
                }
                return availabilityPane;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveDemandPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane demandPane;
                if (!_demandPanes.TryGetValue(ID, out demandPane))
                {
                    demandPane = Globals.ThisAddIn.CustomTaskPanes.Add(new ProfileDefinition(ConstraintTypes.Demand), "Demand Profile Definition");
                    demandPane.Width = 600;
                    _demandPanes.Add(ID, demandPane);
                }
                return demandPane;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveContractPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane contractPane;
                if (!_contractPanes.TryGetValue(ID, out contractPane))
                {
                    contractPane = Globals.ThisAddIn.CustomTaskPanes.Add(new ContractDefinition(), "Contract Definition");
                    // Each pane kind gets its own starting width: 700 for the variable panes, 600
                    // for the profile panes, 380 here and 500 for optimisation results.
                    contractPane.Width = 380;
                    _contractPanes.Add(ID, contractPane);
                }
                return contractPane;
            }
        }

        internal static Microsoft.Office.Tools.CustomTaskPane ActiveMPResultsPane
        {
            get
            {
                Microsoft.Office.Tools.CustomTaskPane mpResultsPane;
                if (!_mpResultsPanes.TryGetValue(ID, out mpResultsPane))
                {
                    mpResultsPane = Globals.ThisAddIn.CustomTaskPanes.Add(new OptimizationVariableSelection(), "Optimization Variable Selection");
                    mpResultsPane.Width = 500;
                    // The blocks with results change with each optimisation, so they are listed
                    // again each time the pane is shown.
                    var pane = mpResultsPane;
                    // The handler is attached inside the miss branch, so it is added once per pane
                    // and repeated reads do not stack handlers. It refreshes only when the pane
                    // becomes visible, not when it is hidden. The control must implement IRefresh,
                    // because otherwise the cast yields null and the call throws.
                    pane.VisibleChanged += (sender, e) => { if (pane.Visible) (pane.Control as IRefresh).RefreshData(); };
                    _mpResultsPanes.Add(ID, mpResultsPane);
                }
                return mpResultsPane;
            }
        }

        internal static DatabaseManager ActiveDatabaseManager
        {
            get
            {
                DatabaseManager databaseManager;
                // Each ID gets its own DatabaseManager, so work done through one ID's manager is
                // not shared with another ID.
                if (!_databaseManagers.TryGetValue(ID, out databaseManager))
                {
                    databaseManager = new DatabaseManager();
                    _databaseManagers.Add(ID, databaseManager);
                }
                return databaseManager;
            }
        }

        internal static AUSheets ActiveAUSheets
        {
            get
            {
                AUSheets auSheets = null;
                // The null initialiser has no effect on the result, because TryGetValue assigns
                // auSheets on both a hit and a miss.
                if (!_auSheets.TryGetValue(ID, out auSheets))
                {
                    // A fresh AUSheets is created the first time an ID asks for one, and the same
                    // object is returned for that ID afterwards.
                    auSheets = new AUSheets();
                    _auSheets.Add(ID, auSheets);
                }
                return auSheets;
            }
        }
        #endregion
    }
}
