using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the change of one size of standard holes: where the hole depth is measured to. Each hole keeps
    /// its other sizes and is given the new depth measurement (<see cref="ModifyStandardHolesCommand"/>).
    /// </summary>
    public class ModifyHolesDepthMeasurementCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModifyHolesDepthMeasurementCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, HoleDepthMeasurementType? depthMeasurement, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            DepthMeasurement = depthMeasurement;
        }

        /// <summary>The holes changed.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>The new value: where the hole depth is measured to.</summary>
        public HoleDepthMeasurementType? DepthMeasurement { get; private set; }

        public override ICommand GetCommand()
        {
            var holeInfos = new Dictionary<INominalHole, NominalHoleCreationInfo>();
            foreach (INominalHole hole in Holes)
            {
                if (hole == null || hole.IsDeleted || holeInfos.ContainsKey(hole))
                    continue;
                var info = new NominalHoleCreationInfo(hole);
                info.DepthMeasurement = DepthMeasurement;
                holeInfos.Add(hole, info);
            }
            return new ModifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, holeInfos);
        }
    }
}
