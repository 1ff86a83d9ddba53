using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileWarpingConstantCommand: the profile part as picked and its new warping constant.
    /// </summary>
    public class SetBeamProfileWarpingConstantCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The profile part, as picked.</summary>
        public readonly SelectionPoint profile;

        /// <summary>The new warping constant.</summary>
        public readonly double warpingConstant;

        public SetBeamProfileWarpingConstantCommandInitializer(SelectionPoint profile, double warpingConstant, ICommandInfo info = null)
            : base(true, info)
        {
            this.profile = profile;
            this.warpingConstant = warpingConstant;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileWarpingConstantCommand.Create(profile, warpingConstant);
        }
    }
}
