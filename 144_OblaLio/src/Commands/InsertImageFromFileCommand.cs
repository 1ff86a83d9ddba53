/*
 * Starts the placement of a reference image, either from a file path or by placing an existing
 * reference image again. Apply creates nothing itself: after a playability check it installs a
 * RefImageInsertTool, pinned as the current tool, and that tool does the placement through later
 * user interaction. Prepare, Complete and Finally are empty, and the journal signature holds the
 * parameter only when the constructor was asked to journal.
 */
namespace OblaLio.Commands
{
    using OblaLio.Properties;
    using OblaLio.UserInterface;
    using OblaLio.Journal;

    public sealed class InsertImageFromFileCommand : WindowCommand, ICommand, ICommandBase, IJournalCommand
    {
        /// <summary>
        /// Holds either the path string or the IRefImage, depending on which constructor ran;
        /// Apply, the insert tool and the signature all receive it unchanged.
        /// </summary>
        readonly object param;
        readonly bool journal;

        public InsertImageFromFileCommand(IInteractionWindow window, string fileName, bool journal)
            : base(window)
        {
            this.param = fileName;
            this.journal = journal;
        }

        public InsertImageFromFileCommand(IInteractionWindow window, IRefImage refImage, bool journal)
            : base(window)
        {
            this.param = refImage;
            this.journal = journal;
        }

        public static string CommandName
        {
            get
            {
                return Resources.InsertRefImageFromFile;
            }
        }

        #region ICommand Members

        public string Name
        {
            get
            {
                return Resources.InsertRefImageFromFile;
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            // Only a path is checked; an IRefImage parameter goes straight to installing the tool,
            // even when its source is a video.
            if (param is string)
            {
                string videoPath = param as string;
                if(RefImageHelper.IsSourceVideo(videoPath) && !GraphicsSceneContext.CanPlay(videoPath))
                {
                    throw CommandException.Create(string.Format(Resources.CannotPlayVideoException, videoPath));
                }
            }

            SetToolCommand.Execute(Window, new RefImageInsertTool(Window, param),
                Name, SetToolOperation.PinCurrentTool);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        #endregion

        #region IJournalCommand Members

        public string Signature
        {
            get
            {
                if (this.journal)
                {                                        
                    return JournalHelper.BuildOptionsString(new object[] { param });
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Always true, so the journal records this command ahead of its execution.
        /// </summary>
        public bool IsJournaledBeforeExecuted
        {
            get
            {
                return true;
            }
        }

        #endregion
    }
}
