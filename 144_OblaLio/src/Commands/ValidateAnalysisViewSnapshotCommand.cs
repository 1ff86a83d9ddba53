using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Validates a picture of the window's active view showing an analysis (the view without UI decorations);
    /// its step names the image in the analysis form, which replay compares with a pixel count limit.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public sealed class ValidateAnalysisViewSnapshotCommand : ValidateViewSnapshotCommand
    {
        public ValidateAnalysisViewSnapshotCommand(IInteractionWindow window)
            : base(window, false, null)
        {
        }

        protected override JournalImageInfo CreateImageInfo(string name)
        {
            return new JournalAnalysisImageInfo(name);
        }

        public override string Name
        {
            get { return "Validate Analysis View"; }
        }

        protected override string StatusMessage
        {
            get { return "Wrote Analysis View validation"; }
        }
    }
}
