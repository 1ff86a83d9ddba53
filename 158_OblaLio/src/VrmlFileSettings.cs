namespace OblaLio
{
    /// <summary>
    /// The VRML export options: the facet quality and units.
    /// </summary>
    public class VrmlFileSettings : SettingsBase
    {
        public const double MinimumAngle = 0.05;
        public const double MaximumAngle = 30;
        public const double MinimumDeviation = 0.00003;
        public const double MaximumDeviation = 0.002;
        /// <summary>
        /// The quality presets, with the deviation and angle steps of the other facet formats:
        /// 0.002/16, 0.00075/8, 0.0005/4. Shared instances: copy one before changing it.
        /// </summary>
        public static readonly VrmlFileSettings Coarse = new VrmlFileSettings { Deviation = MaximumDeviation, Angle = 16, ResolutionType = VrmlResolutionType.Coarse };
        public static readonly VrmlFileSettings Medium = new VrmlFileSettings { Deviation = 0.00075, Angle = 8, ResolutionType = VrmlResolutionType.Medium };
        public static readonly VrmlFileSettings Fine = new VrmlFileSettings { Deviation = 0.0005, Angle = 4, ResolutionType = VrmlResolutionType.Fine };

        private bool overrideQuality;
        public bool OverrideQuality
        {
            get { return overrideQuality; }
            set
            {
                if (overrideQuality == value) return;
                overrideQuality = value;
                NotifyPropertyChanged(nameof(OverrideQuality));
            }
        }

        private VrmlResolutionType resolutionType;
        public VrmlResolutionType ResolutionType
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
