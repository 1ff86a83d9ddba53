using System.Drawing;
using System.IO;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Validates a picture of the window's active view (see <see cref="AbstractValidateImageCommand"/>): the
    /// scene as it is drawn, with the selection, tool graphics and guides when UI decorations are wanted, and
    /// an overlay image (what the window draws over the view) on top when one is given.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public class ValidateViewSnapshotCommand : AbstractValidateImageCommand
    {
        private readonly IInteractionWindow window;
        private readonly bool withUIDecorations;
        private readonly Image overlayImage;

        public ValidateViewSnapshotCommand(IInteractionWindow window, bool withUIDecorations, Image overlayImage)
        {
            this.window = window;
            this.withUIDecorations = withUIDecorations;
            this.overlayImage = overlayImage;
        }

        /// <summary>
        /// Where a replay keeps the picture it took when it differs from the baseline: beside the baseline,
        /// named "name_actual.ext".
        /// </summary>
        public static string GetActualFilename(string baselineFileName)
        {
            return GetSiblingFilename(baselineFileName, "_actual");
        }

        /// <summary>
        /// Where a replay keeps the picture of the differences: beside the baseline, named "name_diff.ext".
        /// </summary>
        public static string GetDiffFilename(string baselineFileName)
        {
            return GetSiblingFilename(baselineFileName, "_diff");
        }

        private static string GetSiblingFilename(string baselineFileName, string suffix)
        {
            string folder = Path.GetDirectoryName(baselineFileName) ?? string.Empty;
            return Path.Combine(folder, Path.GetFileNameWithoutExtension(baselineFileName) + suffix + Path.GetExtension(baselineFileName));
        }

        protected override Bitmap GetBitmap()
        {
            if (window == null)
                return null;
            GraphicsScene view = window.ActiveView;
            if (view == null)
                return null;
            Bitmap bitmap = view.CreateSnapshot(withUIDecorations, withUIDecorations, withUIDecorations, true, view.ClientSize, null, -1, false);
            if (bitmap != null && overlayImage != null)
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                    graphics.DrawImage(overlayImage, 0, 0, overlayImage.Width, overlayImage.Height);
            }
            return bitmap;
        }

        public override string Name
        {
            get { return "Validate View"; }
        }

        protected override string StatusMessage
        {
            get { return "Wrote View validation"; }
        }
    }
}
