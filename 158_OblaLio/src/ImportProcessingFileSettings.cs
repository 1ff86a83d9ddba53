namespace OblaLio
{
    /// <summary>
    /// What is done to geometry as it is imported, for every format.
    /// </summary>
    public class ImportProcessingFileSettings : SettingsBase
    {
        private bool improveImportedBodies;
        public bool ImproveImportedBodies
        {
            get { return improveImportedBodies; }
            set
            {
                if (improveImportedBodies == value) return;
                improveImportedBodies = value;
                NotifyPropertyChanged(nameof(ImproveImportedBodies));
            }
        }

        private bool cleanAndSimplifyGeometry;
        public bool CleanAndSimplifyGeometry
        {
            get { return cleanAndSimplifyGeometry; }
            set
            {
                if (cleanAndSimplifyGeometry == value) return;
                cleanAndSimplifyGeometry = value;
                NotifyPropertyChanged(nameof(CleanAndSimplifyGeometry));
            }
        }

        private int bodyHealingLevel;
        public int BodyHealingLevel
        {
            get { return bodyHealingLevel; }
            set
            {
                if (bodyHealingLevel == value) return;
                bodyHealingLevel = value;
                NotifyPropertyChanged(nameof(BodyHealingLevel));
            }
        }

        private bool stitchNearbySurfacesTogether;
        public bool StitchNearbySurfacesTogether
        {
            get { return stitchNearbySurfacesTogether; }
            set
            {
                if (stitchNearbySurfacesTogether == value) return;
                stitchNearbySurfacesTogether = value;
                NotifyPropertyChanged(nameof(StitchNearbySurfacesTogether));
            }
        }

        private double stitchTolerance;
        public double StitchTolerance
        {
            get { return stitchTolerance; }
            set
            {
                if (stitchTolerance == value) return;
                stitchTolerance = value;
                NotifyPropertyChanged(nameof(StitchTolerance));
            }
        }

        private bool importObjectNames;
        public bool ImportObjectNames
        {
            get { return importObjectNames; }
            set
            {
                if (importObjectNames == value) return;
                importObjectNames = value;
                NotifyPropertyChanged(nameof(ImportObjectNames));
            }
        }

        private bool importFreeCurves;
        public bool ImportFreeCurves
        {
            get { return importFreeCurves; }
            set
            {
                if (importFreeCurves == value) return;
                importFreeCurves = value;
                NotifyPropertyChanged(nameof(ImportFreeCurves));
            }
        }

        private bool importFreeSurfaces;
        public bool ImportFreeSurfaces
        {
            get { return importFreeSurfaces; }
            set
            {
                if (importFreeSurfaces == value) return;
                importFreeSurfaces = value;
                NotifyPropertyChanged(nameof(ImportFreeSurfaces));
            }
        }

        private bool importPoints;
        public bool ImportPoints
        {
            get { return importPoints; }
            set
            {
                if (importPoints == value) return;
                importPoints = value;
                NotifyPropertyChanged(nameof(ImportPoints));
            }
        }

        private bool importPlanes;
        public bool ImportPlanes
        {
            get { return importPlanes; }
            set
            {
                if (importPlanes == value) return;
                importPlanes = value;
                NotifyPropertyChanged(nameof(ImportPlanes));
            }
        }

        private bool importAxes;
        public bool ImportAxes
        {
            get { return importAxes; }
            set
            {
                if (importAxes == value) return;
                importAxes = value;
                NotifyPropertyChanged(nameof(ImportAxes));
            }
        }

        private bool importCoordinateSystems;
        public bool ImportCoordinateSystems
        {
            get { return importCoordinateSystems; }
            set
            {
                if (importCoordinateSystems == value) return;
                importCoordinateSystems = value;
                NotifyPropertyChanged(nameof(ImportCoordinateSystems));
            }
        }

        private bool useMultiThreading;
        public bool UseMultiThreading
        {
            get { return useMultiThreading; }
            set
            {
                if (useMultiThreading == value) return;
                useMultiThreading = value;
                NotifyPropertyChanged(nameof(UseMultiThreading));
            }
        }
    }
}
