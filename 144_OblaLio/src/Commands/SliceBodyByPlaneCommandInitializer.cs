using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SliceBodyByPlaneCommand: the bodies sliced, the plane and the
    /// evaluation it was taken from (null for a plane given as geometry).
    /// </summary>
    public class SliceBodyByPlaneCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly CommandResults results;

        public SliceBodyByPlaneCommandInitializer(ICollection<INominalBody> targetNomBodies, IPlane plane, CommandResults results, IEvaluation planeEval, ICommandInfo info = null)
            : base(true, info)
        {
            TargetNomBodies = targetNomBodies;
            Plane = plane;
            PlaneEval = planeEval;
            this.results = results;
        }

        /// <summary>The bodies sliced.</summary>
        public ICollection<INominalBody> TargetNomBodies { get; private set; }

        /// <summary>The plane the bodies are sliced by.</summary>
        public IPlane Plane { get; private set; }

        /// <summary>The evaluation the plane was taken from, or null.</summary>
        public IEvaluation PlaneEval { get; private set; }

        public override ICommand GetCommand()
        {
            return SliceBodyByPlaneCommand.Create(TargetNomBodies, Plane, this.results, PlaneEval);
        }
    }
}
