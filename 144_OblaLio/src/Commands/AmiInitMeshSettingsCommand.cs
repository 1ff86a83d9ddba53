using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Initializes the analysis mesh settings of the window's design for a physics preference: the
    /// mesher takes the physics, the root part gets its settings (with defaults from the model's
    /// diagonal) when it has none, and the part settings hold the physics.
    /// </summary>
    public class AmiInitMeshSettingsCommand : WindowCommand, ICommand
    {
        private readonly PhysicsType physics;

        public AmiInitMeshSettingsCommand(IInteractionWindow window, PhysicsType physics)
            : base(window)
        {
            this.physics = physics;
        }

        public string Name
        {
            get { return "Initialize Mesh Settings"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IPart rootPart = AmiMeshHelper.GetRootPart(AmiMeshHelper.GetDocument(Window));
            if (rootPart == null)
                throw CommandException.Create(Name);
            AmiMeshHelper.SetPhysicsType(physics);
            AmiMeshSettingsHelper.CalculateDefaultsAndInitializeRootSettings(Window);
            IAnalysisMeshPartSettings settings = AnalysisMeshPartSettings.GetSettings(rootPart);
            if (settings != null && settings.Physics != physics)
                settings.Physics = physics;
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }
    }
}
