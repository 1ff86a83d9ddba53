using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Places a reference image as the insert tool built it: under its parent, on its frame and
    /// layer, with its picture (or video source), corners, transparency and colour keys. The new
    /// image is handed back in the info's refImage.
    /// </summary>
    public class CreateRefImageCommand : ICommand
    {
        private readonly CreateImageCommandInfo info;

        public CreateRefImageCommand(CreateImageCommandInfo info)
        {
            Argument.IsNotNull("info", info);
            this.info = info;
        }

        public static bool Execute(CreateImageCommandInfo info)
        {
            if (info == null || info.parent == null || info.points == null)
                return false;
            return Session.Current.ExecuteCommand(new CreateRefImageCommand(info));
        }

        /// <summary>The reference image made; null before the command runs.</summary>
        public IRefImage Result { get; private set; }

        public string Name
        {
            get { return "Insert Image"; }
        }

        public bool IsAborted
        {
            get { return false; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            Result = RefImage.Create(info.parent, info.caption, info.wrapData, info.layerId, info.frame, info.image ?? new byte[0], info.imageFile,
                info.transparency, info.anchor, info.points, info.colorKeys, info.width, info.height);
            info.refImage = Result;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
