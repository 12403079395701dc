// Stand-in for the simulator's flowsheet objects: the flowsheet, its blocks and streams, and their
// variables, read from a plain text case (see Case.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace SimulatorStandIn
{
    public class Node : Automation
    {
        internal readonly Case Case;
        internal readonly string Kind;

        internal Node(Case owner, string path, string typeName, string kind)
        {
            Case = owner;
            GetPath = path;
            TypeName = typeName;
            Kind = kind;
        }

        public string GetPath { get; }
        public string TypeName { get; }
        public string Name => GetPath.Length == 0 ? "Flowsheet" : GetPath;
        public Node Parent { get; internal set; }
        public Node Global => Case.Global;

        public bool IsKindOf(string kind) =>
            kind.Equals(Kind, StringComparison.OrdinalIgnoreCase) ||
            (Kind == "Block" && kind.Equals("Hierarchy", StringComparison.OrdinalIgnoreCase) && TypeName.Equals("Hierarchy", StringComparison.OrdinalIgnoreCase));

        public IEnumerable Blocks => Case.Nodes.Values.Where(n => n.Parent == this && n.Kind == "Block").ToList();
        public IEnumerable Streams => Case.Nodes.Values.Where(n => n.Parent == this && n.Kind == "Stream").ToList();

        internal string Full(string relative) => GetPath.Length == 0 ? relative : GetPath + "." + relative;

        public string BaseTypeName => TypeName;

        /// <summary>A path below this object; an empty path is the object itself.</summary>
        public object Resolve(string path)
        {
            if (string.IsNullOrWhiteSpace(path)) return this;
            var full = Full(path.Trim());
            if (Case.Variables.TryGetValue(full, out var variable)) return variable;
            if (Case.Nodes.TryGetValue(full, out var node)) return node;
            throw new ArgumentException("Cannot resolve " + full);
        }

        /// <summary>
        /// Matches the variables below this object by their relative name: * stands for any part
        /// of one name level, ~ for any number of levels, so "*" gives this object's own variables
        /// and "~" all below it. specs and types filter by Spec and TypeName (space-separated);
        /// without includeNonReal only real variables and parameters, the ones reconciliation takes, match.
        /// </summary>
        public VariableList FindMatchingVariables(string pattern, string specs = "", string types = "", bool includeNonReal = true, bool b = true, bool c = true, bool d = false)
        {
            IEnumerable<Variable> found = Case.Variables.Values.Where(v => GetPath.Length == 0 || v.GetPath.StartsWith(GetPath + ".", StringComparison.OrdinalIgnoreCase));
            var regex = new Regex("^" + Regex.Escape(pattern).Replace(@"\*", @"[^.]*").Replace("~", ".*") + "$", RegexOptions.IgnoreCase);
            found = found.Where(v => regex.IsMatch(GetPath.Length == 0 ? v.GetPath : v.GetPath.Substring(GetPath.Length + 1)));
            var specList = (specs ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (specList.Length > 0) found = found.Where(v => specList.Contains(v.Spec, StringComparer.OrdinalIgnoreCase));
            var typeList = (types ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (typeList.Length > 0) found = found.Where(v => typeList.Contains(v.TypeName, StringComparer.OrdinalIgnoreCase));
            if (!includeNonReal) found = found.Where(v => v.TypeName.StartsWith("Real"));
            return new VariableList(found.ToList());
        }

        public object GetVariableNames(object list) => ((VariableList)list).Items.Select(v => (object)v.GetPath).ToArray();

        /// <summary>
        /// Sets each named variable below this object; an element of an indexed variable such as
        /// AvailabilityMax(2) is created when the case does not list it yet, a number taking the
        /// units, quantity and bounds of the port variable it indexes: the port its ID (here
        /// AvailabilityID(2)) names, else this block's first port.
        /// </summary>
        public void SetVariableValues(object names, object values)
        {
            var keys = ((IEnumerable)names).Cast<object>().ToArray();
            var items = ((IEnumerable)values).Cast<object>().ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                var full = Full(keys[i].ToString());
                if (!Case.Variables.TryGetValue(full, out var variable))
                {
                    if (!full.EndsWith(")")) throw new ArgumentException("Cannot resolve " + full);
                    var type = items[i] is string ? "StringParameter" : items[i] is bool ? "LogicalParameter" : "RealVariable";
                    var index = full.Substring(full.LastIndexOf('('));
                    var id = keys.Select((k, j) => k.ToString().EndsWith("ID" + index) ? items[j] : null).FirstOrDefault(v => v != null)?.ToString() ?? "";
                    var ports = Case.Ports.Where(p => p.Block.Equals(GetPath, StringComparison.OrdinalIgnoreCase)).ToList();
                    var port = ports.FirstOrDefault(p => id.StartsWith(p.Block + "." + p.Name + ".", StringComparison.OrdinalIgnoreCase)) ?? ports.FirstOrDefault();
                    Variable model = null;
                    if (type == "RealVariable" && port != null) Case.Variables.TryGetValue(port.VariablePath, out model);
                    variable = Case.AddVariable(full, null, model?.Units ?? "", model?.PhysicalQuantity ?? "", "Fixed", model?.LowerBound, model?.UpperBound, "", type, null);
                }
                variable.SetRaw(items[i]);
            }
        }

        public void InvokeLibraryScript(string library, string script) => Case.Log($"Script {library}.{script} run on {Name}");

        public void Invoke(string script) => Case.Log($"Script {script} run on {Name}");

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            if (GetType().GetProperty(binder.Name, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase) == null
                && GetType().GetMethods().All(m => !m.Name.Equals(binder.Name, StringComparison.OrdinalIgnoreCase)))
            {
                result = Resolve(binder.Name);
                return true;
            }
            return base.TryGetMember(binder, out result);
        }
    }

    public class VariableList : Automation, IEnumerable
    {
        internal readonly List<Variable> Items;
        internal VariableList(List<Variable> items) => Items = items;
        public int Count => Items.Count;
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    /// <summary>
    /// A list indexed from 1, as the simulator's collections are.
    /// </summary>
    public class ValueList : Automation
    {
        private readonly List<object> _items;
        internal ValueList(IEnumerable<object> items) => _items = items.ToList();
        public int Count => _items.Count;
        public ValueList Items => this;
        public object this[int index] => _items[index - 1];
    }

    public class Variable : Automation
    {
        internal readonly Case Case;
        internal object Stored;

        internal Variable(Case owner, string path) { Case = owner; GetPath = path; }

        public string GetPath { get; }
        public string Name => GetPath;
        public Node Parent { get; internal set; }
        public string Units { get; internal set; }
        public string PhysicalQuantity { get; internal set; }
        public string Spec { get; set; }
        internal double? LowerBound, UpperBound;
        private static double? ToBound(object value)
        {
            return value == null ? (double?)null : Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
        public string Description { get; internal set; }
        public string TypeName { get; internal set; }
        public string BaseTypeName => TypeName;
        public bool IsParameter => TypeName.EndsWith("Parameter", StringComparison.OrdinalIgnoreCase);
        internal string[] Valid;

        public bool IsKindOf(string kind) => kind.Equals("Variable", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Value, Lower and Upper read as the plain value, or, when indexed at once as in
        /// Value["kg/hr"], as an object that reads and writes them in those units: COM tells the
        /// two apart the same way.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var indexed = binder is IInvokeOnGetBinder get && !get.InvokeOnGet;
            switch (binder.Name.ToLowerInvariant())
            {
                case "value":
                    result = indexed ? new ValueProxy(this, () => Stored, SetRaw) : Stored;
                    return true;
                case "lower":
                    result = indexed ? new ValueProxy(this, () => LowerBound, v => LowerBound = ToBound(v)) : LowerBound;
                    return true;
                case "upper":
                    result = indexed ? new ValueProxy(this, () => UpperBound, v => UpperBound = ToBound(v)) : UpperBound;
                    return true;
            }
            return base.TryGetMember(binder, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            switch (binder.Name.ToLowerInvariant())
            {
                case "value": SetRaw(value); return true;
                case "lower": LowerBound = ToBound(value); return true;
                case "upper": UpperBound = ToBound(value); return true;
            }
            return base.TrySetMember(binder, value);
        }

        internal void SetRaw(object value)
        {
            Case.Changed = true;
            if (TypeName == "RealVariable" || TypeName == "RealParameter")
            {
                Stored = value == null || (value is string s && s.Length == 0) ? null : (object)Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }
            else if (TypeName == "IntegerParameter")
            {
                Stored = value == null || (value is string s && s.Length == 0) ? null : (object)Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            else if (TypeName == "StringSet")
            {
                Stored = new ValueList((value?.ToString() ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries));
            }
            else if (TypeName == "LogicalParameter")
            {
                Stored = value is string t ? bool.Parse(t) : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            }
            else
            {
                Stored = value?.ToString();
            }
        }

        /// <summary>
        /// ValidValues["units"] lists the units this variable can be read in, its own first;
        /// ValidValues alone lists the values a string, logical or component-list parameter takes.
        /// </summary>
        public object ValidValues => new ValidValuesProxy(this);

        internal IEnumerable<string> UnitChoices() => new[] { Units }.Concat(Case.Conversions.Where(x => x.From.Equals(Units, StringComparison.OrdinalIgnoreCase)).Select(x => x.To))
            .Concat(Case.Conversions.Where(x => x.To.Equals(Units, StringComparison.OrdinalIgnoreCase)).Select(x => x.From)).Where(x => !string.IsNullOrEmpty(x)).Distinct(StringComparer.OrdinalIgnoreCase);
    }

    public class ValidValuesProxy : Automation
    {
        private readonly Variable _variable;
        internal ValidValuesProxy(Variable variable) => _variable = variable;
        private ValueList List => new ValueList(_variable.Valid ?? new string[0]);
        public int Count => List.Count;
        public object Items(int index) => List[index];

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            if (indexes.Length == 1 && indexes[0] is string s && s.Equals("units", StringComparison.OrdinalIgnoreCase))
            {
                result = new ValueList(_variable.UnitChoices());
                return true;
            }
            result = List[Convert.ToInt32(indexes[0])];
            return true;
        }
    }

    /// <summary>
    /// A variable's Value, Lower or Upper read as Value[units]: reads or writes it in those units
    /// ("CurrentUnits" being its own).
    /// </summary>
    public class ValueProxy : DynamicObject
    {
        private readonly Variable _variable;
        private readonly Func<object> _get;
        private readonly Action<object> _set;

        internal ValueProxy(Variable variable, Func<object> get, Action<object> set)
        {
            _variable = variable;
            _get = get;
            _set = set;
        }

        internal object Raw => _get();

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            result = _variable.Case.ConvertUnits(Raw, _variable.Units, Units(indexes));
            return true;
        }

        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
        {
            _set(_variable.Case.ConvertUnits(value, Units(indexes), _variable.Units));
            return true;
        }

        private string Units(object[] indexes)
        {
            var units = indexes.Length > 0 ? indexes[0] as string : null;
            return string.IsNullOrEmpty(units) || units.Equals("CurrentUnits", StringComparison.OrdinalIgnoreCase) ? _variable.Units : units;
        }
    }
}
