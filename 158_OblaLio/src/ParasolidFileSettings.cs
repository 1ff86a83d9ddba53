namespace OblaLio
{
    /// <summary>
    /// The Parasolid export options.
    /// </summary>
    public class ParasolidFileSettings : SettingsBase
    {
        private ParasolidVersion exportVersion = ParasolidVersion.V31;
        public ParasolidVersion ExportVersion
        {
            get { return exportVersion; }
            set
            {
                if (exportVersion == value) return;
                exportVersion = value;
                NotifyPropertyChanged(nameof(ExportVersion));
            }
        }

        private bool exportMaterialInformation;
        public bool ExportMaterialInformation
        {
            get { return exportMaterialInformation; }
            set
            {
                if (exportMaterialInformation == value) return;
                exportMaterialInformation = value;
                NotifyPropertyChanged(nameof(ExportMaterialInformation));
            }
        }

        private bool shallowAssemblyExport;
        public bool ShallowAssemblyExport
        {
            get { return shallowAssemblyExport; }
            set
            {
                if (shallowAssemblyExport == value) return;
                shallowAssemblyExport = value;
                NotifyPropertyChanged(nameof(ShallowAssemblyExport));
            }
        }
    }
}
