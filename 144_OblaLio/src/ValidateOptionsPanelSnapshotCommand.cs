using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Validates a snapshot image of the current options panel
    /// </summary>
    [Commands.Command(ModifiesDocument = false)]
    public sealed class ValidateOptionsPanelSnapshotCommand : Commands.AbstractValidateImageCommand
    {
        readonly string panelName;
        /// <summary>
        /// When set, this bitmap is validated instead of a fresh screenshot; it stays null when
        /// only a panel name is given.
        /// </summary>
        readonly Bitmap bitmap;
        /// <summary>
        /// Creates a new instance of <see cref="ValidateOptionsPanelSnapshotCommand"/>.
        /// </summary>
        /// <param name="panelName">Options panel name</param>
        public ValidateOptionsPanelSnapshotCommand(string panelName)
        {
            this.panelName = panelName;
        }
        /// <summary>
        /// Creates a new instance of <see cref="ValidateOptionsPanelSnapshotCommand"/>.
        /// </summary>
        /// <param name="bitmap">The bitmap to use in validation.</param>
        public ValidateOptionsPanelSnapshotCommand(Bitmap bitmap, string panelName)
        {
            this.bitmap = bitmap;
            this.panelName = panelName;
        }

        /// <inheritdoc/>
        protected override Bitmap GetBitmap()
        {
            // A supplied bitmap takes precedence; only without one is the named options panel
            // captured at validation time.
            return bitmap ?? ApplicationOptionsForm.GetOptionPanelScreenshot(panelName);
        }

        /// <inheritdoc/>
        public override string Name => $"Validate Options Panel '{panelName}'";

        /// <inheritdoc/>
        protected override string StatusMessage => $"Wrote options panel snapshot validation for '{panelName}'";
    }
}
