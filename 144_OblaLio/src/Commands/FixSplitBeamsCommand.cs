using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Splits beams where other beams meet them (<see cref="SplitBeamsHelper"/>): the sketch curve of each
    /// target beam's path is replaced by its pieces between the split parameters, extended first to the
    /// parameters beyond its ends; curves whose ends only meet another beam go in unchanged so that their
    /// ends are joined to the new split points. The beams follow their paths.
    /// </summary>
    public sealed class FixSplitBeamsCommand : FixCommand
    {
        private readonly IDictionary<IBeam, ISketchCurve> curves;
        private readonly IMultiValueDictionary<SelectionPoint, double> splitNoMerge;
        private readonly IMultiValueDictionary<SelectionPoint, double> splitWithMerge;
        private readonly IMultiValueDictionary<SelectionPoint, double> noSplitJustMerges;

        private FixSplitBeamsCommand(IInteractionWindow window, IDictionary<IBeam, ISketchCurve> curves, IMultiValueDictionary<SelectionPoint, double> splitNoMerge,
            IMultiValueDictionary<SelectionPoint, double> splitWithMerge, IMultiValueDictionary<SelectionPoint, double> noSplitJustMerges)
            : base(window)
        {
            this.curves = curves ?? new Dictionary<IBeam, ISketchCurve>();
            this.splitNoMerge = splitNoMerge ?? new MultiValueDictionary<SelectionPoint, double>();
            this.splitWithMerge = splitWithMerge ?? new MultiValueDictionary<SelectionPoint, double>();
            this.noSplitJustMerges = noSplitJustMerges ?? new MultiValueDictionary<SelectionPoint, double>();
        }

        /// <summary>
        /// The fix of the beam splits gathered by <see cref="SplitBeamsHelper.CollectingBeamSplitInformaiton"/>.
        /// </summary>
        public static FixSplitBeamsCommand Create(IInteractionWindow window, IDictionary<IBeam, ISketchCurve> curves, IMultiValueDictionary<SelectionPoint, double> splitNoMerge,
            IMultiValueDictionary<SelectionPoint, double> splitWithMerge, IMultiValueDictionary<SelectionPoint, double> noSplitJustMerges)
        {
            return new FixSplitBeamsCommand(window, curves, splitNoMerge, splitWithMerge, noSplitJustMerges);
        }

        public override string NameSingular
        {
            get { return Properties.Resources.FixSplitBeamsCommandName; }
        }

        public override string NamePlural
        {
            get { return Properties.Resources.FixSplitBeamsCommandName; }
        }

        public override string ProgressMessage
        {
            get { return Properties.Resources.FixSplitBeamsProgressMessage; }
        }

        public override void Apply()
        {
            var table = new ModifiedCurveTable();
            foreach (KeyValuePair<IBeam, ISketchCurve> pair in curves)
            {
                ISketchCurve sketchCurve = pair.Value;
                if (sketchCurve == null || table.ContainsKey(sketchCurve))
                    continue;
                var key = new SelectionPoint(pair.Key);
                ICollection<double> inside = GetValues(splitNoMerge, key);
                ICollection<double> beyond = GetValues(splitWithMerge, key);
                if (inside.Count == 0 && beyond.Count == 0)
                {
                    if (GetValues(noSplitJustMerges, key).Count != 0)
                        table.Add(sketchCurve, sketchCurve.TrimmedCurve);
                    continue;
                }

                ITrimmedCurve trimmedCurve = sketchCurve.TrimmedCurve;
                double start = trimmedCurve.Interval.Start;
                double end = trimmedCurve.Interval.End;
                foreach (double t in beyond)
                {
                    if (t < start)
                        start = t;
                    else if (t > end)
                        end = t;
                }

                var parameters = new List<double> { start };
                foreach (double t in inside.Concat(beyond).Where(t => t > start && t < end).OrderBy(t => t))
                {
                    if (t - parameters[parameters.Count - 1] > Accuracy.LengthAccuracy && end - t > Accuracy.LengthAccuracy)
                        parameters.Add(t);
                }
                parameters.Add(end);

                var pieces = new List<ITrimmedCurve>();
                for (int i = 0; i + 1 < parameters.Count; i++)
                    pieces.Add(TrimmedCurve.Create(trimmedCurve.Curve, trimmedCurve.Parameterization.CreateInterval(parameters[i], parameters[i + 1])));
                table.AddRange(sketchCurve, pieces);
            }

            if (table.KeyCount == 0)
                return;
            SketchCurveModificationCommand.DoModification(Window.RootContext, Window.RootContext, NameSingular, SketchCommandType.Other, table);
        }

        private static ICollection<double> GetValues(IMultiValueDictionary<SelectionPoint, double> values, SelectionPoint key)
        {
            return values.ContainsKey(key) ? values.GetValues(key) : new List<double>();
        }
    }
}
