namespace OblaLio
{
    /// <summary>
    /// The PDF (3D) import and export options.
    /// </summary>
    public class PdfFileSettings : SettingsBase
    {
        private PdfU3DInputOptions u3DInputOption;
        public PdfU3DInputOptions U3DInputOption
        {
            get { return u3DInputOption; }
            set
            {
                if (u3DInputOption == value) return;
                u3DInputOption = value;
                NotifyPropertyChanged(nameof(U3DInputOption));
            }
        }

        private bool mergeFaces;
        public bool MergeFaces
        {
            get { return mergeFaces; }
            set
            {
                if (mergeFaces == value) return;
                mergeFaces = value;
                NotifyPropertyChanged(nameof(MergeFaces));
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

        private bool exportPmiData;
        public bool ExportPmiData
        {
            get { return exportPmiData; }
            set
            {
                if (exportPmiData == value) return;
                exportPmiData = value;
                NotifyPropertyChanged(nameof(ExportPmiData));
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
