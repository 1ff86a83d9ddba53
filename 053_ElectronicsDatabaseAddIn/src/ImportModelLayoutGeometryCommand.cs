using OblaLio.Api.V22;
using System.Drawing;
using ExecutionContext = OblaLio.Api.V22.ExecutionContext;
using Rectangle = System.Drawing.Rectangle;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// Command capsule for toggling the import mode option to LAYOUT_GEOMETRY.
    /// </summary>
    internal class ImportModelLayoutGeometryCommand : BaseSettingsCommandCapsule
    {
        // The official command name for this element.
        public const string CommandName = "ElectronicsDatabaseAddIn.ImportModelLayoutGeometry";

        // Initializes a new instance of the ImportModelLayoutGeometryCommand class.
        public ImportModelLayoutGeometryCommand()
            : base(CommandName, "Layout Geometry")
        {
        }

        // OnUpdate function set the state of ImportModelLayoutGeometryCommand.
        protected override void OnUpdate(Command command)
        {
            // Checked state is opposite to the layer topology button because both read one
            // setting.
            command.IsChecked = (ImportMode == EcadFileOptions.ImportMode.LayoutGeometry);
        }

        // OnExecute function toggles the import mode option.
        protected override void OnExecute(
            Command command,
            ExecutionContext context,
            Rectangle buttonRect)
        {
            // Toggles rather than sets, so clicking while checked switches to layer topology.
            ImportMode = CycleImportMode(ImportMode);
            OptionsChanged = true;
        }
    }
}
