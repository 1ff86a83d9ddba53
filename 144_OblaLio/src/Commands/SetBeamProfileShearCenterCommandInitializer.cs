using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileShearCenterCommand: the profile part as picked and its new shear center.
    /// </summary>
    public class SetBeamProfileShearCenterCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The profile part, as picked.</summary>
        public readonly SelectionPoint profile;

        /// <summary>The new X coordinate of the shear center; null keeps the profile's own.</summary>
        public readonly double? X_ShearCenter;

        /// <summary>The new Y coordinate of the shear center; null keeps the profile's own.</summary>
        public readonly double? Y_ShearCenter;

        public SetBeamProfileShearCenterCommandInitializer(SelectionPoint profile, double? X_ShearCenter, double? Y_ShearCenter, ICommandInfo info = null)
            : base(true, info)
        {
            this.profile = profile;
            this.X_ShearCenter = X_ShearCenter;
            this.Y_ShearCenter = Y_ShearCenter;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileShearCenterCommand.Create(profile, X_ShearCenter, Y_ShearCenter);
        }
    }
}
