using System;
using System.Linq;
using Microsoft.VisualBasic;

namespace PriraRix
{
    /// <summary>
    /// The part of AUHelper that opens, holds and closes the simulator application behind AMApp.
    /// </summary>
    public partial class AUHelper
    {
        private const string SimulatorProgId = "AUSimulator.Application";
        private string[] _blocks;

        /// <summary>
        /// The simulator application, reached late-bound; null while no case is open.
        /// </summary>
        public dynamic AMApp { get; private set; }

        public bool IsValid => AMApp != null;

        public bool Visible => IsValid && (bool)AMApp.Visible;

        public string AMName => IsValid ? (string)AMApp.Name : string.Empty;

        /// <summary>
        /// The open case file.
        /// </summary>
        public string Path { get; private set; }

        /// <summary>
        /// "Flowsheet" followed by the blocks and streams GetBlockNames lists; read once per case
        /// until Refresh.
        /// </summary>
        public string[] Blocks
        {
            get
            {
                if (_blocks == null && IsValid)
                {
                    _blocks = new[] { "Flowsheet" }.Concat(GetBlockNames()).ToArray();
                }
                return _blocks ?? new string[0];
            }
        }

        /// <summary>
        /// Starts the simulator and opens the case in it, then closes the case open before; a
        /// failure is thrown with a readable message and leaves the open case as it was.
        /// </summary>
        public void OpenFile(string fileName)
        {
            dynamic app;
            try
            {
                app = Interaction.CreateObject(SimulatorProgId);
            }
            catch (Exception ex)
            {
                throw new InvalidOperationException("The simulator could not be started: " + ex.Message, ex);
            }
            try
            {
                app.OpenDocument(fileName);
            }
            catch (Exception ex)
            {
                app.Quit();
                throw new InvalidOperationException("The case " + fileName + " could not be opened: " + ex.Message, ex);
            }
            if (IsValid)
                Close();
            AMApp = app;
            Path = fileName;
            _blocks = null;
        }

        public void Close()
        {
            if (!IsValid)
                return;
            try
            {
                AMApp.CloseDocument(false);
                AMApp.Quit();
            }
            finally
            {
                AMApp = null;
                Path = null;
                _blocks = null;
            }
        }

        public void SetVisible(bool visible)
        {
            if (IsValid)
                AMApp.Visible = visible;
        }

        /// <summary>
        /// Forgets what was read from the case, so that the next use reads it again.
        /// </summary>
        public void Refresh()
        {
            _blocks = null;
        }

        /// <summary>
        /// Runs the simulation and waits for it; true when it converged.
        /// </summary>
        public bool Run()
        {
            AMApp.Simulation.Run(true);
            return (bool)AMApp.Simulation.Successful;
        }

        /// <summary>
        /// The simulator's last error message, or "None".
        /// </summary>
        public string GetLastError()
        {
            string error = AMApp.Simulation.LastError;
            return string.IsNullOrWhiteSpace(error) ? "None" : error;
        }

        /// <summary>
        /// Loads a period's optimised values into the flowsheet.
        /// </summary>
        public void UpdateFlowsheet(int period)
        {
            AMApp["AUOptimiser.Oleinterface"].UpdateFlowsheet(period);
        }
    }
}
