using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the change of one size of standard holes: the hole depth (null: through). Each hole keeps
    /// its other sizes and is given the new depth (<see cref="ModifyStandardHolesCommand"/>).
    /// </summary>
    public class ModifyHoleDepthCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModifyHoleDepthCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, double? holeDepth, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            HoleDepth = holeDepth;
        }

        /// <summary>The holes changed.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>The new value: the hole depth (null: through).</summary>
        public double? HoleDepth { get; private set; }

        public override ICommand GetCommand()
        {
            var holeInfos = new Dictionary<INominalHole, NominalHoleCreationInfo>();
            foreach (INominalHole hole in Holes)
            {
                if (hole == null || hole.IsDeleted || holeInfos.ContainsKey(hole))
                    continue;
                var info = new NominalHoleCreationInfo(hole);
                info.HoleDepth = HoleDepth;
                holeInfos.Add(hole, info);
            }
            return new ModifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, holeInfos);
        }
    }
}
