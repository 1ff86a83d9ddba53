/*
 * Holds IGES import and export options: body type and JAMA subset for export, the import method,
 * and a unit override with its target unit. The body type, subset flag and import method call
 * NotifyPropertyChanged from SettingsBase only when the value changes; OverrideUnits and NewUnits
 * are plain stored values that raise no notice.
 */
namespace OblaLio
{
    using OblaLio.Numeric;

    public class IGESFileSettings : SettingsBase
    {
        // Field Declarations
        private IgesExportBodyType exportBodyType;

        private bool exportUsingJAMAIgesSubset = false;

        /// <summary>
        /// No initializer, so the import method, like the export body type, starts at its enum's
        /// default value.
        /// </summary>
        private ImportMethod importIgesMethod;

        private bool overrideUnits = false;

        /// <summary>
        /// Inch here, unlike the millimeter default in the ACIS settings; this unit is stored
        /// separately from OverrideUnits, and nothing here checks one against the other.
        /// </summary>
        private OblaLio.Numeric.LengthType newUnits = OblaLio.Numeric.LengthType.Inch;

        // Properties
        public IgesExportBodyType ExportBodyType
        {
            get { return exportBodyType; }
            set
            {
                if (exportBodyType == value)
                    return;
                exportBodyType = value;
                NotifyPropertyChanged(nameof(ExportBodyType));
            }
        }

        public bool ExportUsingJAMAIgesSubset
        {
            get { return exportUsingJAMAIgesSubset; }
            set
            {
                if (exportUsingJAMAIgesSubset == value)
                    return;
                exportUsingJAMAIgesSubset = value;
                NotifyPropertyChanged(nameof(ExportUsingJAMAIgesSubset));
            }
        }
        public ImportMethod ImportIgesMethod
        {
            get { return importIgesMethod; }
            set
            {
                if (importIgesMethod == value)
                    return;
                importIgesMethod = value;
                NotifyPropertyChanged(nameof(ImportIgesMethod));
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
    }
}
