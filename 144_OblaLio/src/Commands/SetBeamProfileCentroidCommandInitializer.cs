using OblaLio.Commands.Script;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Records and replays a SetBeamProfileCentroidCommand: the profile part as picked and its new centroid.
    /// </summary>
    public class SetBeamProfileCentroidCommandInitializer : EvalTrackerCommandInitializer
    {
        /// <summary>The profile part, as picked.</summary>
        public readonly SelectionPoint part;

        /// <summary>The new X coordinate of the centroid; null keeps the profile's own.</summary>
        public readonly double? Xcentroid;

        /// <summary>The new Y coordinate of the centroid; null keeps the profile's own.</summary>
        public readonly double? Ycentroid;

        public SetBeamProfileCentroidCommandInitializer(SelectionPoint part, double? Xcentroid, double? Ycentroid, ICommandInfo info = null)
            : base(true, info)
        {
            this.part = part;
            this.Xcentroid = Xcentroid;
            this.Ycentroid = Ycentroid;
        }

        public override ICommand GetCommand()
        {
            return SetBeamProfileCentroidCommand.Create(part, Xcentroid, Ycentroid);
        }
    }
}
