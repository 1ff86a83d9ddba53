using System;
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
    /// Pulls edges and sketch curves along a direction, as the pull tool does: each curve is swept
    /// by the distance (a negative distance sweeps the other way, a symmetric pull both ways) into a
    /// surface; the surfaces that touch are grouped into new bodies, which are merged with the bodies
    /// they meet as the extrude type says, unless the edges are copied (then they stay new bodies).
    /// The location is where the pull handle sits. Natural extend is the pull tool's option to
    /// continue an edge's face; the handle's direction carries it, and the command keeps it for the
    /// record.
    /// </summary>
    public class ExtrudeEdgesCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly Point3D location;
        private readonly Direction direction;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<ISketchCurve> curves;
        private readonly double distance;
        private readonly bool symmetric;
        private readonly bool copy;
        private readonly bool naturalExtend;
        private readonly ExtrudeType extrudeType;
        private readonly PullResults pullResults;
        private bool aborted;

        public ExtrudeEdgesCommand(IRootContext context, Point3D location, Direction direction, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves,
            double distance, bool naturalExtend, ExtrudeType extrudeType, PullResults pullResults)
            : this(context, location, direction, edges, curves, distance, pullResults, false, false, naturalExtend, extrudeType)
        {
        }

        /// <summary>copy: the edges are copied, the surfaces made stay bodies of their own.</summary>
        public ExtrudeEdgesCommand(IRootContext context, Point3D location, Direction direction, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves,
            double distance, PullResults pullResults, bool symmetric, bool copy, bool naturalExtend, ExtrudeType extrudeType)
        {
            this.context = context;
            this.location = location;
            this.direction = direction;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
            this.distance = distance;
            this.symmetric = symmetric;
            this.copy = copy;
            this.naturalExtend = naturalExtend;
            this.extrudeType = extrudeType;
            this.pullResults = pullResults ?? new PullResults();
        }

        /// <summary>Where the pull handle sits.</summary>
        public Point3D Location
        {
            get { return location; }
        }

        /// <summary>Whether the pull continues the edges' faces.</summary>
        public bool NaturalExtend
        {
            get { return naturalExtend; }
        }

        /// <summary>The bodies the pull made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The bodies the pull made, once it has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Extrude Edges"; }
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
            if (Accuracy.LengthIsZero(distance))
                return;

            ICollection<INominalEdge> aliveEdges = NominalHelper.GetAliveObjects<INominalEdge>(edges);
            ICollection<ISketchCurve> aliveCurves = curves.Where(c => c != null && !c.IsDeleted).ToList();
            IList<ITrimmedCurve> sweptCurves = PullHelper.GetCurvesFromSelection(aliveCurves, aliveEdges);
            if (sweptCurves.Count == 0)
                return;

            Direction sweepDirection = distance > 0 ? direction : -direction;
            double length = Math.Abs(distance);
            ICollection<ISolidBody> sheets = PullHelper.SweepCurves(sweptCurves, sweepDirection, symmetric ? -length : 0, length,
                new MultiValueDictionary<ITrimmedCurve, IEdge>(), new MultiValueDictionary<ITrimmedCurve, IEdge>());
            if (sheets == null || sheets.Count == 0)
                throw CommandException.Create(Name);

            IDesignContext designContext = context.GetActiveContext<IDesignContext>();
            ICollection<INominalBody> newBodies = PullHelper.CreateNominalBodiesFromSheets(designContext, PullHelper.GroupSheets(sheets));
            pullResults.ExtrudeType = extrudeType;
            foreach (INominalBody body in newBodies)
                pullResults.AddBody(body);

            if (!copy)
                PullHelper.MergeEverything(designContext, newBodies, extrudeType, (INominalBodyTracker)null);

            CreatedBodies = newBodies.Where(b => !b.IsDeleted).ToList();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
