using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the change of one size of standard holes: the counterbore diameter. Each hole keeps
    /// its other sizes and is given the new counterbore diameter (<see cref="ModifyStandardHolesCommand"/>).
    /// </summary>
    public class ModifyHolesCounterboreDiameterCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModifyHolesCounterboreDiameterCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, double? counterboreDiameter, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            CounterboreDiameter = counterboreDiameter;
        }

        /// <summary>The holes changed.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>The new value: the counterbore diameter.</summary>
        public double? CounterboreDiameter { get; private set; }

        public override ICommand GetCommand()
        {
            var holeInfos = new Dictionary<INominalHole, NominalHoleCreationInfo>();
            foreach (INominalHole hole in Holes)
            {
                if (hole == null || hole.IsDeleted || holeInfos.ContainsKey(hole))
                    continue;
                var info = new NominalHoleCreationInfo(hole);
                info.CounterboreRadius = CounterboreDiameter / 2;
                holeInfos.Add(hole, info);
            }
            return new ModifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, holeInfos);
        }
    }
}
