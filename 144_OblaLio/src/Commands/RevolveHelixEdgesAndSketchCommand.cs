using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sweeps edges and sketch curves along a helix about an axis, as the pull tool's helix option
    /// does: each curve goes along the helix its mid point takes (RevolveHelixFacesCommand.GetTrajectory:
    /// the height along the axis, a pitch a turn, the taper angle, right or left handed, both ways when
    /// bothSides) into a surface; the surfaces that touch are grouped into new bodies, merged with the
    /// bodies they meet as the extrude type says (added when none is given).
    /// </summary>
    public class RevolveHelixEdgesAndSketchCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<ISketchCurve> curves;
        private readonly ILine axis;
        private readonly double height;
        private readonly double pitch;
        private readonly double taperAngle;
        private readonly bool rightHanded;
        private readonly bool bothSides;
        private readonly ExtrudeType extrudeType;
        private readonly PullResults pullResults;
        private bool aborted;

        public RevolveHelixEdgesAndSketchCommand(IRootContext context, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves, ILine axis,
            double height, double pitch, double taperAngle, bool rightHanded, bool bothSides, PullResults pullResults)
            : this(context, edges, curves, axis, height, pitch, taperAngle, rightHanded, bothSides, pullResults, ExtrudeType.Add)
        {
        }

        public RevolveHelixEdgesAndSketchCommand(IRootContext context, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves, ILine axis,
            double height, double pitch, double taperAngle, bool rightHanded, bool bothSides, PullResults pullResults, ExtrudeType extrudeType)
        {
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
            this.axis = axis;
            this.height = height;
            this.pitch = pitch;
            this.taperAngle = taperAngle;
            this.rightHanded = rightHanded;
            this.bothSides = bothSides;
            this.pullResults = pullResults ?? new PullResults();
            this.extrudeType = extrudeType;
        }

        /// <summary>The bodies the sweep made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        /// <summary>The bodies the sweep made, once it has run.</summary>
        public ICollection<INominalBody> CreatedBodies { get; private set; }

        public string Name
        {
            get { return "Revolve Helix Edges"; }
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
            var sweeps = new List<KeyValuePair<ITrimmedCurve, ITrimmedCurve>>();
            foreach (ITrimmedCurve curve in RevolveEdgesAndSketchCommand.GetCurves(edges, curves))
            {
                ITrimmedCurve trajectory = RevolveHelixFacesCommand.GetTrajectory(curve.MidPoint, axis, height, pitch, taperAngle, rightHanded, bothSides);
                if (trajectory != null)
                    sweeps.Add(new KeyValuePair<ITrimmedCurve, ITrimmedCurve>(curve, trajectory));
            }
            if (sweeps.Count == 0)
                throw CommandException.Create(Name);
            CreatedBodies = RevolveEdgesAndSketchCommand.SweepIntoBodies(context.GetActiveContext<IDesignContext>(), sweeps, extrudeType, pullResults);
            if (CreatedBodies.Count == 0)
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
