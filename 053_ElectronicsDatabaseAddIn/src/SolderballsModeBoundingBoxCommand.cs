using OblaLio.Api.V22;
using System.Drawing;
using ExecutionContext = OblaLio.Api.V22.ExecutionContext;
using Rectangle = System.Drawing.Rectangle;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// Command capsule for toggling the solderballs mode option to BOUNDING_BOX.
    /// </summary>
    internal class SolderballsModeBoundingBoxCommand : BaseSettingsCommandCapsule
    {
        // The official command name for this element.
        public const string CommandName = "ElectronicsDatabaseAddIn.SolderballsModeBoundingBox";

        // Initializes a new instance of the SolderballsModeBoundingBoxCommand class.
        public SolderballsModeBoundingBoxCommand()
            : base(CommandName, "Bounding Box")
        {
        }

        // OnUpdate function sets the state of SolderballsModeBoundingBoxCommand.
        protected override void OnUpdate(Command command)
        {
            // Checked state mirrors the shared setting, the inverse of the cylinder button.
            command.IsChecked = (SolderballsMode == EcadFileOptions.SolderballsMode.BoundingBox);
            // Enabled only in layer topology mode, where solderball shape matters.
            command.IsEnabled = (ImportMode == EcadFileOptions.ImportMode.LayerTopology);
        }

        // OnExecute function toggles the solderballs mode option.
        protected override void OnExecute(
            Command command,
            ExecutionContext context,
            Rectangle buttonRect)
        {
            // Toggles rather than sets, so clicking the already-checked button switches to
            // cylinder.
            SolderballsMode = CycleSolderballsMode(SolderballsMode);
            OptionsChanged = true;
        }
    }
}
