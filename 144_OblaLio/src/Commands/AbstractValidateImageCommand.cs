using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// The base of the commands that validate a picture of a part of the window (a view, the ribbon, a panel):
    /// the picture is written as an image file into the journal's folder and the journal gets a validation step
    /// naming it (<c>ValidateImage=name</c>). When a journal is replayed, the same step writes a new picture, and
    /// the replay compares it with the one the journal names (its baseline). Image names begin with
    /// <see cref="ImageGuid"/>, one for each session, and go on with a running number.
    /// </summary>
    [Command(ModifiesDocument = false)]
    public abstract class AbstractValidateImageCommand : ICommand
    {
        /// <summary>The extension (and format) of the image files.</summary>
        public const string ImageExtension = ".png";

        private static readonly string imageGuid = Guid.NewGuid().ToString();
        private static int imageCount;

        private string imageName;

        /// <summary>
        /// The id of this session's images: the start of their names.
        /// </summary>
        public static string ImageGuid
        {
            get { return imageGuid; }
        }

        /// <summary>
        /// The folder the images are written to: the folder of the journal being recorded (the temporary folder
        /// when there is none).
        /// </summary>
        public static string JournalFolder
        {
            get
            {
                string journal = UserSettings.Default.CurrentJournalLocation;
                if (string.IsNullOrEmpty(journal))
                    return Path.GetTempPath();
                string folder = Path.GetDirectoryName(journal);
                return string.IsNullOrEmpty(folder) ? Path.GetTempPath() : folder;
            }
        }

        /// <summary>
        /// The file name (in <see cref="JournalFolder"/>) of the image a validation step wrote last, as its
        /// image info names it.
        /// </summary>
        public static string GetPreviousFileName(JournalImageInfo info)
        {
            return info == null ? string.Empty : info.ImageName;
        }

        /// <summary>
        /// The picture to validate; null when there is nothing to take it of.
        /// </summary>
        protected abstract Bitmap GetBitmap();

        /// <summary>
        /// The text the status bar shows when the picture has been written.
        /// </summary>
        protected abstract string StatusMessage { get; }

        public abstract string Name { get; }

        public void Prepare()
        {
        }

        public void Apply()
        {
            using (Bitmap bitmap = GetBitmap())
            {
                if (bitmap == null)
                    return;
                int number = ++imageCount;
                imageName = string.Format(CultureInfo.InvariantCulture, "{0}_{1:D4}{2}", ImageGuid, number, ImageExtension);
                string folder = JournalFolder;
                Directory.CreateDirectory(folder);
                bitmap.Save(Path.Combine(folder, imageName), ImageFormat.Png);
            }
        }

        public void Complete()
        {
            if (imageName == null)
                return;
            // Replay asks this command for the image it wrote through the validate class.
            JournalManager.Instance.JournalValidateClass = this;
            string line = JournalManager.Instance.BuildJournalValidateHeader(GetType().Name);
            line = JournalManager.BuildJournalValidateContents(this, line, "ValidateImage");
            JournalManager.Instance.WriteToJournal(line);
            if (GraphicsSceneContext.StatusText != null)
                GraphicsSceneContext.StatusText.SetStatusText(StatusMessage, false);
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// The image this command wrote (its name in <see cref="JournalFolder"/>).
        /// </summary>
        public JournalImageInfo ValidateImage()
        {
            return CreateImageInfo(imageName);
        }

        /// <summary>
        /// The image info of a written image, as replay compares it.
        /// </summary>
        protected virtual JournalImageInfo CreateImageInfo(string name)
        {
            return new JournalImageInfo(name);
        }
    }
}
