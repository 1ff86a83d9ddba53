using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Resets the analysis mesher of the window's document (the debug Reset Mesh command): the
    /// meshing driver starts over and every body needs meshing again.
    /// </summary>
    public class AmiResetCommand : WindowCommand, ICommand
    {
        public AmiResetCommand(IInteractionWindow window)
            : base(window)
        {
        }

        public string Name
        {
            get { return "Reset Mesh"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            ILorlaLin modeler = AmiMeshHelper.GetMeshModeler(Window);
            if (modeler == null)
                throw CommandException.Create(Name);
            modeler.ResetMeshingDriver();
            modeler.SetGlobalStateToNeedsMeshed();
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
