namespace OblaLio
{
    /// <summary>
    /// How assemblies are imported light-weight: as graphics only, with their geometry, or saved in full and loaded light.
    /// </summary>
    public class LightWeightFileSettings : SettingsBase
    {
        private bool importLightWeightAssemblies;
        public bool ImportLightWeightAssemblies
        {
            get { return importLightWeightAssemblies; }
            set
            {
                if (importLightWeightAssemblies == value) return;
                importLightWeightAssemblies = value;
                NotifyPropertyChanged(nameof(ImportLightWeightAssemblies));
            }
        }

        private bool importLightWeightAssembliesAndGeometry;
        public bool ImportLightWeightAssembliesAndGeometry
        {
            get { return importLightWeightAssembliesAndGeometry; }
            set
            {
                if (importLightWeightAssembliesAndGeometry == value) return;
                importLightWeightAssembliesAndGeometry = value;
                NotifyPropertyChanged(nameof(ImportLightWeightAssembliesAndGeometry));
            }
        }

        private bool importSaveHeavyLoadLight;
        public bool ImportSaveHeavyLoadLight
        {
            get { return importSaveHeavyLoadLight; }
            set
            {
                if (importSaveHeavyLoadLight == value) return;
                importSaveHeavyLoadLight = value;
                NotifyPropertyChanged(nameof(ImportSaveHeavyLoadLight));
            }
        }
    }
}
