using System.Collections.Generic;
using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays the change of one size of standard holes: whether the thread is cosmetic. Each hole keeps
    /// its other sizes and is given the new cosmetic thread (<see cref="ModifyStandardHolesCommand"/>).
    /// </summary>
    public class ModifyHolesCosmeticThreadCommandInitializer : EvalTrackerCommandInitializer
    {
        private readonly IInteractionWindow window;

        public ModifyHolesCosmeticThreadCommandInitializer(IInteractionWindow window, ICollection<INominalHole> holes, bool cosmeticThread, ICommandInfo info = null)
            : base(true, info)
        {
            this.window = window;
            Holes = holes ?? new List<INominalHole>();
            CosmeticThread = cosmeticThread;
        }

        /// <summary>The holes changed.</summary>
        public ICollection<INominalHole> Holes { get; private set; }

        /// <summary>The new value: whether the thread is cosmetic.</summary>
        public bool CosmeticThread { get; private set; }

        public override ICommand GetCommand()
        {
            var holeInfos = new Dictionary<INominalHole, NominalHoleCreationInfo>();
            foreach (INominalHole hole in Holes)
            {
                if (hole == null || hole.IsDeleted || holeInfos.ContainsKey(hole))
                    continue;
                var info = new NominalHoleCreationInfo(hole);
                info.CosmeticThread = CosmeticThread;
                holeInfos.Add(hole, info);
            }
            return new ModifyStandardHolesCommand(window ?? InteractionWindow.ActiveWindow, holeInfos);
        }
    }
}
