using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sketches the curve of a parametric equation (the bundle's x(t), y(t), z(t) with the
    /// parameter values given) over an interval of t, placed by a transform (the sketch plane's
    /// frame). Given an equation sketch curve, the curve takes the new equation curve in its place;
    /// else the curve is a new sketch curve of the active sketch. The equation tool reads the
    /// curve before it is made as the preview.
    /// </summary>
    public class SketchEquationCommand : SketchCurveModificationCommand
    {
        private readonly ISketchCurve actingCurve;
        private readonly ExpressionBundle bundle;
        private readonly Interval interval;
        private readonly IList<Tuple<string, double>> parameters;
        private readonly Matrix transform;

        /// <summary>interval is { start, end } of t.</summary>
        public SketchEquationCommand(IInteractionWindow window, ExpressionBundle bundle, double[] interval,
            IList<Tuple<string, double>> parameters, Matrix transform)
            : this(window, null, bundle, interval, parameters, transform)
        {
        }

        /// <summary>actingCurve, when not null, is the equation curve the new curve replaces.</summary>
        public SketchEquationCommand(IInteractionWindow window, ISketchCurve actingCurve, ExpressionBundle bundle, double[] interval,
            IList<Tuple<string, double>> parameters, Matrix transform)
            : base(window.RootContext, "Equation", SketchCommandType.Other, false, new ModifiedCurveTable())
        {
            Argument.IsNotNull("bundle", bundle);
            Argument.IsNotNull("interval", interval);
            this.actingCurve = actingCurve;
            // The tool goes on changing its bundle; the curve keeps the equations it was made with.
            this.bundle = bundle.Copy();
            this.interval = new Interval(interval[0], interval[1]);
            this.parameters = parameters ?? new List<Tuple<string, double>>();
            this.transform = transform ?? Matrix.Identity;
            PreviewCurves = new List<ITrimmedCurve>();
        }

        /// <summary>The equation curve as it will be sketched, once UpdatePreviewCurves has run (empty when it cannot be made).</summary>
        public ICollection<ITrimmedCurve> PreviewCurves { get; private set; }

        /// <summary>Makes the equation curve anew into PreviewCurves.</summary>
        public void UpdatePreviewCurves()
        {
            var curves = new List<ITrimmedCurve>();
            var curve = new EquationCurve(bundle, interval, parameters, transform);
            if (curve.ValidState())
                curves.Add(new TrimmedCurve(curve, interval));
            PreviewCurves = curves;
        }

        public override void Prepare()
        {
            UpdatePreviewCurves();
            if (PreviewCurves.Count == 0)
                throw CommandException.Create(Name);
            CurveTable.Clear();
            CurveTable.AddRange(actingCurve, PreviewCurves);
            base.Prepare();
        }
    }
}
