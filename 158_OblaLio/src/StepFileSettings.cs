using System;

namespace OblaLio
{
    /// <summary>
    /// The STEP import and export options.
    /// </summary>
    public class StepFileSettings : SettingsBase
    {
        /// <summary>The text a version is shown and chosen by.</summary>
        public static string VersionToString(StepVersion version)
        {
            return version.ToString();
        }

        /// <summary>Sets the export version from its text; text that names no version changes nothing.</summary>
        public void SetExportVersionFromString(string text)
        {
            StepVersion version;
            if (Enum.TryParse(text, out version) && Enum.IsDefined(typeof(StepVersion), version))
                ExportVersion = version;
        }

        private StepVersion exportVersion = StepVersion.V214;
        public StepVersion ExportVersion
        {
            get { return exportVersion; }
            set
            {
                if (exportVersion == value) return;
                exportVersion = value;
                NotifyPropertyChanged(nameof(ExportVersion));
            }
        }

        private ImportMethod importStepMethod;
        public ImportMethod ImportStepMethod
        {
            get { return importStepMethod; }
            set
            {
                if (importStepMethod == value) return;
                importStepMethod = value;
                NotifyPropertyChanged(nameof(ImportStepMethod));
            }
        }

        private bool importPmiData;
        public bool ImportPmiData
        {
            get { return importPmiData; }
            set
            {
                if (importPmiData == value) return;
                importPmiData = value;
                NotifyPropertyChanged(nameof(ImportPmiData));
            }
        }

        private bool exportFaceAndEdgeObjectIds;
        public bool ExportFaceAndEdgeObjectIds
        {
            get { return exportFaceAndEdgeObjectIds; }
            set
            {
                if (exportFaceAndEdgeObjectIds == value) return;
                exportFaceAndEdgeObjectIds = value;
                NotifyPropertyChanged(nameof(ExportFaceAndEdgeObjectIds));
            }
        }

        private bool overrideUnits;
        public bool OverrideUnits
        {
            get { return overrideUnits; }
            set
            {
                if (overrideUnits == value) return;
                overrideUnits = value;
                NotifyPropertyChanged(nameof(OverrideUnits));
            }
        }

        private Numeric.LengthType newUnits = Numeric.LengthType.Millimeter;
        public Numeric.LengthType NewUnits
        {
            get { return newUnits; }
            set
            {
                if (newUnits == value) return;
                newUnits = value;
                NotifyPropertyChanged(nameof(NewUnits));
            }
        }
    }
}
