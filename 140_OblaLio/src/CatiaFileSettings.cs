namespace OblaLio
{
    using OblaLio.Numeric;

    /// <summary>
    /// CATIA V5 import and export options. Setters raise a notice only on a real change.
    /// </summary>
    public class CatiaFileSettings : SettingsBase
    {
        #region Field Declarations
        private bool importPmiData = false;

        private bool mapCATIAGeometricSetsToOblaLioGroups = false;

        private bool mapPublicationsOnlyToOblaLioGroups = false;

        /// <summary>
        /// V25 is the default export version.
        /// </summary>
        private CatiaV5Version exportVersion = CatiaV5Version.V25;

        /* B110272874 - Added option for all CATIA versions supported in export to have a CGR input paramiter for MultCAD
         */ 
        private CatiaV5CGRInputOptions cgrInputOption;

        
        /// <summary>
        /// Both trim options default to true, unlike the other flags here.
        /// </summary>
        private bool importTrimControlPointsOutsideFaceBoundaries = true;
        private bool exportTrimControlPointsOutsideFaceBoundaries = true;

        private bool mergeFaces = false;

        private bool enableHybridDesign = false;

        // B105492897: Import CatiaV5 parts directly into the work object- this default behavior was changed for 16.1
        private bool importInWorkObject = false;
        #endregion

        #region Properties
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
        public bool ImportTrimControlPointsOutsideFaceBoundaries
        {
            get { return importTrimControlPointsOutsideFaceBoundaries; }
            set
            {
                if (importTrimControlPointsOutsideFaceBoundaries == value)
                    return;
                importTrimControlPointsOutsideFaceBoundaries = value;
                NotifyPropertyChanged(nameof(ImportTrimControlPointsOutsideFaceBoundaries));
            }
        }

        public bool ExportTrimControlPointsOutsideFaceBoundaries
        {
            get { return exportTrimControlPointsOutsideFaceBoundaries; }
            set
            {
                if (exportTrimControlPointsOutsideFaceBoundaries == value)
                    return;
                exportTrimControlPointsOutsideFaceBoundaries = value;
                NotifyPropertyChanged(nameof(ExportTrimControlPointsOutsideFaceBoundaries));
            }
        }

        public bool MapCATIAGeometricSetsToOblaLioGroups
        {
            get { return mapCATIAGeometricSetsToOblaLioGroups; }
            set
            {
                if (mapCATIAGeometricSetsToOblaLioGroups == value)
                    return;
                mapCATIAGeometricSetsToOblaLioGroups = value;
                NotifyPropertyChanged(nameof(MapCATIAGeometricSetsToOblaLioGroups));
            }
        }

        public bool MapPublicationsOnlyToOblaLioGroups
        {
            get { return mapPublicationsOnlyToOblaLioGroups; }
            set
            {
                if (mapPublicationsOnlyToOblaLioGroups == value)
                    return;
                mapPublicationsOnlyToOblaLioGroups = value;
                NotifyPropertyChanged(nameof(MapPublicationsOnlyToOblaLioGroups));
            }
        }

        public CatiaV5Version ExportVersion
        {
            get { return exportVersion; }
            set
            {
                if (exportVersion == value)
                    return;
                exportVersion = value;
                NotifyPropertyChanged(nameof(ExportVersion));
            }
        }

        public CatiaV5CGRInputOptions CGRInputOption
        {
            get { return cgrInputOption; }
            set
            {
                if (cgrInputOption == value)
                    return;
                cgrInputOption = value;
                NotifyPropertyChanged(nameof(CGRInputOption));
            }
        }

        /*B13942:  Merge Faces should be part of the import options, separate from Heal Geometry.
         * The product option did exist, but the AddInTools command was not correct.  1 of 3
         */
        public bool MergeFaces
        {
            get { return mergeFaces; }
            set
            {
                if (mergeFaces == value)
                    return;
                mergeFaces = value;
                NotifyPropertyChanged(nameof(MergeFaces));
            }
        }

        /*Option for Hybrid Design.  native SC solid bodies end up being imported. */
        public bool EnableHybridDesign
        {
            get { return enableHybridDesign; }
            set
            {
                if (enableHybridDesign == value)
                    return;
                enableHybridDesign = value;
                NotifyPropertyChanged(nameof(EnableHybridDesign));
            }
        }

        // B105492897: Import CATIAV5 parts directly into the work object- this default behavior was changed for 16.1.
        // This switch can be used to switch back to the old behavior when set to "true".
        public bool ImportInWorkObject
        {
            get { return importInWorkObject; }
            set
            {
                // Same test as the other setters, written with Equals.
                if (value.Equals(importInWorkObject))
                {
                    return;
                }

                importInWorkObject = value;
                // The notice uses the property name, as the other setters do.
                NotifyPropertyChanged(nameof(ImportInWorkObject));
            }
        }
        #endregion
    }
}
