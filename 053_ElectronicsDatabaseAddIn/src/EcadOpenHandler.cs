using OblaLio.Api.V22;

namespace ElectronicsDatabaseAddIn
{
    /// <summary>
    /// The open handler base class for EDB (Pro) .def and other ECAD files.
    /// </summary>
    public class EcadOpenHandler : FileOpenHandler
    {
        /// <summary>
        /// The OpenHandler constructor.
        /// </summary>
        /// <param name="filterName">The text to show in file pickers for this file type.</param>
        /// <param name="fileExtensions">Set to the file extensions supported by this open handler.</param>
        protected EcadOpenHandler(string filterName, params string[] fileExtensions)
            : base(filterName, fileExtensions)
        {
	        // Finds the command by name, so the options page must register its command before any
	        // handler is constructed.
	        OptionsPage = Command.GetCommand(EcadFileOptionsPage.CommandName);
        }

        /// <summary>
        /// A function that imports the EDB design into the Add-in.
        /// </summary>
        /// <param name="path">The path to the design file.</param>
        /// <param name="targetWindow">The target window passed on to the open helper.</param>
        public override void OpenFile(string path, Window targetWindow)
        {
            // Instantiate the correct OpenHelper class based on the chosen import mode.
            EcadFileOptions.ImportMode importMode = (EcadFileOptions.ImportMode)Properties.Settings.Default.ImportMode;
            // The working directory of the running add-in is passed to whichever helper is chosen.
            EDBAddIn addIn = OblaLio.Api.V22.Extensibility.AddIn.GetInstance<EDBAddIn>();
            BaseOpenHelper openHelper;
            switch (importMode)
            {
                case EcadFileOptions.ImportMode.LayoutGeometry:
                    openHelper = new LayoutGeometryOpenHelper(addIn.WorkingDirectory);
                    break;
                case EcadFileOptions.ImportMode.LayerTopology:
                    openHelper = new ImportTopologyOpenHelper(addIn.WorkingDirectory);
                    break;
                // An unrecognized stored mode makes the open do nothing, with no error shown.
                default:
                    return;
            }

            // Switch locale for the import
            LocaleMgr MelmedexLocale = new LocaleMgr("C");

            // Call OpenHelper class to open the EDB (Pro) design
            try
            {
                // Runs with the "C" locale so number parsing in the import does not depend on the
                // user's regional settings.
                openHelper.OpenFile(path, targetWindow);
            }
            // Switch the locale back in the event of an error
            catch
            {
                // Restores the locale before rethrowing so a failed import does not leave the
                // thread in the "C" locale.
                MelmedexLocale.PopLocale();
                // Plain throw keeps the original stack trace.
                throw;
            }

            // Switch the locale back after importing the design
            MelmedexLocale.PopLocale();
        }
    }
}
