using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileMomentOfInertiaCommand: the profile part as picked and its new moments of inertia.
    /// </summary>
    public class SetBeamProfileMomentOfInertiaCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The profile part, as picked.</summary>
        public readonly SelectionPoint profile;

        /// <summary>The new moment of inertia about X; null keeps the profile's own.</summary>
        public readonly double? Ixx;

        /// <summary>The new product of inertia; null keeps the profile's own.</summary>
        public readonly double? Ixy;

        /// <summary>The new moment of inertia about Y; null keeps the profile's own.</summary>
        public readonly double? Iyy;

        public SetBeamProfileMomentOfInertiaCommandInitializer(SelectionPoint profile, double? Ixx, double? Ixy, double? Iyy, ICommandInfo info = null)
            : base(true, info)
        {
            this.profile = profile;
            this.Ixx = Ixx;
            this.Ixy = Ixy;
            this.Iyy = Iyy;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileMomentOfInertiaCommand.Create(profile, Ixx, Ixy, Iyy);
        }
    }
}
