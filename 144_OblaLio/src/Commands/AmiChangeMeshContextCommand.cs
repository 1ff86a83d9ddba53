using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Switches a part's analysis mesh settings from one meshing context to another
    /// (IAnalysisMeshPartSettings.SwitchMeshingContext: the settings of the old context are kept for it).
    /// </summary>
    public class AmiChangeMeshContextCommand : WindowCommand, ICommand
    {
        private readonly IPart part;
        private readonly MeshContext oldContext;
        private readonly MeshContext newContext;

        public AmiChangeMeshContextCommand(IInteractionWindow window, IPart part, MeshContext oldContext, MeshContext newContext)
            : base(window)
        {
            Argument.IsNotNull("part", part);
            this.part = part;
            this.oldContext = oldContext;
            this.newContext = newContext;
        }

        public string Name
        {
            get { return "Change Mesh Context"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IAnalysisMeshPartSettings partSettings = part.IsDeleted ? null : AnalysisMeshPartSettings.GetSettings(part);
            if (partSettings == null)
                throw CommandException.Create(Name, part);
            partSettings.SwitchMeshingContext(oldContext, newContext);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
