using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Updates the analysis mesh of the window's document: the mesher remeshes what is out of date.
    /// </summary>
    public class AmiMeshUpdateCommand : WindowCommand, ICommand
    {
        public AmiMeshUpdateCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Update Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            AmiMeshHelper.UpdateMesh(AmiMeshHelper.GetDocument(Window));
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
