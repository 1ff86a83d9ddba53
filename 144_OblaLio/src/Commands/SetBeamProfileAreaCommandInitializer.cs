using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileAreaCommand: the profile part as picked and its new area.
    /// </summary>
    public class SetBeamProfileAreaCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The profile part, as picked.</summary>
        public readonly SelectionPoint part;

        /// <summary>The new area.</summary>
        public readonly double area;

        public SetBeamProfileAreaCommandInitializer(SelectionPoint part, double area, ICommandInfo info = null)
            : base(true, info)
        {
            this.part = part;
            this.area = area;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileAreaCommand.Create(part, area);
        }
    }
}
