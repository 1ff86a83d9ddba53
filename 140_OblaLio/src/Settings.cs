/*
 * Holds the option sets for meshing, boundary-layer inflation, blocking, an AMI mesh option group
 * and a user login, plus static tables of display colors. MeshSettings and TeamcenterUserSettings
 * compare each new value with the stored one and call NotifyPropertyChanged from SettingsBase only
 * when it differs; the other settings classes store whatever they are given and raise nothing.
 * MeshSettings also builds three shared preset instances once, in its static constructor. The
 * color classes are filled by static constructors the first time the type is touched, and
 * DefaultShareTopoColors takes its values from UserSettings.Default at that moment.
 */
using System.Drawing;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using static OblaLio.UserSettings;
using System.Configuration;
using OblaLio.Properties;
using UnitsNet;
using System.IO.IsolatedStorage;

namespace OblaLio
{
    #region MeshSettings
    public partial class MeshSettings : SettingsBase
    {    
        private double deviation;
        private double angle;
        private double aspectRatio;
        private double maxEdgeLength;
        private MeshResolutionType resolutionType;
        /// <summary>
        /// The early return uses exact double equality, so notification fires for any bit-level
        /// difference, even one produced only by rounding, and is skipped only for an identical
        /// value.
        /// </summary>
        public double Deviation { get { return deviation; } set { if(deviation == value) return; deviation = value; NotifyPropertyChanged("Deviation"); } }
        public double AspectRatio { get { return aspectRatio; } set { if(aspectRatio == value) return; aspectRatio = value; NotifyPropertyChanged("AspectRatio"); } }
        public double MaxEdgeLength { get { return maxEdgeLength; } set { if(maxEdgeLength == value) return; maxEdgeLength = value; NotifyPropertyChanged("MaxEdgeLength"); } }
        /// <summary>
        /// The setter below does not check Angle against these bounds; it stores any value as
        /// given, so a caller that needs the range must check it before assigning.
        /// </summary>
        public const double MinimumAngle = 0.05;
        public const double MaximumAngle = 30.0;
        /// <summary>
        /// Coarse passes MaximumDeviation as its first constructor argument, so that preset sits at
        /// the upper end of this range.
        /// </summary>
        public const double MinimumDeviation = 0.00003;
        public const double MaximumDeviation = 0.002;
        public double Angle
        {
            get
            {
                return angle;
            }
            set
            {
                // The equality guard keeps a repeated assignment of the same angle from raising a
                // second change event.
                if(angle == value)
                    return;
                angle = value;
                NotifyPropertyChanged("Angle");
            }
        }

        public MeshResolutionType ResolutionType
        {
            get { return resolutionType; }
            set
            {
                if(resolutionType == value)
                    return;
                resolutionType = value;
                // nameof keeps the event's property name in step with a rename, while the other
                // setters here pass string literals that would have to be edited by hand.
                NotifyPropertyChanged(nameof(ResolutionType));
            }
        }
        /// <summary>
        /// The presets go from coarse to fine by lowering the first argument from 0.002 to 0.00075
        /// to 0.0005 and halving the second from 16 to 8 to 4. The class has no field initializers,
        /// so this constructor alone sets the three fields, and it runs once before the first
        /// static member is read.
        /// </summary>
        static MeshSettings()
        {
            Coarse = new MeshSettings(MaximumDeviation, 16.0, MeshResolutionType.Coarse);
            Medium = new MeshSettings(0.00075, 8.0, MeshResolutionType.Medium);
            Fine = new MeshSettings(0.0005, 4.0, MeshResolutionType.Fine);
        }

        /// <summary>
        /// Only the reference is readonly; each preset is a shared mutable object, so setting
        /// Coarse.Deviation, for example, changes it for every holder of Coarse.
        /// </summary>
        public static readonly MeshSettings Coarse;
        public static readonly MeshSettings Medium;
        public static readonly MeshSettings Fine;
    }
    #endregion

    #region InflationSettings
    /// <summary>
    /// Inflation defaults are stored here; unlike MeshSettings, none of its setters compares values
    /// or calls NotifyPropertyChanged, even though it derives from SettingsBase.
    /// </summary>
    public class InflationSettings : SettingsBase
    {        /// <summary>
             /// An enum of boundary layer inflation options.
             /// </summary>
        public enum InflationOptions
        {
            /// <summary>
            /// The members take the underlying values 0 through 4 in declaration order, so
            /// inserting a member in the middle renumbers every member after it.
            /// </summary>
            TotalThickness, FirstLayerThickness, SmoothTransition, FirstAspectRatio, LastAspectRatio
        }
        /// <summary>
        /// enum of inflation algorithm type
        /// </summary>
        public enum InflationAlgorithm
        {
            /// <summary>
            /// No field in this class has the InflationAlgorithm type.
            /// </summary>
            Post, Pre
        } 
        public enum CollisionAvoidance
        {
            None, LayerCompression, StairStepping
        }

        /// <summary>
        /// Yes is declared first and so equals 0; a field of this type that has never been assigned
        /// therefore reads as Yes, not No.
        /// </summary>
        public enum YesNoType
        {
            Yes, No
        }

        public enum InflationGrowthRateType
        {
            Exponential, Geometric, Linear
        }
        /// <summary>
        /// Until a setter runs, every field holds the default of its type: 0 for the numbers,
        /// TotalThickness for the option, None for collision avoidance, Exponential for the
        /// growth-rate type and Yes for both YesNoType fields.
        /// </summary>
        private InflationOptions defaultInflationOption;
        private double defaultTransitionRatio;
        private double defaultFirstAspectRatio;
        private double defaultFirstLayerHeight;
        /// <summary>
        /// Layer and iteration counts are unsigned, so they can never be negative; assigning a
        /// negative int needs an explicit cast, which wraps to a very large value outside a checked
        /// context.
        /// </summary>
        private uint defaultMaxLayers;
        private uint defaultNumLayers;
        private double defaultGrowthRate;
        private double defaultMaxThickness;
        private double defaultAspectRatio;
        private CollisionAvoidance defaultCollisionAvoidance;
        /// <summary>
        /// With no assignment this reads as Yes, because Yes is the zero member of YesNoType.
        /// </summary>
        private YesNoType defaultFixFirstLayer;
        private double defaultGapFactor;
        private double defaultMaxHeightOverBase;
        private double defaultMaxAngle;
        private double defaultFilletRatio;
        private YesNoType defaultUsePostSmoothing;
        private uint defaultSmoothIteration;
        private InflationGrowthRateType defaultGrowthRateType;

        /// <summary>
        /// Each accessor from here to the end of the class only reads or writes its field, with no
        /// range check and no change event.
        /// </summary>
        public InflationOptions DefaultInflationOption
        {
            get
            {
                return defaultInflationOption;
            }
            set
            {
                defaultInflationOption = value;
            }
        }

        public double DefaultTransitionRatio
        {
            get
            {
                return defaultTransitionRatio;
            }
            set
            {
                defaultTransitionRatio = value;
            }
        }

        public double DefaultFirstAspectRatio
        {
            get
            {
                return defaultFirstAspectRatio;
            }
            set
            {
                defaultFirstAspectRatio = value;
            }
        }

        public double DefaultFirstLayerHeight
        {
            get
            {
                return defaultFirstLayerHeight;
            }
            set
            {
                defaultFirstLayerHeight = value;
            }
        }

        public uint DefaultMaxLayers
        {
            get
            {
                return defaultMaxLayers;
            }
            set
            {
                defaultMaxLayers = value;
            }
        }

        public uint DefaultNumLayers
        {
            get
            {
                return defaultNumLayers;
            }
            set
            {
                defaultNumLayers = value;
            }
        }

        public double DefaultGrowthRate
        {
            get
            {
                return defaultGrowthRate;
            }
            set
            {
                defaultGrowthRate = value;
            }
        }

        public double DefaultMaxThickness
        {
            get
            {
                return defaultMaxThickness;
            }
            set
            {
                defaultMaxThickness = value;
            }
        }

        public double DefaultAspectRatio
        {
            get
            {
                return defaultAspectRatio;
            }
            set
            {
                defaultAspectRatio = value;
            }
        }

        public CollisionAvoidance DefaultCollisionAvoidance
        {
            get
            {
                return defaultCollisionAvoidance;
            }
            set
            {
                defaultCollisionAvoidance = value;
            }
        }

        public YesNoType DefaultFixFirstLayer
        {
            get
            {
                return defaultFixFirstLayer;
            }
            set
            {
                defaultFixFirstLayer = value;
            }
        }

        public double DefaultGapFactor
        {
            get
            {
                return defaultGapFactor;
            }
            set
            {
                defaultGapFactor = value;
            }
        }

        public double DefaultMaxHeightOverBase
        {
            get
            {
                return defaultMaxHeightOverBase;
            }
            set
            {
                defaultMaxHeightOverBase = value;
            }
        }

        public double DefaultMaxAngle
        {
            get
            {
                return defaultMaxAngle;
            }
            set
            {
                defaultMaxAngle = value;
            }
        }

        public double DefaultFilletRatio
        {
            get
            {
                return defaultFilletRatio;
            }
            set
            {
                defaultFilletRatio = value;
            }
        }

        public InflationGrowthRateType DefaultGrowthRateType
        {
            get
            {
                return defaultGrowthRateType;
            }
            set
            {
                defaultGrowthRateType = value;
            }
        }

        public YesNoType DefaultUsePostSmoothing
        {
            get
            {
                return defaultUsePostSmoothing;
            }
            set
            {
                defaultUsePostSmoothing = value;
            }
        }

        /// <summary>
        /// Zero is accepted and is also the value before any assignment.
        /// </summary>
        public uint DefaultSmoothIteration
        {
            get
            {
                return defaultSmoothIteration;
            } 
            set 
            { 
                defaultSmoothIteration = value; 
            } 
        }
    }
    #endregion

    #region BlockingSettings
    /// <summary>
    /// Blocking options are kept as plain fields behind properties that store any value and raise
    /// no change event.
    /// </summary>
    public class BlockingSettings : SettingsBase
    {
        /// <summary>
        /// No property in this class reads or writes numSystemProcessor.
        /// </summary>
        private int numSystemProcessor;
        private bool automaticMultiThreading;
        private bool useParallelPartBlocking;
        /// <summary>
        /// The thread count is unsigned and starts at 0; no check here ties it to
        /// AutomaticMultiThreading, so both can be set at once.
        /// </summary>
        private uint numberOfThreads;
        private bool enableAdvancedTools;
        private bool normalProjection;
        private bool associateInner;
        /// <summary>
        /// The mesh method is an untyped int with no enum or range attached, so any integer is
        /// stored.
        /// </summary>
        private int meshMethod;
        private bool useSplitAngle;
        /// <summary>
        /// SplitAngle is kept even when UseSplitAngle is false; the flag and the angle are stored
        /// independently of each other.
        /// </summary>
        private double splitAngle;
        /// <summary>
        /// This flag enables or disables automatic multi-threading.
        /// </summary>
        public bool AutomaticMultiThreading
        {
            get
            {
                return automaticMultiThreading;
            }
            set
            {
                automaticMultiThreading = value;
            }
        }
        public bool UseParallelPartBlocking
        {
            get
            {
                return useParallelPartBlocking;
            }
            set
            {
                useParallelPartBlocking = value;
            }
        }

        public uint NumberOfThreads
        {
            get
            {
                return numberOfThreads;
            }
            set
            {
                numberOfThreads = value;
            }
        }

        public bool EnableAdvancedTools
        {
            get
            {
                return enableAdvancedTools;
            }
            set
            {
                enableAdvancedTools = value;
            }
        }

        public bool NormalProjection
        {
            get
            {
                return normalProjection;
            }
            set
            {
                normalProjection = value;
            }

        }


        public bool AssociateInner
        {
            get
            {
                return associateInner;
            }
            set
            {
                associateInner = value;
            }
        }

        public int MeshMethod
        {
            get 
            { 
                return meshMethod;
            } 
            set
            {
                meshMethod = value;
            } 
        }

        public bool UseSplitAngle
        {
            get
            {
                return useSplitAngle;
            }
            set
            {
                useSplitAngle = value;
            }
        }

        public double SplitAngle
        {
            get
            {
                return splitAngle;
            }
            set
            {
                splitAngle = value;
            }
        }
    }

    #endregion

    #region AmiMeshSettings
    /// <summary>
    /// AMI mesh options: two enum choices and three flags, each stored without checks or change
    /// events.
    /// </summary>
    public class AmiMeshSettings : SettingsBase
    {
        /// <summary>
        /// Before assignment these fields read as the zero members, Quadratic and HexCore.
        /// </summary>
        private ElementOrderType elementOrderOption;
        private FreeMeshType freeMeshTypeOption;
        private bool curvatureFlag;
        private bool proximityFlag;
        /// <summary>
        /// The field name is spelled biasEdgeSizesFag, while the property that exposes it is
        /// BiasEdgeSizesFlag.
        /// </summary>
        private bool biasEdgeSizesFag;

        #region properties
        //element order option
        public ElementOrderType ElementOrderOption
        {
            get
            {
                return elementOrderOption;
            }
            set
            {
                elementOrderOption = value;
            }
        }

        //free mesh type
        public FreeMeshType FreeMeshTypeOption
        {
            get
            {
                return freeMeshTypeOption;
            }
            set
            {
                freeMeshTypeOption = value;
            }
        }

        //curvature flag
        public bool CurvatureFlag
        {
            get
            {
                return curvatureFlag;
            }
            set
            {
                curvatureFlag = value;
            }
        }

        //Proximity flag
        public bool ProximityFlag
        {
            get
            {
                return proximityFlag;
            }
            set
            {
                proximityFlag = value;
            }
        }

        //Bias edge sizes Flag
        public bool BiasEdgeSizesFlag
        {
            get
            {
                return biasEdgeSizesFag;
            }
            set
            {
                biasEdgeSizesFag = value;
            }
        }
        #endregion
        // QuadraticSm: the mesh settings group's spelling of the quadratic order (144 AddMeshCommonSettingOptionsGroup).
        public enum ElementOrderType { Quadratic, Linear, QuadraticSm = Quadratic };
        /// <summary>
        /// Hexa shares value 0 with HexCore, and TetrahedronOnly shares value 2 with Tetra, so each
        /// pair compares equal; with duplicate values Enum.ToString does not define which name it
        /// returns, so code should compare values rather than names.
        /// </summary>
        public enum FreeMeshType { HexCore, HexDominant, Tetra, Hexa = HexCore, TetrahedronOnly = Tetra };
    }
    #endregion

    #region TeamcenterUserSettings
    /// <summary>
    /// Login details; every setter skips the assignment when the value equals the stored one and
    /// otherwise raises a change event for that property.
    /// </summary>
    public class TeamcenterUserSettings : SettingsBase
    {
        #region Private membres variable
        /// <summary>
        /// String == compares content, so assigning an equal string raises nothing, but null and an
        /// empty string count as different, and switching between them raises a change event.
        /// </summary>
        private string username;
        private string password;
        private string group;
        private string role;
        /// <summary>
        /// This flag is stored next to the credentials; nothing in this class reads it.
        /// </summary>
        private bool saveUserInfo;
        #endregion

        #region Public properties
        /// <summary>
        /// User name for DC
        /// </summary>
        public string UserName { get { return username; } set { if (username == value) return; username = value; NotifyPropertyChanged("UserName"); } }
        /// <summary>
        /// Password to access DC
        /// </summary>
        public string Password { get { return password; } set { if (password == value) return; password = value; NotifyPropertyChanged("Password"); } }
        ///User groups for DC
        public string Group { get { return group; } set { if (group == value) return; group = value; NotifyPropertyChanged("Group"); } }
        /// <summary>
        /// Role works the same way as Group: a content comparison, then notification only when the
        /// text differs.
        /// </summary>
        public string Role { get { return role; } set { if (role == value) return; role = value; NotifyPropertyChanged("Role"); } }
        public bool SaveUserInfo { get { return saveUserInfo; } set { if (saveUserInfo == value) return; saveUserInfo = value; NotifyPropertyChanged("SaveUserInfo"); } }
        #endregion
    }
    #endregion

    #region CustomHighlightColors
    /// <summary>
    /// These fields are public, static and not readonly, so any code can replace a color at run
    /// time; the static constructor only supplies the starting values.
    /// </summary>
    public static class CustomHighlightColors
    {
        public static Color FacePrimaryHighlightColor;
        public static Color FacePrimarySelectColor;
        public static Color FacePrimaryHighlightSelectColor;
        public static Color FaceSecondaryHighlightColor;
        public static Color FaceSecondarySelectColor;
        public static Color FaceSecondaryHighlightSelectColor;

        public static Color MeshPrimaryHighlightColor;
        public static Color MeshPrimarySelectColor;
        public static Color MeshPrimaryHighlightSelectColor;
        public static Color MeshSecondaryHighlightColor;
        public static Color MeshSecondarySelectColor;
        public static Color MeshSecondaryHighlightSelectColor;

        /// <summary>
        /// Every color is given alpha 255, so all start fully opaque; each highlight-select value
        /// is a darker shade of its select color, for example 127, 51, 0 against 255, 106, 0.
        /// </summary>
        static CustomHighlightColors()
        {
            FacePrimaryHighlightColor = Color.FromArgb(255, 255, 216, 0);
            FacePrimarySelectColor = Color.FromArgb(255, 255, 106, 0);
            FacePrimaryHighlightSelectColor = Color.FromArgb(255, 127, 51, 0);
            FaceSecondaryHighlightColor = Color.FromArgb(255, 0, 148, 255);
            FaceSecondarySelectColor = Color.FromArgb(255, 0, 38, 255);
            FaceSecondaryHighlightSelectColor = Color.FromArgb(255, 0, 19, 127);

            // The mesh entries start with the same ARGB values as their face counterparts (00 is
            // just 0), so the two sets differ only after one of them is reassigned.
            MeshPrimaryHighlightColor = Color.FromArgb(255, 255, 216, 00);
            MeshPrimarySelectColor = Color.FromArgb(255, 255, 106, 00);
            MeshPrimaryHighlightSelectColor = Color.FromArgb(255, 127, 51, 00);
            MeshSecondaryHighlightColor = Color.FromArgb(255, 0, 148, 255);
            MeshSecondarySelectColor = Color.FromArgb(255, 0, 38, 255);
            MeshSecondaryHighlightSelectColor = Color.FromArgb(255, 0, 19, 127);
        }
    }
    #endregion

    #region DefaultObjectColors
    public static class DefaultObjectColors
    {
        /// <summary>
        /// The three-argument FromArgb overload sets alpha to 255; the field is not readonly, so it
        /// can be reassigned.
        /// </summary>
        public static Color StandardHoleColor = Color.FromArgb(0, 195, 218);
    }
    #endregion

    #region DefaultShareTopoColors
    /// <summary>
    /// These colors are readonly and read once from the user settings, so changes made to those
    /// settings after the first use of this class are not picked up here.
    /// </summary>
    public static class DefaultShareTopoColors
    {
        public static readonly Color SharedMultipleFaceColor;
        public static readonly Color SharedTripleEdgeColor;
        public static readonly Color SharedDoubleEdgeColor;
        public static readonly Color SharedMultiEdgeColor;
        public static readonly Color NotSharedSingleEdgeColor;
        public static readonly Color NotSharedMultipleEdgeColor;
        public static readonly Color FreeBeamColor;
        public static readonly Color OnePointBeamColor;
        public static readonly Color TwoPointBeamColor;

        /// <summary>
        /// If GetInitialValue throws for any key, the type initializer fails, and every later
        /// access to this class throws TypeInitializationException instead of retrying.
        /// </summary>
        static DefaultShareTopoColors()
        {
            SharedMultipleFaceColor = UserSettings.Default.GetInitialValue<Color>("SharedFaceColor");
            SharedTripleEdgeColor = UserSettings.Default.GetInitialValue<Color>("TripleSharedEdgeColor");
            // The setting keys differ from the field names, for example NotSharedSingleEdgeColor
            // comes from "LaminarEdgeColor" and SharedMultipleFaceColor from "SharedFaceColor", so
            // renaming a field does not rename its setting.
            NotSharedSingleEdgeColor = UserSettings.Default.GetInitialValue<Color>("LaminarEdgeColor");
            SharedDoubleEdgeColor = UserSettings.Default.GetInitialValue<Color>("DoubleSharedEdgeColor");
            SharedMultiEdgeColor = UserSettings.Default.GetInitialValue<Color>("MultiSharedEdgeColor");
            NotSharedMultipleEdgeColor = UserSettings.Default.GetInitialValue<Color>("NotSharedEdgeColor");
            FreeBeamColor = UserSettings.Default.GetInitialValue<Color>("FreeBeamCurveColor");
            OnePointBeamColor = UserSettings.Default.GetInitialValue<Color>("OnePointBeamCurveColor");
            TwoPointBeamColor = UserSettings.Default.GetInitialValue<Color>("TwoPointBeamCurveColor");
        }
    }
    #endregion
}
