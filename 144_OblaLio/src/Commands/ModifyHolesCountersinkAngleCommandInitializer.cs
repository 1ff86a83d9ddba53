using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the change of one size of standard holes: the countersink angle. Each hole keeps
    /// its other sizes and is given the new countersink angle (<see cref="ModifyStandardHolesCommand"/>).
    /// </summary>
    public class ModifyHolesCountersinkAngleCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModifyHolesCountersinkAngleCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, double? countersinkAngle, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            CountersinkAngle = countersinkAngle;
        }

        /// <summary>The holes changed.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>The new value: the countersink angle.</summary>
        public double? CountersinkAngle { get; private set; }

        public override ICommand GetCommand()
        {
            var holeInfos = new Dictionary<INominalHole, NominalHoleCreationInfo>();
            foreach (INominalHole hole in Holes)
            {
                if (hole == null || hole.IsDeleted || holeInfos.ContainsKey(hole))
                    continue;
                var info = new NominalHoleCreationInfo(hole);
                info.CountersinkAngle = CountersinkAngle;
                holeInfos.Add(hole, info);
            }
            return new ModifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, holeInfos);
        }
    }
}
