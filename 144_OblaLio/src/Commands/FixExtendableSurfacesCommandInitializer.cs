using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands.Script;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the extension of surfaces at picked laminar edges
    /// (<see cref="FixExtendableSurfacesCommand"/>): the edges as picked, the sketch curves
    /// extended up to, and the options.
    /// </summary>
    public class FixExtendableSurfacesCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public FixExtendableSurfacesCommandInitializer(IInteractionWindow window, ICollection<SelectionPoint> edges, bool forward, double? maxDistance,
            bool allowPartialIntersection, bool isDoMerge, bool sameBody, bool extendToCurves, ICollection<Pair<ISketchCurve, INominalEdge>> uptoSketchCurves,
            ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Edges = edges ?? new List<SelectionPoint>();
            Forward = forward;
            MaxDistance = maxDistance;
            AllowPartialIntersection = allowPartialIntersection;
            IsDoMerge = isDoMerge;
            SameBody = sameBody;
            ExtendToCurves = extendToCurves;
            UptoSketchCurves = uptoSketchCurves;
        }

        /// <summary>The laminar edges extended, as picked.</summary>
        public ICollection<SelectionPoint> Edges { get; private set; }

        /// <summary>Whether the surface is kept (extended forward only) rather than trimmed.</summary>
        public bool Forward { get; private set; }

        /// <summary>The largest distance an edge is extended by, or null for the default.</summary>
        public double? MaxDistance { get; private set; }

        /// <summary>Whether an extension may meet the other face only in part.</summary>
        public bool AllowPartialIntersection { get; private set; }

        /// <summary>Whether the bodies extended are merged with the bodies they meet.</summary>
        public bool IsDoMerge { get; private set; }

        /// <summary>Whether extensions to the same body count.</summary>
        public bool SameBody { get; private set; }

        /// <summary>Whether edges may be extended up to sketch curves.</summary>
        public bool ExtendToCurves { get; private set; }

        /// <summary>The sketch curves extended up to, each with its edge; or null.</summary>
        public ICollection<Pair<ISketchCurve, INominalEdge>> UptoSketchCurves { get; private set; }

        public override ICommand GetCommand()
        {
            return FixExtendableSurfacesCommand.Create(window ?? InteractionWindow.ActiveWindow, Edges, Forward, MaxDistance, AllowPartialIntersection, IsDoMerge,
                SameBody, ExtendToCurves, UptoSketchCurves);
        }
    }
}
