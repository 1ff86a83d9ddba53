/*
 * Holds the ACIS import and export options as private fields with defaults, each read and written
 * through a property. Most setters return on an unchanged value and otherwise call
 * NotifyPropertyChanged from SettingsBase with the property's own name, so observers hear only
 * real changes. ExportVersion raises a notice on every assignment, while OverrideUnits and
 * NewUnits store the value without a notice.
 */
namespace OblaLio
{
    public class AcisFileSettings : SettingsBase
    {
        #region Field Declarations
        /// <summary>
        /// Defaults: converting bodies to components and splitting body names are on, with "." as
        /// the only delimiter; export targets V27; unit override, PMI import and export, and
        /// material export are off.
        /// </summary>
        private bool importConvertBodiesToComponents = true;
        private bool importSplitBodyName = true;
        private string importSplitBodyNameDelimiters = ".";
        private AcisVersionEnum exportVersion = AcisVersionEnum.V27;
        private bool overrideUnits = false;
        /// <summary>
        /// Millimeter is stored independently of OverrideUnits; the two are separate values, and
        /// nothing here checks one against the other.
        /// </summary>
        private OblaLio.Numeric.LengthType newUnits = OblaLio.Numeric.LengthType.Millimeter;

        private bool importPmiData = false;
        private bool exportPmiData = false;

        private bool exportMaterialInformation = false;
        #endregion

        #region Properties

        public bool ImportConvertBodiesToComponents
        {
            get { return importConvertBodiesToComponents; }
            set
            {
                // Returning early on an equal value keeps NotifyPropertyChanged from firing on a
                // no-op assignment; every notifying setter in this class except ExportVersion uses
                // the same guard.
                if (importConvertBodiesToComponents == value)
                    return;
                importConvertBodiesToComponents = value;
                NotifyPropertyChanged(nameof(ImportConvertBodiesToComponents));
            }
        }

        public bool ImportSplitBodyName
        {
            get { return importSplitBodyName; }
            set
            {
                if (importSplitBodyName == value)
                    return;
                importSplitBodyName = value;
                NotifyPropertyChanged(nameof(ImportSplitBodyName));
            }
        }

        public string ImportSplitBodyNameDelimiters
        {
            get { return importSplitBodyNameDelimiters; }
            set
            {
                // String == compares by value, so assigning an equal string, or null over null,
                // raises no notice.
                if (importSplitBodyNameDelimiters == value)
                    return;
                importSplitBodyNameDelimiters = value;
                NotifyPropertyChanged(nameof(ImportSplitBodyNameDelimiters));
            }
        }

        public AcisVersionEnum ExportVersion
        {
            get { return exportVersion; }
            set
            {
                // With no equality guard, assigning the current version still raises a notice.
                exportVersion = value;
                NotifyPropertyChanged(nameof(ExportVersion));
            }
        }
        public bool OverrideUnits
        {
            get
            {
                return overrideUnits;
            }
            set
            {
                // Plain assignment with no guard and no notice; NewUnits below behaves the same
                // way.
                overrideUnits = value;
            }
        }
        public OblaLio.Numeric.LengthType NewUnits
        {
            get
            {
                return newUnits;
            }

            set
            {
                newUnits = value;
            }
        }

        public bool ImportPmiData
        {
            get { return importPmiData; }
            set
            {
                if (importPmiData == value)
                    return;
                importPmiData = value;
                NotifyPropertyChanged(nameof(ImportPmiData));
            }
        }

        public bool ExportPmiData
        {
            get { return exportPmiData; }
            set
            {
                if (exportPmiData == value)
                    return;
                exportPmiData = value;
                NotifyPropertyChanged(nameof(ExportPmiData));
            }
        }

        public bool ExportMaterialInformation
        {
            get { return exportMaterialInformation; }
            set
            {
                if (exportMaterialInformation == value)
                    return;
                exportMaterialInformation = value;
                NotifyPropertyChanged(nameof(ExportMaterialInformation));
            }
        }

        #endregion
    }
}
