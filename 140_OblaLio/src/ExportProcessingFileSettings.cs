/*
 * Holds three export-processing switches, for improving data, writing object names and splitting
 * periodic faces, all on by default. Each setter returns on an unchanged value and otherwise
 * stores it and calls NotifyPropertyChanged from SettingsBase with its own property name, so
 * listeners hear only real changes.
 */
namespace OblaLio
{
    public class ExportProcessingFileSettings : SettingsBase
    {
        #region Field Declarations
        private bool improveDataOnExport = true;
        private bool exportObjectNames = true;
        private bool splitPeriodicFaces = true;
        #endregion

        #region Properties
        public bool ImproveDataOnExport
        {
            get { return improveDataOnExport; }
            set
            {
                // Turning a switch off from its true default is a change and notifies; setting it
                // to true again is a no-op.
                if (improveDataOnExport == value)
                    return;
                improveDataOnExport = value;
                NotifyPropertyChanged(nameof(ImproveDataOnExport));
            }
        }

        public bool ExportObjectNames
        {
            get { return exportObjectNames; }
            set
            {
                if (exportObjectNames == value)
                    return;
                exportObjectNames = value;
                NotifyPropertyChanged(nameof(ExportObjectNames));
            }
        }

        public bool SplitPeriodicFaces
        {
            get { return splitPeriodicFaces; }
            set
            {
                if (splitPeriodicFaces == value)
                    return;
                splitPeriodicFaces = value;
                NotifyPropertyChanged(nameof(SplitPeriodicFaces));
            }
        }


        #endregion
    }
}
