using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using OblaLio.Geometry;

namespace OblaLio.Numeric
{
    /// <summary>
    /// A named set of equations for the equation tool: x([t]), y([t]), z([t]) for a parametric
    /// curve, three equations in [u] and [v] for a parametric surface, or one f([x], [y], [z]) for
    /// an implicit surface. Parameters are written in brackets; their values come from
    /// <see cref="SetParam"/>, else from <see cref="ParameterDefaults"/>. The equations are read by
    /// <see cref="ExpressionParser"/>: a bad equation throws a FormatException when the bundle is
    /// built or rebuilt.
    /// </summary>
    public class ExpressionBundle : IExpressionBundle
    {
        private static readonly Regex ParameterPattern = new Regex(@"\[([^\]]*)\]");

        private readonly Dictionary<string, double> values = new Dictionary<string, double>();
        private Expression[] expressions;
        private List<string> parameters;

        public ExpressionBundle(string name, EquationType type, int space, string[] equations, double unitScale)
            : this(name, type, equations, space, unitScale)
        {
        }

        /// <summary>A null space is a curve's (1).</summary>
        public ExpressionBundle(string name, EquationType type, string[] equations, int? space, double unitScale)
        {
            Name = name;
            Type = type;
            Space = space ?? 1;
            Equations = equations;
            UnitScale = unitScale;
            NormalizedScale = 1.0;
            ParameterDefaults = new Dictionary<string, double>();
            Rebuild();
        }

        public string Name { get; set; }

        public EquationType Type { get; private set; }

        /// <summary>The number of free variables: 1 for [t], 2 for [u] and [v].</summary>
        public int Space { get; private set; }

        public string[] Equations { get; set; }

        public double[] LimitT { get; set; }

        public double UnitScale { get; private set; }

        /// <summary>The scale the user sets; evaluated points are multiplied by it.</summary>
        public double NormalizedScale { get; set; }

        public Dictionary<string, double> ParameterDefaults { get; set; }

        /// <summary>The bracketed names in the equations, in the order they first appear.</summary>
        public IEnumerable<string> Parameters
        {
            get { return parameters; }
        }

        /// <summary>Reads the equations again after they were changed.</summary>
        public void Rebuild()
        {
            var parser = new ExpressionParser();
            expressions = Equations.Select(e => parser.Parse(e, GetParam)).ToArray();
            parameters = Equations.SelectMany(e => ParameterPattern.Matches(e).Cast<Match>().Select(m => m.Groups[1].Value))
                                  .Distinct().ToList();
        }

        public ExpressionBundle Copy()
        {
            var copy = new ExpressionBundle(Name, Type, (string[])Equations.Clone(), Space, UnitScale);
            copy.LimitT = LimitT == null ? null : (double[])LimitT.Clone();
            copy.NormalizedScale = NormalizedScale;
            copy.ParameterDefaults = new Dictionary<string, double>(ParameterDefaults);
            foreach (var pair in values)
                copy.values[pair.Key] = pair.Value;
            return copy;
        }

        public IList<Tuple<string, double>> GetParameterDefaultsAsList()
        {
            return ParameterDefaults.Select(p => new Tuple<string, double>(p.Key, p.Value)).ToList();
        }

        /// <summary>The default value of a parameter; 1 when the bundle gives none.</summary>
        public double GetDefaultParamValue(string name)
        {
            double value;
            return ParameterDefaults.TryGetValue(name, out value) ? value : 1.0;
        }

        public void SetParam(string name, double value)
        {
            values[name] = value;
        }

        /// <summary>
        /// A parametric bundle gives the point (x, y, z) at t as a Tuple of three doubles; an
        /// implicit bundle gives the double value of its equation at the [x], [y], [z] set before.
        /// </summary>
        public object Evaluate(double t)
        {
            if (Type == EquationType.Implicit)
                return expressions[0].Value;
            SetParam("t", t);
            return new Tuple<double, double, double>(Scaled(0), Scaled(1), Scaled(2));
        }

        /// <summary>The double z of the last equation at ([x], [y]), also given as ([u], [v]).</summary>
        public object Evaluate(double x, double y)
        {
            SetParam("x", x);
            SetParam("y", y);
            SetParam("u", x);
            SetParam("v", y);
            return Scaled(expressions.Length - 1);
        }

        private double Scaled(int index)
        {
            return expressions[index].Value * NormalizedScale / UnitScale;
        }

        private double GetParam(string name)
        {
            double value;
            if (values.TryGetValue(name, out value) || ParameterDefaults.TryGetValue(name, out value))
                return value;
            throw new ArgumentException(string.Format("The parameter [{0}] has no value.", name), nameof(name));
        }
    }
}
