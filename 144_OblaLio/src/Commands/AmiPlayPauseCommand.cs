using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Resumes (true) or pauses (false) the automatic update of the mesh as the model changes
    /// (MelmedexMeshingModule.AutoUpdate, which tells the scene).
    /// </summary>
    public class AmiPlayPauseCommand : WindowCommand, ICommand
    {
        private readonly bool autoUpdate;

        public AmiPlayPauseCommand(IInteractionWindow window, bool autoUpdate)
            : base(window)
        {
            this.autoUpdate = autoUpdate;
        }

        public string Name
        {
            get { return autoUpdate ? "Resume Mesh Update" : "Pause Mesh Update"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            MelmedexMeshingModule.AutoUpdate = autoUpdate;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
