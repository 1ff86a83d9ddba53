namespace OblaLio
{
    /// <summary>
    /// The STL import and export options: how facets are imported, how designs are split into files, and the facet quality.
    /// </summary>
    public class StlFileSettings : SettingsBase
    {
        public const double MinimumAngle = 0.05;
        public const double MaximumAngle = 30;
        public const double MinimumDeviation = 0.00003;
        public const double MaximumDeviation = 0.002;
        /// <summary>
        /// The quality presets, with the deviation and angle steps of the other facet formats:
        /// 0.002/16, 0.00075/8, 0.0005/4. Shared instances: copy one before changing it.
        /// </summary>
        public static readonly StlFileSettings Coarse = new StlFileSettings { Deviation = MaximumDeviation, Angle = 16, ResolutionType = StlResolutionType.Coarse };
        public static readonly StlFileSettings Medium = new StlFileSettings { Deviation = 0.00075, Angle = 8, ResolutionType = StlResolutionType.Medium };
        public static readonly StlFileSettings Fine = new StlFileSettings { Deviation = 0.0005, Angle = 4, ResolutionType = StlResolutionType.Fine };

        private STLInputOptions importType;
        public STLInputOptions ImportType
        {
            get { return importType; }
            set
            {
                if (importType == value) return;
                importType = value;
                NotifyPropertyChanged(nameof(ImportType));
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

        private bool useSystemGraphics;
        public bool UseSystemGraphics
        {
            get { return useSystemGraphics; }
            set
            {
                if (useSystemGraphics == value) return;
                useSystemGraphics = value;
                NotifyPropertyChanged(nameof(UseSystemGraphics));
            }
        }

        private StlOutputOption outputOption;
        public StlOutputOption OutputOption
        {
            get { return outputOption; }
            set
            {
                if (outputOption == value) return;
                outputOption = value;
                NotifyPropertyChanged(nameof(OutputOption));
            }
        }

        private bool isBinary;
        public bool IsBinary
        {
            get { return isBinary; }
            set
            {
                if (isBinary == value) return;
                isBinary = value;
                NotifyPropertyChanged(nameof(IsBinary));
            }
        }

        private StlResolutionType resolutionType;
        public StlResolutionType ResolutionType
        {
            get { return resolutionType; }
            set
            {
                if (resolutionType == value) return;
                resolutionType = value;
                NotifyPropertyChanged(nameof(ResolutionType));
            }
        }

        private double deviation;
        public double Deviation
        {
            get { return deviation; }
            set
            {
                if (deviation == value) return;
                deviation = value;
                NotifyPropertyChanged(nameof(Deviation));
            }
        }

        private double angle;
        public double Angle
        {
            get { return angle; }
            set
            {
                if (angle == value) return;
                angle = value;
                NotifyPropertyChanged(nameof(Angle));
            }
        }

        private int aspectRatio;
        public int AspectRatio
        {
            get { return aspectRatio; }
            set
            {
                if (aspectRatio == value) return;
                aspectRatio = value;
                NotifyPropertyChanged(nameof(AspectRatio));
            }
        }

        private double maxEdgeLength;
        public double MaxEdgeLength
        {
            get { return maxEdgeLength; }
            set
            {
                if (maxEdgeLength == value) return;
                maxEdgeLength = value;
                NotifyPropertyChanged(nameof(MaxEdgeLength));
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
