using System.Collections.Generic;
using System.Linq;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Fixes fatal topology: the bodies of the faulty objects (a face or edge stands for its
    /// body) are checked fully and the problems found are repaired by the modeler, as
    /// RepairModelerBodyCommand does.
    /// </summary>
    public sealed class FixFatalTopologyCommand : FixCommand
    {
        private readonly ICollection<IEvaluation> fatalTopology;

        public FixFatalTopologyCommand(IInteractionWindow window, ICollection<IEvaluation> fatalTopology)
            : base(window)
        {
            this.fatalTopology = (fatalTopology ?? new List<IEvaluation>()).Where(e => e != null).ToList();
        }

        public override string NameSingular
        {
            get { return "Fix Fatal Topology"; }
        }

        public override string NamePlural
        {
            get { return "Fix Fatal Topologies"; }
        }

        public override string ProgressMessage
        {
            get { return "Fixing fatal topology..."; }
        }

        public override void Apply()
        {
            RepairModelerBodyCommand.RepairBodies(BodyCombineHelper.GetNominalBodies(fatalTopology)
                .Select(b => Occurrence.GetMaster(b)).Distinct().ToList());
        }
    }
}
