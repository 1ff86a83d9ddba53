/*
 * Holds SketchUp file options, three boolean flags defaulting to false and an export version
 * defaulting to MostRecent, and reports each actual change through the base class's
 * NotifyPropertyChanged with the property's name.
 */
namespace OblaLio
{
    public class SketchUpFileSettings : SettingsBase
    {
        SketchUpVersion exportVersion = SketchUpVersion.MostRecent;

        bool importAsMesh;
        bool simplifyToSurfaces;
        bool fixFaceNormals;

        public bool ImportAsMesh
        {
            get { return importAsMesh; }
            set
            {
                // Assigning the current value returns early, so listeners hear only real changes;
                // the same guard appears in every setter here.
                if (importAsMesh == value)
                {
                    return;
                }

                importAsMesh = value;
                // The name is a string literal, so renaming the property without updating it
                // leaves listeners watching a name that is no longer raised.
                NotifyPropertyChanged("ImportAsMesh");
            }
        }

        public bool SimplifyToSurfaces
        {
            get { return simplifyToSurfaces; }
            set
            {
                if (simplifyToSurfaces == value)
                {
                    return;
                }

                simplifyToSurfaces = value;
                NotifyPropertyChanged("SimplifyToSurfaces");
            }
        }

        public bool FixFaceNormals
        {
            get { return fixFaceNormals; }
            set
            {
                if (fixFaceNormals == value)
                {
                    return;
                }

                fixFaceNormals = value;
                NotifyPropertyChanged("FixFaceNormals");
            }
        }

        public SketchUpVersion ExportVersion
        {
            get { return exportVersion; }
            set
            {
                if (exportVersion == value)
                {
                    return;
                }

                exportVersion = value;
                NotifyPropertyChanged("ExportVersion");
            }
        }

        public SketchUpFileSettings()
        {
        }
    }
}
