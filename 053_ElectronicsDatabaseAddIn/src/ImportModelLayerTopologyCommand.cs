using OblaLio.Api.V22;
using System.Drawing;
using ExecutionContext = OblaLio.Api.V22.ExecutionContext;
using Rectangle = System.Drawing.Rectangle;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// Command capsule for toggling the import mode option to LAYER_TOPOLOGY.
    /// </summary>
    internal class ImportModelLayerTopologyCommand : BaseSettingsCommandCapsule
    {
        // The official command name for this element.
        public const string CommandName = "ElectronicsDatabaseAddIn.ImportModelLayerTopology";

        // Initializes a new instance of the ImportModelLayerTopologyCommand class.
        public ImportModelLayerTopologyCommand()
            : base(CommandName, "Layer Topology")
        {
        }

        // OnUpdate function set the state of ImportModelLayerTopologyCommand.
        protected override void OnUpdate(Command command)
        {
            // Checked state is opposite to the layout geometry button because both read one
            // setting.
            command.IsChecked = (ImportMode == EcadFileOptions.ImportMode.LayerTopology);
        }

        // OnExecute function toggles the import mode option.
        protected override void OnExecute(
            Command command,
            ExecutionContext context,
            Rectangle buttonRect)
        {
            // Toggles rather than sets, so clicking while checked switches to layout geometry,
            // which also disables the solderball buttons.
            ImportMode = CycleImportMode(ImportMode);
            OptionsChanged = true;
        }
    }
}
