using System.IO;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Puts the picture or video of a file in place of a reference image's own.
    /// </summary>
    public sealed class ReplaceRefImageCommand : ICommand
    {
        private readonly IRefImage refImage;
        private readonly string source;

        private ReplaceRefImageCommand(IRefImage refImage, string source)
        {
            this.refImage = refImage;
            this.source = source;
        }

        /// <summary>
        /// Replaces the image's source with the file, as a session command.
        /// </summary>
        public static bool Execute(IRefImage refImage, string source)
        {
            Argument.IsNotNull("refImage", refImage);
            StringArgument.IsNotEmpty("source", source);
            return Session.Current.ExecuteCommand(new ReplaceRefImageCommand(refImage, source));
        }

        /// <summary>
        /// Replaces the image's source with the file. A picture's bytes are read from it and the
        /// image keeps its height, its width following the new picture's aspect ratio; a video
        /// is named by its source only and keeps the image's size.
        /// </summary>
        public static bool SetImageSource(IRefImage refImage, string source)
        {
            Argument.IsNotNull("refImage", refImage);
            double width = refImage.InitialWidth;
            double height = refImage.InitialHeight;
            byte[] image = null;
            if (!RefImageHelper.IsSourceVideo(source))
            {
                image = File.ReadAllBytes(source);
                using (var stream = new MemoryStream(image))
                using (System.Drawing.Image picture = System.Drawing.Image.FromStream(stream))
                {
                    if (picture.Height > 0)
                        width = height * picture.Width / picture.Height;
                }
            }
            return refImage.ReplaceImage(image, source, width, height);
        }

        public string Name
        {
            get { return "Replace Image"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            if (!refImage.IsDeleted && !SetImageSource(refImage, source))
                throw CommandException.Create(Name);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }
    }
}
