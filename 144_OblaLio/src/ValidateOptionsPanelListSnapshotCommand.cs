using System.Drawing;

namespace OblaLio
{
    /// <summary>
    /// Validates a snapshot image of the current options panel list
    /// </summary>
    [Commands.Command(ModifiesDocument = false)]
    public sealed class ValidateOptionsPanelListSnapshotCommand : Commands.AbstractValidateImageCommand
    {
        /// <summary>
        /// Null when the parameterless constructor is used, which makes GetBitmap capture the live
        /// panel list instead.
        /// </summary>
        readonly Bitmap bitmap;
        /// <summary>
        /// Creates a new instance of <see cref="ValidateOptionsPanelListSnapshotCommand"/>.
        /// </summary>
        public ValidateOptionsPanelListSnapshotCommand()
        {
        }
        /// <summary>
        /// Creates a new instance of <see cref="ValidateOptionsPanelListSnapshotCommand"/>.
        /// </summary>
        /// <param name="bitmap">The bitmap to use in validation.</param>
        public ValidateOptionsPanelListSnapshotCommand(Bitmap bitmap)
        {
            this.bitmap = bitmap;
        }

        /// <inheritdoc/>
        protected override Bitmap GetBitmap()
        {
            // A supplied bitmap wins; otherwise the panel list is captured each time validation
            // runs.
            return bitmap ?? ApplicationOptionsForm.GetOptionPanelListScreenshot();
        }

        /// <inheritdoc/>
        public override string Name => $"Validate Options Panel List";

        /// <inheritdoc/>
        protected override string StatusMessage => $"Wrote options panel list snapshot validation";
    }
}
