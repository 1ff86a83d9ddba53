/*
 * Defines option objects for several file formats and one drawing-scale format. Most classes
 * derive from SettingsBase, and their setters call NotifyPropertyChanged with the property's name
 * only when the stored value really changes. The AMF, FMD and TGF classes also offer Coarse,
 * Medium and Fine presets, built once in their static constructors and shared by every caller.
 * WorkbenchSettings instead uses plain setters and adds value equality, hashing and a
 * property-by-property copy. DefaultDrawingScaleFormat is a serializable, cloneable holder of four
 * scale-format values.
 */
using Microsoft.Win32;
using System;
using System.Configuration;

namespace OblaLio {
    /// <summary>
    /// Every field is an enum, a number or a string, so an instance can go through runtime
    /// serialization without extra handling.
    /// </summary>
    [Serializable]
    public class DefaultDrawingScaleFormat : ICloneable<DefaultDrawingScaleFormat>, ICloneable {
        private ScaleFormatType formatType;
        private double denominator;
        private Int32 numberOfDigits;
        private string divider;

        /// <summary>
        /// A fresh instance is Decimal with a zero denominator, zero digits and a null Divider, so
        /// readers of Divider must allow for null.
        /// </summary>
        public DefaultDrawingScaleFormat() {
            this.formatType = ScaleFormatType.Decimal;
            this.denominator = 0.00000000;
            this.numberOfDigits = 0;
            this.divider = null;
        }

        /// <summary>
        /// Stores the four arguments unchecked: a null divider, a zero or negative denominator and
        /// a negative digit count are all accepted as given.
        /// </summary>
        public DefaultDrawingScaleFormat(ScaleFormatType formatType, double denominator, Int32 numberOfDigits, string divider) {
            this.formatType = formatType;
            this.denominator = denominator;
            this.numberOfDigits = numberOfDigits;
            this.divider = divider;
        }

        public ScaleFormatType FormatType { get { return formatType; } set { this.formatType = value; } }

        public double Denominator { get { return denominator; } set { this.denominator = value; } }

        public Int32 NumberofDigits { get { return numberOfDigits; } set { this.numberOfDigits = value; } }

        public string Divider { get { return divider; } set { this.divider = value; } }

        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone makes a shallow copy. All fields are value types except the divider
        /// string, and strings are immutable, so setting a property on the clone never changes the
        /// source.
        /// </summary>
        public DefaultDrawingScaleFormat Clone() {
            return (DefaultDrawingScaleFormat)this.MemberwiseClone();
        }

        /// <summary>
        /// Explicit interface implementation for callers that only know the non-generic ICloneable.
        /// It forwards to the typed Clone, so both paths return the same kind of copy.
        /// </summary>
        object ICloneable.Clone() {
            return this.Clone();
        }

        #endregion
    }

    public partial class AmfFileSettings : SettingsBase {
        /// <summary>
        /// Set to false explicitly, which is also the default a bool field would get.
        /// </summary>
        private bool useSystemGraphics = false;
        private double deviation;
        private double angle;
        private int aspectRatio = 0;
        private double maxEdgeLength;
        private AmfInputOptions importType;
        private bool mergeFaces;
        private bool compressFile;

        /// <summary>
        /// The property setters do not compare incoming values against these bounds. The Coarse
        /// preset uses MaximumDeviation as its deviation.
        /// </summary>
        public const double MinimumAngle = 0.05;
        public const double MaximumAngle = 30;
        public const double MinimumDeviation = 0.00003;
        public const double MaximumDeviation = 0.002;

        /// <summary>
        /// Same pattern as every notifying setter here: an equal value returns early, so no change
        /// notification fires, for example when a bound control writes back the value it just read.
        /// The string passed on is the literal property name, so renaming the property without
        /// renaming the string puts the two out of step.
        /// </summary>
        public bool MergeFaces {
            get => mergeFaces;
            set {
                if (mergeFaces == value) {
                    return;
                }

                mergeFaces = value;
                NotifyPropertyChanged("MergeFaces");
            }
        }

        public bool CompressFile {
            get => compressFile;
            set {
                if (compressFile == value) {
                    return;
                }

                compressFile = value;
                NotifyPropertyChanged("CompressFile");
            }
        }

        public AmfInputOptions ImportType {
            get => importType;
            set {
                if (importType == value) {
                    return;
                }

                importType = value;
                NotifyPropertyChanged("ImportType");
            }
        }

        public bool UseSystemGraphics {
            get => useSystemGraphics;
            set {
                if (useSystemGraphics == value) {
                    return;
                }

                useSystemGraphics = value;
                NotifyPropertyChanged("UseSystemGraphics");
            }
        }

        /// <summary>
        /// The double comparison is exact, so 0.00075 assigned twice notifies only once. NaN never
        /// equals itself, so assigning NaN notifies on every assignment.
        /// </summary>
        public double Deviation {
            get => deviation;
            set {
                if (deviation == value) {
                    return;
                }

                deviation = value;
                NotifyPropertyChanged("Deviation");
            }
        }

        /// <summary>
        /// Starts at 0 from its field initializer. The setter accepts any int, including negative
        /// values.
        /// </summary>
        public int AspectRatio {
            get => aspectRatio;
            set {
                if (aspectRatio == value) {
                    return;
                }

                aspectRatio = value;
                NotifyPropertyChanged("AspectRatio");
            }
        }

        public double MaxEdgeLength {
            get => maxEdgeLength;
            set {
                if (maxEdgeLength == value) {
                    return;
                }

                maxEdgeLength = value;
                NotifyPropertyChanged("MaxEdgeLength");
            }
        }

        public double Angle {
            get => angle;
            set {
                if (angle == value) {
                    return;
                }

                angle = value;
                NotifyPropertyChanged("Angle");
            }
        }


        /// <summary>
        /// The field initializer runs before any constructor body, so Medium is only the starting
        /// value. A constructor that takes a resolution type can overwrite it.
        /// </summary>
        private AmfResolutionType resolutionType = AmfResolutionType.Medium;
        public AmfResolutionType ResolutionType {
            get => resolutionType;
            set {
                if (resolutionType == value) {
                    return;
                }

                resolutionType = value;
                NotifyPropertyChanged("ResolutionType");
            }
        }


        /// <summary>
        /// The readonly modifier stops the reference from being replaced, but each preset's
        /// properties are still settable. Changing, say, Fine.Deviation changes it for every later
        /// reader of Fine.
        /// </summary>
        public static readonly AmfFileSettings Coarse;
        public static readonly AmfFileSettings Medium;
        public static readonly AmfFileSettings Fine;

        /// <summary>
        /// Runs once, before the type is first used. The deviations go 0.002 (coarse), 0.00075
        /// (medium) and 0.0005 (fine), each within the Minimum/MaximumDeviation range. The second
        /// argument halves from 16 to 8 to 4, and the last three arguments are the same in all
        /// three presets.
        /// </summary>
        static AmfFileSettings() {
            Coarse = new AmfFileSettings(MaximumDeviation, 16, AmfResolutionType.Coarse, AmfInputOptions.ConnectedMesh, false,
                true);
            Medium = new AmfFileSettings(0.00075, 8, AmfResolutionType.Medium, AmfInputOptions.ConnectedMesh, false, true);
            Fine = new AmfFileSettings(0.0005, 4, AmfResolutionType.Fine, AmfInputOptions.ConnectedMesh, false, true);
        }

        /// <summary>
        /// Unlike the properties above, these two store values without any change notification.
        /// NewUnits starts at the enum's default value.
        /// </summary>
        private bool overrideUnits;
        public bool OverrideUnits { get => overrideUnits; set => overrideUnits = value; }
        private OblaLio.Numeric.LengthType newUnits;
        public OblaLio.Numeric.LengthType NewUnits { get => newUnits; set => newUnits = value; }
    }

    public partial class FMDFileSettings : SettingsBase {
        /// <summary>
        /// Same tessellation fields and bounds as the AMF settings, without the import-type, merge
        /// and compress options.
        /// </summary>
        private double deviation;
        private double angle;
        private int aspectRatio = 0;
        private double maxEdgeLength;

        public const double MinimumAngle = 0.05;
        public const double MaximumAngle = 30;
        public const double MinimumDeviation = 0.00003;
        public const double MaximumDeviation = 0.002;

        public double Deviation {
            get => deviation;
            set {
                if (deviation == value) {
                    return;
                }

                deviation = value;
                NotifyPropertyChanged("Deviation");
            }
        }

        public int AspectRatio {
            get => aspectRatio;
            set {
                if (aspectRatio == value) {
                    return;
                }

                aspectRatio = value;
                NotifyPropertyChanged("AspectRatio");
            }
        }

        public double MaxEdgeLength {
            get => maxEdgeLength;
            set {
                if (maxEdgeLength == value) {
                    return;
                }

                maxEdgeLength = value;
                NotifyPropertyChanged("MaxEdgeLength");
            }
        }

        public double Angle {
            get => angle;
            set {
                if (angle == value) {
                    return;
                }

                angle = value;
                NotifyPropertyChanged("Angle");
            }
        }


        /// <summary>
        /// Starts at Medium through the field initializer, before any constructor runs.
        /// </summary>
        private FMDResolutionType resolutionType = FMDResolutionType.Medium;
        public FMDResolutionType ResolutionType {
            get => resolutionType;
            set {
                if (resolutionType == value) {
                    return;
                }

                resolutionType = value;
                NotifyPropertyChanged("ResolutionType");
            }
        }


        public static readonly FMDFileSettings Coarse;
        public static readonly FMDFileSettings Medium;
        public static readonly FMDFileSettings Fine;

        /// <summary>
        /// The same deviation and second-argument pairs as the AMF presets, passed to a
        /// three-argument constructor.
        /// </summary>
        static FMDFileSettings() {
            Coarse = new FMDFileSettings(MaximumDeviation, 16, FMDResolutionType.Coarse);
            Medium = new FMDFileSettings(0.00075, 8, FMDResolutionType.Medium);
            Fine = new FMDFileSettings(0.0005, 4, FMDResolutionType.Fine);
        }

        /// <summary>
        /// Plain storage with no notification, as in the AMF settings.
        /// </summary>
        private bool overrideUnits;
        public bool OverrideUnits { get => overrideUnits; set => overrideUnits = value; }
        private OblaLio.Numeric.LengthType newUnits;
        public OblaLio.Numeric.LengthType NewUnits { get => newUnits; set => newUnits = value; }
    }

    public class GltfFileSettings : SettingsBase {
        /// <summary>
        /// A private auto-property serves as the backing store. TextureAsExternal therefore raises
        /// no change notification and starts as false.
        /// </summary>
        private bool textureAsExternal { get; set; }

        public bool TextureAsExternal {
            get => textureAsExternal;
            set => textureAsExternal = value;
        }
    }

    public class PlmXmlFileSettings : SettingsBase {
        /// <summary>
        /// A fresh instance imports PMI data (true) but does not export it (false).
        /// </summary>
        private bool importPmiData = true;
        public bool ImportPmiData {
            get => importPmiData;
            set {
                if (importPmiData == value) {
                    return;
                }

                importPmiData = value;
                NotifyPropertyChanged("ImportPmiData");
            }
        }

        private bool exportPmiData = false;
        public bool ExportPmiData {
            get => exportPmiData;
            set {
                if (exportPmiData == value) {
                    return;
                }

                exportPmiData = value;
                NotifyPropertyChanged("ExportPmiData");
            }
        }
    }

    public partial class TGFFileSettings : SettingsBase {
        private double deviation;
        private double angle;
        private int aspectRatio = 0;
        private double maxEdgeLength;
        /// <summary>
        /// Feature edges are off by default, and the feature angle starts at 30, the same value as
        /// MaximumAngle.
        /// </summary>
        private bool extractFeatureEdges = false;
        private double featureAngle = 30;

        public const double MinimumAngle = 0.05;
        public const double MaximumAngle = 30;
        public const double MinimumDeviation = 0.00003;
        public const double MaximumDeviation = 0.002;

        public double Deviation {
            get => deviation;
            set {
                if (deviation == value) {
                    return;
                }

                deviation = value;
                NotifyPropertyChanged("Deviation");
            }
        }

        public int AspectRatio {
            get => aspectRatio;
            set {
                if (aspectRatio == value) {
                    return;
                }

                aspectRatio = value;
                NotifyPropertyChanged("AspectRatio");
            }
        }

        public double MaxEdgeLength {
            get => maxEdgeLength;
            set {
                if (maxEdgeLength == value) {
                    return;
                }

                maxEdgeLength = value;
                NotifyPropertyChanged("MaxEdgeLength");
            }
        }

        public bool ExtractFeatureEdges {
            get => extractFeatureEdges;
            set {
                if (extractFeatureEdges == value) {
                    return;
                }

                extractFeatureEdges = value;
                NotifyPropertyChanged("ExtractFeatureEdges");
            }
        }

        public double Angle {
            get => angle;
            set {
                if (angle == value) {
                    return;
                }

                angle = value;
                NotifyPropertyChanged("Angle");
            }
        }

        /// <summary>
        /// Like Angle, the setter stores any double without checking it against the angle bounds.
        /// </summary>
        public double FeatureAngle {
            get => featureAngle;
            set {
                if (featureAngle == value) {
                    return;
                }

                featureAngle = value;
                NotifyPropertyChanged("FeatureAngle");
            }
        }

        private TGFResolutionType resolutionType = TGFResolutionType.Medium;
        public TGFResolutionType ResolutionType {
            get => resolutionType;
            set {
                if (resolutionType == value) {
                    return;
                }

                resolutionType = value;
                NotifyPropertyChanged("ResolutionType");
            }
        }

        /// <summary>
        /// With this default, a fresh instance's GetTGFObjectGranularityLevelAsString returns
        /// "Part".
        /// </summary>
        private TGFObjectGranularityLevel objectGranularityLevel = TGFObjectGranularityLevel.ObjectPerPart;
        public TGFObjectGranularityLevel ObjectGranularityLevel {
            get => objectGranularityLevel;
            set {
                if (objectGranularityLevel == value) {
                    return;
                }

                objectGranularityLevel = value;
                NotifyPropertyChanged("ObjectGranularityLevel");
            }
        }


        public static readonly TGFFileSettings Coarse;
        public static readonly TGFFileSettings Medium;
        public static readonly TGFFileSettings Fine;

        /// <summary>
        /// These presets use the same deviation and second-argument pairs as the AMF and FMD
        /// presets.
        /// </summary>
        static TGFFileSettings() {
            Coarse = new TGFFileSettings(MaximumDeviation, 16, TGFResolutionType.Coarse);
            Medium = new TGFFileSettings(0.00075, 8, TGFResolutionType.Medium);
            Fine = new TGFFileSettings(0.0005, 4, TGFResolutionType.Fine);
        }

        /// <summary>
        /// Plain storage with no notification, as in the AMF and FMD settings.
        /// </summary>
        private bool overrideUnits;
        public bool OverrideUnits { get => overrideUnits; set => overrideUnits = value; }
        private OblaLio.Numeric.LengthType newUnits;
        public OblaLio.Numeric.LengthType NewUnits { get => newUnits; set => newUnits = value; }

        /// <summary>
        /// Maps the current granularity to a label by checking the four known enum values in turn.
        /// ObjectPerDesign gives "Model", not a label taken from its own name. Any other value,
        /// such as an integer cast to the enum, falls through to "Undefined". The method reads the
        /// field only and changes no state.
        /// </summary>
        public string GetTGFObjectGranularityLevelAsString() {
            if (objectGranularityLevel == TGFObjectGranularityLevel.ObjectPerDesign) {
                return "Model";
            }
            else if (objectGranularityLevel == TGFObjectGranularityLevel.ObjectPerAssembly) {
                return "Assembly";
            }
            else if (objectGranularityLevel == TGFObjectGranularityLevel.ObjectPerPart) {
                return "Part";
            }
            else if (objectGranularityLevel == TGFObjectGranularityLevel.ObjectPerBody) {
                return "Body";
            }
            else {
                return "Undefined";
            }
        }
    }

    public class FluentFileSettings : SettingsBase {
        private FluentOutputOption outputOption;
        /// <summary>
        /// MeshType starts at BlockingMesh. OutputOption and MeshFormat start at their enums'
        /// default (zero) values.
        /// </summary>
        private FluentMeshType meshType = FluentMeshType.BlockingMesh;
        private FluentMeshFormat meshFormat;

        public FluentOutputOption OutputOption {
            get => outputOption;
            set {
                if (outputOption == value) {
                    return;
                }

                outputOption = value;
                NotifyPropertyChanged("OutputOption");
            }
        }

        public FluentMeshType MeshType {
            get => meshType;
            set {
                if (meshType == value) {
                    return;
                }

                meshType = value;
                NotifyPropertyChanged("MeshType");
            }
        }

        public FluentMeshFormat MeshFormat {
            get => meshFormat;
            set {
                if (meshFormat == value) {
                    return;
                }

                meshFormat = value;
                NotifyPropertyChanged("MeshFormat");
            }
        }
    }

    public class IcemcfdFileSettings : SettingsBase {
        /// <summary>
        /// Defaults to true, so a fresh instance imports surface bodies individually until the
        /// option is cleared.
        /// </summary>
        private bool importAsIndividualSurfaceBodies = true;
        private IcemcfdOutputOption outputOption;

        public bool ImportAsIndividualSurfaceBodies {
            get => importAsIndividualSurfaceBodies;
            set {
                if (importAsIndividualSurfaceBodies == value) {
                    return;
                }

                importAsIndividualSurfaceBodies = value;
                NotifyPropertyChanged("ImportAsIndividualSurfaceBodies");
            }
        }

        public IcemcfdOutputOption OutputOption {
            get => outputOption;
            set {
                if (outputOption == value) {
                    return;
                }

                outputOption = value;
                NotifyPropertyChanged("OutputOption");
            }
        }
    }

    public class NXFileSettings : SettingsBase {
        /// <summary>
        /// Starts as false, whereas PlmXmlFileSettings defaults its ImportPmiData to true.
        /// </summary>
        private bool importPmiData;
        public bool ImportPmiData {
            get => importPmiData;
            set {
                if (importPmiData == value) {
                    return;
                }

                importPmiData = value;
                NotifyPropertyChanged("ImportPmiData");
            }
        }
    }

    public class TeamcenterFileSettings : SettingsBase {
        /// <summary>
        /// Starts as an empty string rather than null, so string members can be called on a fresh
        /// instance. The setter does accept null, though.
        /// </summary>
        private string installLocation = string.Empty;
        public string InstallLocation {
            get => installLocation;
            set {
                // String == compares contents, so assigning an equal string from a different
                // instance counts as no change and raises no notification.
                if (installLocation == value) {
                    return;
                }

                installLocation = value;
                NotifyPropertyChanged("InstallLocation");
            }
        }

        /// <summary>
        /// A fixed literal default. The setter can replace it and notifies as the other setters do.
        /// </summary>
        private string discriminator = "ANSYSWBPlugInTC";
        public string Discriminator {
            get => discriminator;
            set {
                if (discriminator == value) {
                    return;
                }

                discriminator = value;
                NotifyPropertyChanged("Discriminator");
            }
        }
    }

    public class QIFFileSettings : SettingsBase {
        private bool overrideUnits;
        public bool OverrideUnits { get => overrideUnits; set => overrideUnits = value; }
        /// <summary>
        /// Defaults to Millimeter. In the AMF, FMD and TGF classes, NewUnits starts at the enum's
        /// default value instead.
        /// </summary>
        private OblaLio.Numeric.LengthType newUnits = OblaLio.Numeric.LengthType.Millimeter;
        public OblaLio.Numeric.LengthType NewUnits { get => newUnits; set => newUnits = value; }
    }

    /// <summary>
    /// Plain setters with no change notification. Equality, hashing and copying each list all 23
    /// properties by hand, so any new property must be added to GetHashCode, Equals and Copy. Equal
    /// objects must hash alike, and a property hashed but not compared would break that.
    /// </summary>
    public class WorkbenchSettings : SettingsBase {
        private bool alwaysUseSpatialReader = false;
        public bool AlwaysUseSpatialReader {
            get => alwaysUseSpatialReader;
            set => alwaysUseSpatialReader = value;
        }

        private bool solidBodies = false;
        public bool SolidBodies {
            get => solidBodies;
            set => solidBodies = value;
        }

        private bool surfaceBodies = false;
        public bool SurfaceBodies {
            get => surfaceBodies;
            set => surfaceBodies = value;
        }

        private bool lineBodies = false;
        public bool LineBodies {
            get => lineBodies;
            set => lineBodies = value;
        }

        private Int32 parameters = 0;
        public Int32 Parameters {
            get => parameters;
            set => parameters = value;
        }

        /// <summary>
        /// Null by default. GetHashCode and Equals both allow a null key.
        /// </summary>
        private string parameterKey;
        public string ParameterKey {
            get => parameterKey;
            set => parameterKey = value;
        }

        private bool namedSelections = false;
        public bool NamedSelections {
            get => namedSelections;
            set => namedSelections = value;
        }

        /// <summary>
        /// The field name differs slightly from the property name, NamedSelectionsKey. The three
        /// key members all start as null.
        /// </summary>
        private string namedSelectionKey;
        public string NamedSelectionsKey {
            get => namedSelectionKey;
            set => namedSelectionKey = value;
        }

        private bool attributes = false;
        public bool Attributes {
            get => attributes;
            set => attributes = value;
        }

        private string attributeKey;
        public string AttributeKey {
            get => attributeKey;
            set => attributeKey = value;
        }

        private bool materialProps = false;
        public bool MaterialProperties {
            get => materialProps;
            set => materialProps = value;
        }

        /// <summary>
        /// A plain int, stored without range checks and compared as a number in Equals.
        /// </summary>
        private int analysisType = 0;
        public int AnalysisType {
            get => analysisType;
            set => analysisType = value;
        }

        private bool useAssociativity = false;
        public bool UseAssociativity {
            get => useAssociativity;
            set => useAssociativity = value;
        }

        private bool coordinateSystems = false;
        public bool CoordinateSystems {
            get => coordinateSystems;
            set => coordinateSystems = value;
        }

        private string coordinateSystemKey;
        public string CoordinateSystemKey {
            get => coordinateSystemKey;
            set => coordinateSystemKey = value;
        }

        private bool workPoints;
        public bool WorkPoints {
            get => workPoints;
            set => workPoints = value;
        }

        private bool mergeBeams;
        public bool MergeBeams {
            get => mergeBeams;
            set => mergeBeams = value;
        }

        private bool readerModeSavesUpdatedFile;
        public bool ReaderModeSavesUpdatedFile {
            get => readerModeSavesUpdatedFile;
            set => readerModeSavesUpdatedFile = value;
        }

        private bool importUsingInstances;
        public bool ImportUsingInstances {
            get => importUsingInstances;
            set => importUsingInstances = value;
        }

        private bool smartCADUpdate;
        public bool SmartCADUpdate {
            get => smartCADUpdate;
            set => smartCADUpdate = value;
        }

        private Boolean decomposeDisjointGeom;
        public Boolean DecomposeDisjoingGeometry {
            get => decomposeDisjointGeom;
            set => decomposeDisjointGeom = value;
        }

        private Int32 mixedImportResolution;
        public Int32 MixedImportResolution {
            get => mixedImportResolution;
            set => mixedImportResolution = value;
        }

        /// <summary>
        /// Starts at Millimeter, while the other enum and int properties start at their zero
        /// defaults.
        /// </summary>
        private OblaLio.Numeric.LengthType pmdbLengthUnit = OblaLio.Numeric.LengthType.Millimeter;
        public OblaLio.Numeric.LengthType PMDBLengthUnitType {
            get => pmdbLengthUnit;
            set => pmdbLengthUnit = value;
        }

        /// <summary>
        /// Adds up the 23 property hash codes. A null string adds 0, and in C#'s default unchecked
        /// context the sum wraps on overflow instead of throwing. Because addition ignores order,
        /// SolidBodies=true with SurfaceBodies=false hashes the same as the reverse. Equals still
        /// separates such cases. The hash depends on mutable properties, so changing an instance
        /// that is already a dictionary key or set member stops it from being found.
        /// </summary>
        public override int GetHashCode() {
            return AlwaysUseSpatialReader.GetHashCode() +
                   SolidBodies.GetHashCode() +
                   SurfaceBodies.GetHashCode() +
                   LineBodies.GetHashCode() +
                   Parameters.GetHashCode() +
                   (ParameterKey?.GetHashCode() ?? 0) +
                   NamedSelections.GetHashCode() +
                   (NamedSelectionsKey?.GetHashCode() ?? 0) +
                   Attributes.GetHashCode() +
                   (AttributeKey?.GetHashCode() ?? 0) +
                   MaterialProperties.GetHashCode() +
                   AnalysisType.GetHashCode() +
                   UseAssociativity.GetHashCode() +
                   CoordinateSystems.GetHashCode() +
                   (CoordinateSystemKey?.GetHashCode() ?? 0) +
                   WorkPoints.GetHashCode() +
                   MergeBeams.GetHashCode() +
                   ReaderModeSavesUpdatedFile.GetHashCode() +
                   ImportUsingInstances.GetHashCode() +
                   SmartCADUpdate.GetHashCode() +
                   DecomposeDisjoingGeometry.GetHashCode() +
                   MixedImportResolution.GetHashCode() +
                   PMDBLengthUnitType.GetHashCode();
        }

        /// <summary>
        /// The as cast gives null for a null argument or an unrelated type, so both return false,
        /// while a derived WorkbenchSettings is accepted. String keys are compared by content, and
        /// two null keys count as equal. Only the 23 properties declared here take part.
        /// </summary>
        public override bool Equals(object obj) {
            var other = obj as WorkbenchSettings;

            if (other == null) {
                return false;
            }

            return this.AlwaysUseSpatialReader == other.AlwaysUseSpatialReader &&
                   this.SolidBodies == other.SolidBodies &&
                   this.SurfaceBodies == other.SurfaceBodies &&
                   this.LineBodies == other.LineBodies &&
                   this.Parameters == other.Parameters &&
                   this.ParameterKey == other.ParameterKey &&
                   this.NamedSelections == other.NamedSelections &&
                   this.NamedSelectionsKey == other.NamedSelectionsKey &&
                   this.Attributes == other.Attributes &&
                   this.AttributeKey == other.AttributeKey &&
                   this.MaterialProperties == other.MaterialProperties &&
                   this.AnalysisType == other.AnalysisType &&
                   this.UseAssociativity == other.UseAssociativity &&
                   this.CoordinateSystems == other.CoordinateSystems &&
                   this.CoordinateSystemKey == other.CoordinateSystemKey &&
                   this.WorkPoints == other.WorkPoints &&
                   this.MergeBeams == other.MergeBeams &&
                   this.ReaderModeSavesUpdatedFile == other.ReaderModeSavesUpdatedFile &&
                   this.ImportUsingInstances == other.ImportUsingInstances &&
                   this.SmartCADUpdate == other.SmartCADUpdate &&
                   this.DecomposeDisjoingGeometry == other.DecomposeDisjoingGeometry &&
                   this.MixedImportResolution == other.MixedImportResolution &&
                   this.PMDBLengthUnitType == other.PMDBLengthUnitType;
        }

        /// <summary>
        /// Builds a new instance through the object-initializer setters, one property at a time.
        /// Strings are shared, but they are immutable, so the copy can be changed independently.
        /// The result is always a plain WorkbenchSettings, even when called on a derived type, and
        /// it Equals the source and has the same hash code.
        /// </summary>
        public WorkbenchSettings Copy() {
            return new WorkbenchSettings {
                AlwaysUseSpatialReader = this.AlwaysUseSpatialReader,
                SolidBodies = this.SolidBodies,
                SurfaceBodies = this.SurfaceBodies,
                LineBodies = this.LineBodies,
                Parameters = this.Parameters,
                ParameterKey = this.ParameterKey,
                NamedSelections = this.NamedSelections,
                NamedSelectionsKey = this.NamedSelectionsKey,
                Attributes = this.Attributes,
                AttributeKey = this.AttributeKey,
                MaterialProperties = this.MaterialProperties,
                AnalysisType = this.AnalysisType,
                UseAssociativity = this.UseAssociativity,
                CoordinateSystems = this.CoordinateSystems,
                CoordinateSystemKey = this.CoordinateSystemKey,
                WorkPoints = this.WorkPoints,
                MergeBeams = this.MergeBeams,
                ReaderModeSavesUpdatedFile = this.ReaderModeSavesUpdatedFile,
                ImportUsingInstances = this.ImportUsingInstances,
                SmartCADUpdate = this.SmartCADUpdate,
                DecomposeDisjoingGeometry = this.DecomposeDisjoingGeometry,
                MixedImportResolution = this.MixedImportResolution,
                PMDBLengthUnitType = this.PMDBLengthUnitType
            };
        }
    }
}
