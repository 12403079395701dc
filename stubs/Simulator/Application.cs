// Stand-in for the simulator program's automation root (ProgID AUSimulator.Application): it opens a
// case, runs it, estimates, keeps a message log and run results, and hands out the optimiser.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace SimulatorStandIn
{
    [ComVisible(true)]
    [ProgId("AUSimulator.Application")]
    public class Application : Automation
    {
        private Optimiser _optimiser;

        public Application()
        {
            // The add-in reads these under the key of its own version (38.0): the modeler that
            // Optimize drives and the folder of the variable-tag mapping template.
            using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\BelneLia\Aspen Utilities\38.0\Dash"))
            {
                key.SetValue("ModelerOption", "MOSEL");
                key.SetValue("ModFilePath", Path.Combine(Path.GetDirectoryName(typeof(Application).Assembly.Location), "sample"));
            }
        }

        public bool Visible { get; set; }
        public string Name => "Simulator";
        public Simulation Simulation { get; private set; }
        public Document ActiveDocument { get; private set; }

        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
            if (binder.Name == "Application")
            {
                result = this;
                return true;
            }
            return base.TryGetMember(binder, out result);
        }
        public OutputLogger OutputLogger { get; private set; }

        public object this[string name] =>
            name == "AUOptimiser.Oleinterface" ? _optimiser : throw new ArgumentException("No object " + name);

        public void OpenDocument(string file)
        {
            var owner = new Case(file);
            Simulation = new Simulation(owner);
            ActiveDocument = new Document(owner, file);
            OutputLogger = new OutputLogger(owner);
            _optimiser = new Optimiser(owner);
            owner.Log("Opened " + file);
        }

        /// <summary>
        /// The save argument is ignored here, so closing writes nothing and only SaveDocument
        /// stores the case. OutputLogger stays set, so its messages can still be read after the
        /// close.
        /// </summary>
        public void CloseDocument(bool save)
        {
            Simulation = null;
            ActiveDocument = null;
            _optimiser = null;
        }

        public void Quit()
        {
        }
    }

    public class Document : Automation
    {
        private readonly Case _case;
        internal Document(Case owner, string file) { _case = owner; FullName = file; }
        public string FullName { get; }
        public string Name => Path.GetFileName(FullName);
        public bool Saved => !_case.Changed;
        public Node Flowsheet => _case.Flowsheet;

        public void SaveDocument()
        {
            _case.Save(FullName);
            _case.Log("Saved " + FullName);
        }
    }

    public class OutputLogger : Automation
    {
        private readonly Case _case;
        internal OutputLogger(Case owner) => _case = owner;
        public int MessageCount => _case.Messages.Count;
        public string MessageText(int start, int end) => string.Join(Environment.NewLine, _case.Messages.Skip(start).Take(end - start));
    }

    public class RunResult : Automation
    {
        public int RunNumber { get; internal set; }
    }

    public class Results : Automation
    {
        internal readonly List<RunResult> Runs = new List<RunResult>();
        public int ResultCount => Runs.Count;
        public void Refresh() { }
        public RunResult GetResult(int index) => Runs[index];
        public void Delete(object result) => Runs.Remove((RunResult)result);
    }

    public class Experiment : Automation
    {
        internal readonly Dictionary<string, double> Points = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
        public string Name { get; }
        internal Experiment(string name) => Name = name;
        /// <summary>
        /// The weight is ignored and a later point for the same path replaces an earlier one, so no
        /// weighted fit is made: Run in Estimation mode just copies the stored measurement into the
        /// variable.
        /// </summary>
        public void AddSSMeasurePoint(string path, double value, double weight) => Points[path] = value;
    }

    public class Simulation : Automation
    {
        private readonly Case _case;
        private readonly List<Variable> _estimated = new List<Variable>();
        private readonly List<Experiment> _experiments = new List<Experiment>();

        internal Simulation(Case owner) => _case = owner;

        public Node Flowsheet => _case.Flowsheet;
        public string State { get; private set; } = "Ready";
        public string RunMode { get; set; } = "Steady State";
        public bool Successful { get; private set; }
        public string LastError { get; private set; }
        public Results Results { get; } = new Results();
        public int EstimationRunState { get; private set; } = 255;
        public IEnumerable EstimatedVariables => _estimated.ToList();

        /// <summary>
        /// Solves the case; in Estimation mode each estimated variable first takes the value
        /// measured for it.
        /// </summary>
        public void Run(bool wait)
        {
            if (RunMode == "Estimation")
            {
                foreach (var variable in _estimated)
                {
                    foreach (var experiment in _experiments)
                    {
                        if (experiment.Points.TryGetValue(variable.GetPath, out var measured)) variable.Stored = measured;
                    }
                }
                EstimationRunState = 1;
            }
            Successful = _case.Solve(out var error);
            LastError = error;
            Results.Runs.Add(new RunResult { RunNumber = Results.Runs.Count + 1 });
            _case.Log(Successful ? RunMode + " run converged" : RunMode + " run failed");
        }

        public void ResetEstimation()
        {
            _estimated.Clear();
            _experiments.Clear();
            EstimationRunState = 255;
        }

        public Experiment NewExperiment(string name, string type) => new Experiment(name);
        public void AddExperiment(object experiment) => _experiments.Add((Experiment)experiment);
        public void AddEstimateVariable(string path) => _estimated.Add((Variable)Flowsheet.Resolve(path));

        public object GetEstimationPredictedValues(string experiment, string path) =>
            new[] { ((Variable)Flowsheet.Resolve(path)).Stored };
    }
}
