using System.Collections.Generic;
using System.Linq;
using OblaLio.Commands.Script;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SliceMeshByDatumCommand: the meshes picked, the datum picked, and
    /// whether the cut is capped (with interior points).
    /// </summary>
    public class SliceMeshByDatumCommandInitializer : EvalTrackerCommandInitializer
    {
        private SliceMeshByDatumCommand command;

        public SliceMeshByDatumCommandInitializer(ICollection<ISelectionPoint> evals, bool cap, ISelectionPoint datum, bool capWithInteriorPoints, ICommandInfo info = null)
            : base(true, info)
        {
            Evals = evals;
            Cap = cap;
            Datum = datum;
            CapWithInteriorPoints = capWithInteriorPoints;
        }

        /// <summary>The meshes picked.</summary>
        public ICollection<ISelectionPoint> Evals { get; private set; }

        /// <summary>The datum picked.</summary>
        public ISelectionPoint Datum { get; private set; }

        /// <summary>Whether the cut is closed over.</summary>
        public bool Cap { get; private set; }

        /// <summary>Whether the cap gets points inside it.</summary>
        public bool CapWithInteriorPoints { get; private set; }

        /// <summary>The first mesh made, once the command has run; null before or when nothing was sliced.</summary>
        public IMesh ResultMesh
        {
            get { return this.command == null ? null : this.command.ResultMesh; }
        }

        public override ICommand GetCommand()
        {
            ICollection<IMesh> meshes = (Evals ?? new List<ISelectionPoint>()).Select(p => p.Target).OfType<IMesh>().ToList();
            this.command = new SliceMeshByDatumCommand(meshes, Datum == null ? null : Datum.Target as IDatum, new CommandResults(), Cap, CapWithInteriorPoints);
            return this.command;
        }
    }
}
