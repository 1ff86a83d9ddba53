using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Sketch;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Revolves edges and sketch curves about an axis up to a target, as the pull tool's revolve up-to
    /// does: the angle is the shorter turn that brings the first curve's mid point onto the target
    /// (see RotateUpToBodyCommand.TryGetAngle); the curves are then revolved by it as
    /// RevolveEdgesAndSketchCommand does.
    /// </summary>
    public class RotateEdgesUpToCommand : ICommand
    {
        private readonly IRootContext context;
        private readonly ICollection<INominalEdge> edges;
        private readonly ICollection<ISketchCurve> curves;
        private readonly SelectionPoint upTo;
        private readonly ILine axis;
        private readonly PullResults pullResults;
        private readonly ExtrudeType extrudeType;
        private bool aborted;

        public RotateEdgesUpToCommand(IRootContext context, ICollection<INominalEdge> edges, ICollection<ISketchCurve> curves, SelectionPoint upTo, ILine axis,
            PullResults pullResults, ExtrudeType extrudeType)
        {
            Argument.IsNotNull("axis", axis);
            this.context = context;
            this.edges = edges == null ? new List<INominalEdge>() : edges.ToList();
            this.curves = curves == null ? new List<ISketchCurve>() : curves.ToList();
            this.upTo = upTo;
            this.axis = axis;
            this.pullResults = pullResults ?? new PullResults();
            this.extrudeType = extrudeType;
        }

        /// <summary>The angle revolved, once the command has run.</summary>
        public double Angle { get; private set; }

        /// <summary>The bodies the revolve made or changed, once it has run.</summary>
        public PullResults Results
        {
            get { return pullResults; }
        }

        public string Name
        {
            get { return "Revolve Edges Up To"; }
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
            ITrimmedCurve first = RevolveEdgesAndSketchCommand.GetCurves(edges, curves).FirstOrDefault();
            if (first == null || upTo.Target == null || upTo.Target.IsDeleted)
                throw CommandException.Create(Name);

            double angle;
            if (!RotateUpToBodyCommand.TryGetAngle(axis, first.MidPoint, upTo.Target, upTo.ApproximatePoint, null, out angle))
                throw CommandException.Create(Name);
            Angle = angle;

            new RevolveEdgesAndSketchCommand(context, edges, curves, axis, angle, false, pullResults, extrudeType).Apply();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
