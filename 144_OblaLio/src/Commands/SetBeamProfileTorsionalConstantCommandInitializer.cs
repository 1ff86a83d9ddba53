using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileTorsionalConstantCommand: the profile part as picked and its new torsional constant.
    /// </summary>
    public class SetBeamProfileTorsionalConstantCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The profile part, as picked.</summary>
        public readonly SelectionPoint profile;

        /// <summary>The new torsional constant.</summary>
        public readonly double torsionalConstant;

        public SetBeamProfileTorsionalConstantCommandInitializer(SelectionPoint profile, double torsionalConstant, ICommandInfo info = null)
            : base(true, info)
        {
            this.profile = profile;
            this.torsionalConstant = torsionalConstant;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileTorsionalConstantCommand.Create(profile, torsionalConstant);
        }
    }
}
