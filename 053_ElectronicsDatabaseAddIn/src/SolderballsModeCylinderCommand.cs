using OblaLio.Api.V22;
using System.Drawing;
using ExecutionContext = OblaLio.Api.V22.ExecutionContext;
using Rectangle = System.Drawing.Rectangle;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// Command capsule for toggling the solderballs mode option to CYLINDER.
    /// </summary>
    internal class SolderballsModeCylinderCommand : BaseSettingsCommandCapsule
    {
        // The official command name for this element.
        public const string CommandName = "ElectronicsDatabaseAddIn.SolderballsModeCylinder";

        // Initializes a new instance of the SolderballsModeCylinderCommand class.
        public SolderballsModeCylinderCommand()
            : base(CommandName, "Cylinders/Spheroids")
        {
        }

        // OnUpdate function check the state of SolderballsModeCylinderCommand.
        protected override void OnUpdate(Command command)
        {
            // Checked state mirrors the shared setting, so this button and the bounding-box button
            // always show opposite states.
            command.IsChecked = (SolderballsMode == EcadFileOptions.SolderballsMode.Cylinder);
            // Solderball shape only applies to layer topology imports, so the button is greyed out
            // in layout geometry mode.
            command.IsEnabled = (ImportMode == EcadFileOptions.ImportMode.LayerTopology);
        }

        // OnExecute function set the state of SolderballsModeCylinderCommand.
        protected override void OnExecute(
            Command command,
            ExecutionContext context,
            Rectangle buttonRect)
        {
            // Toggles rather than sets, so clicking the already-checked button switches to
            // bounding box.
            SolderballsMode = CycleSolderballsMode(SolderballsMode);
            // Static flag shared by all settings commands, so any toggle marks the options as
            // changed.
            OptionsChanged = true;
        }
    }
}
