using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves edges and sketch curves about an axis by an angle (both ways when symmetric), as the
    /// pull tool does: each curve is swept along the circle its mid point takes about the axis into a
    /// surface; the surfaces that touch are grouped into new bodies, which are merged with the bodies
    /// they meet as the extrude type says.
    /// </summary>
    public class RevolveEdgesAndSketchCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<ISketchCurve> curves;
        private readonly ILine axis;
        private readonly double angle;
        private readonly bool symmetric;
        private readonly PullResults pullResults;
        private readonly ExtrudeType extrudeType;
        private bool aborted;

        public RevolveEdgesAndSketchCommand(IRootContext context, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves, ILine axis, double angle,
            bool symmetric, PullResults pullResults, ExtrudeType extrudeType)
        {
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
            this.axis = axis;
            this.angle = angle;
            this.symmetric = symmetric;
            this.pullResults = pullResults ?? new PullResults();
            this.extrudeType = extrudeType;
        }

        /// <summary>The bodies the revolve made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The bodies the revolve made, once it has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Revolve Edges"; }
        }

        public bool IsAborted
        {
            get { return aborted; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            CreatedBodies = new List<INominalBody>();
            if (Accuracy.AngleIsZero(angle))
                return;
            var sweeps = new List<KeyValuePair<ITrimmedCurve, ITrimmedCurve>>();
            foreach (ITrimmedCurve curve in GetCurves(edges, curves))
            {
                ITrimmedCurve trajectory = PullHelper.GetCircularTrajectory(curve.MidPoint, axis, angle, symmetric);
                if (trajectory != null)
                    sweeps.Add(new KeyValuePair<ITrimmedCurve, ITrimmedCurve>(curve, trajectory));
            }
            CreatedBodies = SweepIntoBodies(context.GetActiveContext<IDesignContext>(), sweeps, extrudeType, pullResults);
            if (CreatedBodies.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        /// <summary>The curves of the live edges and sketch curves, composite ones split.</summary>
        internal static IList<ITrimmedCurve> GetCurves(ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves)
        {
            return PullHelper.GetCurvesFromSelection(curves.Where(c => c != null && !c.IsDeleted).ToList(), NominalHelper.GetAliveObjects<INominalEdge>(edges));
        }

        /// <summary>
        /// Sweeps each curve along its trajectory into a surface, groups the surfaces that touch into
        /// new bodies of the design's part and merges them with the bodies they meet as the extrude
        /// type says. The new bodies that are left (empty when the modeler swept nothing).
        /// </summary>
        internal static ICollection<INominalBody> SweepIntoBodies(IDesignContext context, ICollection<KeyValuePair<ITrimmedCurve, ITrimmedCurve>> sweeps,
            ExtrudeType extrudeType, PullResults results)
        {
            var sheets = new List<ISolidBody>();
            foreach (KeyValuePair<ITrimmedCurve, ITrimmedCurve> sweep in sweeps)
            {
                ICollection<ISolidBody> swept = PullHelper.SweepCurves(CollectionHelper.Create(sweep.Key), CollectionHelper.Create(sweep.Value), new List<IEdge>(), true);
                if (swept != null)
                    sheets.AddRange(swept);
            }
            if (sheets.Count == 0)
                return new List<INominalBody>();

            ICollection<INominalBody> newBodies = PullHelper.CreateNominalBodiesFromSheets(context, PullHelper.GroupSheets(sheets));
            results.ExtrudeType = extrudeType;
            foreach (INominalBody body in newBodies)
                results.AddBody(body);
            PullHelper.MergeEverything(context, newBodies, extrudeType, (INominalBodyTracker)null);
            return newBodies.Where(b => !b.IsDeleted).ToList();
        }
    }
}
