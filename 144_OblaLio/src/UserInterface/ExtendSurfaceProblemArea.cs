using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A chain of open edges that can be extended up to other faces or sketch curves, shown as
    /// the edges. Its fix extends them with what was found and the fix options of the handler
    /// (<see cref="FixExtendableSurfacesCommand"/>).
    /// </summary>
    internal class ExtendSurfaceProblemArea : EdgeProblemArea, IProvideFixCommand
    {
        private readonly FixExtendableSurfacesHandler handler;

        public ExtendSurfaceProblemArea(UIObject parent, ICollection<INominalEdge> edges, bool forward, double maxDistance, bool allowPartialIntersection,
            ICollection<Pair<ISketchCurve, INominalEdge>> uptoSketchCurves, FixExtendableSurfacesHandler handler)
            : base(parent, edges, handler)
        {
            this.handler = handler;
            Forward = forward;
            MaxDistance = maxDistance;
            AllowPartialIntersection = allowPartialIntersection;
            UptoSketchCurves = uptoSketchCurves;
        }

        /// <summary>Whether the surface is kept (extended only, not trimmed).</summary>
        public bool Forward { get; private set; }

        public double MaxDistance { get; private set; }

        public bool AllowPartialIntersection { get; private set; }

        /// <summary>The sketch curves the edges are extended up to, each with its edge.</summary>
        public ICollection<Pair<ISketchCurve, INominalEdge>> UptoSketchCurves { get; private set; }

        public IFixCommand Fix()
        {
            return FixExtendableSurfacesCommand.Create(InteractionWindow.ActiveWindow, SelectionPoint.CreateCollection(TypedEvals), Forward, MaxDistance,
                AllowPartialIntersection, handler.IsDoMerge, handler.AllowSameBody, handler.ExtendToCurves, UptoSketchCurves);
        }

        public override IProblemArea Clone()
        {
            return new ExtendSurfaceProblemArea(null, TypedEvals, Forward, MaxDistance, AllowPartialIntersection, UptoSketchCurves, handler);
        }
    }
}
