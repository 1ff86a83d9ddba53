using System.Windows.Forms;
using OblaLio.Api.V22;
using OblaLio.Api.V22.Extensibility;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The ElectronicsDatabaseAddIn EcadFileOptionsPage class, which is designed to give
    /// the ADD-IN Add-In technology edb.def and .gds importer options in a Settings Options page.
    /// </summary>
    public class EcadFileOptionsPage : OptionsPage
    {
        // The official name for the Command this page adds.
        public const string CommandName = "ElectronicsDatabaseAddIn.EcadFileOptionsPage";

        // The Command associated with this page.
        private Command command;

        /// <summary>
        /// Initializes a new instance of the EcadFileOptionsPage class.
        /// </summary>
        public EcadFileOptionsPage()
        {
            // The field is always null inside a fresh instance, so this block runs for every
            // construction.
            if (command == null)
            {
                // The name must match what EcadOpenHandler looks up with Command.GetCommand to
                // link the open dialog to this page.
                command = Command.Create(CommandName);
                command.Hint = Properties.Resources.EcadFileOptionsPageHint;
                command.Text = Properties.Resources.EcadFileOptionsPageText;
                command.HintImage = Properties.Resources.EcadFileOptionsImage;
                // Keeps the command alive for the host after this page object is gone.
                Api.KeepAlive(command, true);
            }
        }

        /// <summary>
        /// Gets the Command associated with this OptionsPage.
        /// </summary>
        public override Command Command
        {
            get { return command; }
        }

        /// <summary>
        /// Called to create the Control for the settings page.
        /// </summary>
        /// <returns>The created control.</returns>
        public override Control CreateControl()
        {
            // A new control is made each time; OnLoad fills it from the stored options.
            return new EcadFileOptionsControl();
        }

        /// <summary>
        /// Called after the user has clicked on the Options command
        /// and before the form Control has been displayed. This gives you the chance to set
        /// the values of its controls before it is shown.
        /// </summary>
        /// <param name="control">The page Control.</param>
        public override void OnLoad(Control control)
        {
            ((EcadFileOptionsControl)control).LoadOptions();
        }

        /// <summary>
        /// Called after the user clicks OK and before the settings
        /// window closes. It gives you a chance to persist other
        /// settings, call a method to make something happen, etc.
        /// </summary>
        /// <param name="control">The page Control.</param>
        public override void OnSave(Control control)
        {
            ((EcadFileOptionsControl)control).SaveOptions();
        }

        /// <summary>
        /// Gets the section of the settings dialog in which to list this OptionsPage.
        /// </summary>
        public override OptionsPageSection Section
        {
            // Lists the page under the General section of the settings dialog.
            get { return OptionsPageSection.General; }
        }
    }
}
