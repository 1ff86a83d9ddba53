/*
 * Holds the option objects that scripts fill in before running geometry commands, each class a set
 * of properties whose constructor sets the values a script gets when it leaves a setting alone.
 * Attributes on the properties pair each setting with a name and a "Script..." key, and the
 * numeric ones also carry a value kind such as Length, Distance or Angle. Where a setting crosses
 * to the internal OblaLio layer, the helper classes translate enum values case by case.
 * StandardHolesOptions and FindStandardHoleOptions build or read the internal info objects field
 * by field. Some classes derive from CommandOptionsBase and the rest stand alone.
 */
using OblaLio.Scripting;
using System;

namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Converts between the scripting-facing IcepakGeometryTypes and the internal
    /// OblaLio.IcepakGeometryType by matching member names, never by numeric value, so the two
    /// enums may order their members differently. Every member needs a case in both methods; a
    /// member added to one enum without a case here throws at run time rather than failing to
    /// compile.
    /// </summary>
    internal static class FixIcepakGeometryTypeHelper
    {
        /// <summary>
        /// Scripts pass IcepakGeometryTypes values in, and the internal layer needs
        /// OblaLio.IcepakGeometryType, so each case returns the member of the same name. A value
        /// cast from an integer that matches no named member, such as (IcepakGeometryTypes)999,
        /// reaches the default branch and throws ArgumentOutOfRangeException carrying that value.
        /// </summary>
        public static OblaLio.IcepakGeometryType GetInternal(this IcepakGeometryTypes type)
        {
            switch (type)
            {
                case IcepakGeometryTypes.UnknownGeometry:
                    return OblaLio.IcepakGeometryType.UnknownGeometry;
                case IcepakGeometryTypes.AxisAlignedRectangle:
                    return OblaLio.IcepakGeometryType.AxisAlignedRectangle;
                case IcepakGeometryTypes.Circle:
                    return OblaLio.IcepakGeometryType.Circle;
                case IcepakGeometryTypes.InclinedRectangle:
                    return OblaLio.IcepakGeometryType.InclinedRectangle;
                case IcepakGeometryTypes.TwoDimensionalPolygon:
                    return OblaLio.IcepakGeometryType.TwoDimensionalPolygon;
                case IcepakGeometryTypes.AxisAlignedBox:
                    return OblaLio.IcepakGeometryType.AxisAlignedBox;
                case IcepakGeometryTypes.Cylinder:
                    return OblaLio.IcepakGeometryType.Cylinder;
                case IcepakGeometryTypes.Ellipsoid:
                    return OblaLio.IcepakGeometryType.Ellipsoid;
                case IcepakGeometryTypes.EllipticalCylinder:
                    return OblaLio.IcepakGeometryType.EllipticalCylinder;
                case IcepakGeometryTypes.ThreeDimensionalPolygon:
                    return OblaLio.IcepakGeometryType.ThreeDimensionalPolygon;
                case IcepakGeometryTypes.TetMesh:
                    return OblaLio.IcepakGeometryType.TetMesh;
                case IcepakGeometryTypes.ThreeDimensionalPolygonWithCurvedEdgesX:
                    return OblaLio.IcepakGeometryType.ThreeDimensionalPolygonWithCurvedEdgesX;
                case IcepakGeometryTypes.ThreeDimensionalPolygonWithCurvedEdgesY:
                    return OblaLio.IcepakGeometryType.ThreeDimensionalPolygonWithCurvedEdgesY;
                case IcepakGeometryTypes.ThreeDimensionalPolygonWithCurvedEdgesZ:
                    return OblaLio.IcepakGeometryType.ThreeDimensionalPolygonWithCurvedEdgesZ;
                case IcepakGeometryTypes.AnnularCylinder:
                    return OblaLio.IcepakGeometryType.AnnularCylinder;
                case IcepakGeometryTypes.Frustum:
                    return OblaLio.IcepakGeometryType.Frustum;
                case IcepakGeometryTypes.AnnularFrustum:
                    return OblaLio.IcepakGeometryType.AnnularFrustum;
                case IcepakGeometryTypes.ShelledBox:
                    return OblaLio.IcepakGeometryType.ShelledBox;
                case IcepakGeometryTypes.TetMeshVeryCoarse:
                    return OblaLio.IcepakGeometryType.TetMeshVeryCoarse;
                case IcepakGeometryTypes.TetMeshCoarse:
                    return OblaLio.IcepakGeometryType.TetMeshCoarse;
                case IcepakGeometryTypes.TetMeshFine:
                    return OblaLio.IcepakGeometryType.TetMeshFine;
                case IcepakGeometryTypes.TetMeshVeryFine:
                    return OblaLio.IcepakGeometryType.TetMeshVeryFine;
                case IcepakGeometryTypes.Fan:
                    return OblaLio.IcepakGeometryType.Fan;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Inverse of GetInternal, used when internal values go back out to scripts. Each case maps
        /// a name to the same name in both switches, so for any member both switches cover,
        /// GetExternal(GetInternal(x)) returns x.
        /// </summary>
        public static IcepakGeometryTypes GetExternal(this OblaLio.IcepakGeometryType type)
        {
            switch (type)
            {
                case OblaLio.IcepakGeometryType.UnknownGeometry:
                    return IcepakGeometryTypes.UnknownGeometry;
                case OblaLio.IcepakGeometryType.AxisAlignedRectangle:
                    return IcepakGeometryTypes.AxisAlignedRectangle;
                case OblaLio.IcepakGeometryType.Circle:
                    return IcepakGeometryTypes.Circle;
                case OblaLio.IcepakGeometryType.InclinedRectangle:
                    return IcepakGeometryTypes.InclinedRectangle;
                case OblaLio.IcepakGeometryType.TwoDimensionalPolygon:
                    return IcepakGeometryTypes.TwoDimensionalPolygon;
                case OblaLio.IcepakGeometryType.AxisAlignedBox:
                    return IcepakGeometryTypes.AxisAlignedBox;
                case OblaLio.IcepakGeometryType.Cylinder:
                    return IcepakGeometryTypes.Cylinder;
                case OblaLio.IcepakGeometryType.Ellipsoid:
                    return IcepakGeometryTypes.Ellipsoid;
                case OblaLio.IcepakGeometryType.EllipticalCylinder:
                    return IcepakGeometryTypes.EllipticalCylinder;
                case OblaLio.IcepakGeometryType.ThreeDimensionalPolygon:
                    return IcepakGeometryTypes.ThreeDimensionalPolygon;
                case OblaLio.IcepakGeometryType.TetMesh:
                    return IcepakGeometryTypes.TetMesh;
                case OblaLio.IcepakGeometryType.ThreeDimensionalPolygonWithCurvedEdgesX:
                    return IcepakGeometryTypes.ThreeDimensionalPolygonWithCurvedEdgesX;
                case OblaLio.IcepakGeometryType.ThreeDimensionalPolygonWithCurvedEdgesY:
                    return IcepakGeometryTypes.ThreeDimensionalPolygonWithCurvedEdgesY;
                case OblaLio.IcepakGeometryType.ThreeDimensionalPolygonWithCurvedEdgesZ:
                    return IcepakGeometryTypes.ThreeDimensionalPolygonWithCurvedEdgesZ;
                case OblaLio.IcepakGeometryType.AnnularCylinder:
                    return IcepakGeometryTypes.AnnularCylinder;
                case OblaLio.IcepakGeometryType.Frustum:
                    return IcepakGeometryTypes.Frustum;
                case OblaLio.IcepakGeometryType.AnnularFrustum:
                    return IcepakGeometryTypes.AnnularFrustum;
                case OblaLio.IcepakGeometryType.ShelledBox:
                    return IcepakGeometryTypes.ShelledBox;
                case OblaLio.IcepakGeometryType.TetMeshVeryCoarse:
                    return IcepakGeometryTypes.TetMeshVeryCoarse;
                case OblaLio.IcepakGeometryType.TetMeshCoarse:
                    return IcepakGeometryTypes.TetMeshCoarse;
                case OblaLio.IcepakGeometryType.TetMeshFine:
                    return IcepakGeometryTypes.TetMeshFine;
                case OblaLio.IcepakGeometryType.TetMeshVeryFine:
                    return IcepakGeometryTypes.TetMeshVeryFine;
                case OblaLio.IcepakGeometryType.Fan:
                    return IcepakGeometryTypes.Fan;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }

    /// <summary>
    /// Options for identifying Icepak objects: HideIcepakBodies starts false and ObjectType starts
    /// at IcepakObjectsType.Unknown until a script sets them.
    /// </summary>
    public class FixIdentifyIcepakOptions : CommandOptionsBase
    {
        /// <summary>
        /// Each LocalizedParameter pairs the property's name with a key made of "Script" plus that
        /// name, so renaming a property means updating both strings to keep them matched.
        /// </summary>
        [LocalizedParameter("HideIcepakBodies", "ScriptHideIcepakBodies", null)]
        public bool HideIcepakBodies { get; set; }
        [LocalizedParameter("ObjectType", "ScriptObjectType", null)]
        public IcepakObjectsType ObjectType { get; set; }
        public FixIdentifyIcepakOptions()
        {
            this.HideIcepakBodies = false;
            this.ObjectType = IcepakObjectsType.Unknown;
        }
    }

    /// <summary>
    /// Enclosure settings have one Thin flag for the minimum and one for the maximum side of each
    /// of X, Y and Z, six in all, plus PreserveOriginal. The constructor sets every flag to false,
    /// so a script turns on only the sides it names.
    /// </summary>
    public class IcepakEnclosureOptions
    {
        [LocalizedParameter("MinXThin", "ScriptMinXThin", null)]
        public bool MinXThin { get; set; }

        [LocalizedParameter("MaxXThin", "ScriptMaxXThin", null)]
        public bool MaxXThin { get; set; }

        [LocalizedParameter("MinYThin", "ScriptMinYThin", null)]
        public bool MinYThin { get; set; }

        [LocalizedParameter("MaxYThin", "ScriptMaxYThin", null)]
        public bool MaxYThin { get; set; }

        [LocalizedParameter("MinZThin", "ScriptMinZThin", null)]
        public bool MinZThin { get; set; }

        [LocalizedParameter("MaxZThin", "ScriptMaxZThin", null)]
        public bool MaxZThin { get; set; }

        [LocalizedParameter("PreserveOriginal", "ScriptPreserveOriginal", null)]
        public bool PreserveOriginal { get; set; }
        public IcepakEnclosureOptions()
        {
            this.MinXThin = false;
            this.MaxXThin = false;
            this.MinYThin = false;
            this.MaxYThin = false;
            this.MinZThin = false;
            this.MaxZThin = false;
            this.PreserveOriginal = false;
        }
    }

    /// <summary>
    /// A new grille starts with SelectOpenings and PreserveOpenings true, SelectFace false and a
    /// Rectangular grille type. SelectOpenings and SelectFace are separate flags, and this class
    /// does not link them.
    /// </summary>
    public class IcepakGrilleOptions
    {
        [LocalizedParameter("SelectOpenings", "ScriptSelectOpenings", null)]
        public bool SelectOpenings { get; set; }

        [LocalizedParameter("SelectFace", "ScriptSelectFace", null)]
        public bool SelectFace { get; set; }

        [LocalizedParameter("GrilleType", "ScriptGrilleType", null)]
        public IcepakGrilleType GrilleType { get; set; }

        [LocalizedParameter("PreserveOpenings", "ScriptPreserveOpenings", null)]
        public bool PreserveOpenings { get; set; }
        public IcepakGrilleOptions()
        {
            this.SelectOpenings = true;
            this.SelectFace = false;
            this.GrilleType = IcepakGrilleType.Rectangular;
            this.PreserveOpenings = true;
        }
    }

    /// <summary>
    /// The level-zero options hold only PreserveOriginal, false by default, under the same name and
    /// key as the enclosure setting of that name.
    /// </summary>
    public class IcepakSimplifyLevelZeroOptions
    {
        [LocalizedParameter("PreserveOriginal", "ScriptPreserveOriginal", null)]
        public bool PreserveOriginal { get; set; }
        public IcepakSimplifyLevelZeroOptions()
        {
            this.PreserveOriginal = false;
        }
    }

    /// <summary>
    /// Level-one defaults leave CleanUp off and turn Split and RandomizeColors on.
    /// </summary>
    public class IcepakSimplifyLevelOneOptions
    {
        [LocalizedParameter("CleanUp", "ScriptCleanUp", null)]
        public bool CleanUp { get; set; }

        [LocalizedParameter("Split", "ScriptSplit", null)]
        public bool Split { get; set; }

        [LocalizedParameter("RandomizeColors", "ScriptRandomizeColors", null)]
        public bool RandomizeColors { get; set; }
        public IcepakSimplifyLevelOneOptions()
        {
            this.CleanUp = false;
            this.Split = true;
            this.RandomizeColors = true;
        }
    }

    /// <summary>
    /// Level-two defaults choose the axis automatically, put 3 points on each arc and set a
    /// LengthThreshold of 0.2, which is tagged as a Length value.
    /// </summary>
    public class IcepakSimplifyLevelTwoOptions
    {
        [LocalizedParameter("EnforceAxis", "ScriptEnforceAxis", null)]
        public Axis EnforceAxis { get; set; }

        /// <summary>
        /// The limits passed are int.MinValue and int.MaxValue, the whole int range, so these
        /// bounds exclude no int value.
        /// </summary>
        [IntValidation("PointsOnArc", int.MinValue, int.MaxValue, true, "ScriptPointsOnArc", null)]
        public int PointsOnArc { get; set; }

        [ValueParameter("LengthThreshold", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptLengthThreshold", null)]
        public double LengthThreshold { get; set; }
        public IcepakSimplifyLevelTwoOptions()
        {
            this.EnforceAxis = Axis.Automatic;
            this.PointsOnArc = 3;
            this.LengthThreshold = 0.2;
        }
    }

    /// <summary>
    /// Options for sharing topology. Tolerance here is tagged as a Distance value, while the
    /// ForceShare and named-selection tolerances below are tagged as Length.
    /// </summary>
    public class ShareTopologyOptions : CommandOptionsBase
    {
        /// <summary>
        /// Shared default of 1E-05, that is 0.00001. The field is static readonly, so each instance
        /// copies it into Tolerance at construction, and later changes to one instance's Tolerance
        /// leave the default and all other instances untouched.
        /// </summary>
        [ValueParameter("DefaultTolerance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptDefaultTolerance", null)]
        public static readonly double DefaultTolerance = 1E-05;

        [ValueParameter("Tolerance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptTolerance", null)]
        public double Tolerance { get; set; }

        [LocalizedParameter("PreserveInstances", "ScriptPreserveInstances", null)]
        public bool PreserveInstances { get; set; }
        public ShareTopologyOptions()
        {
            this.Tolerance = DefaultTolerance;
            // PreserveInstances starts true, so instances are kept unless a script turns the flag
            // off.
            this.PreserveInstances = true;
        }
    }

    /// <summary>
    /// Share-preparation defaults turn on only SeparateOverlaps; RemoveShortEdges, RemoveSlivers
    /// and StitchBodies start false.
    /// </summary>
    public class SharePrepOptions
    {
        [LocalizedParameter("SeparateOverlaps", "ScriptSeparateOverlaps", null)]
        public bool SeparateOverlaps { get; set; }

        [LocalizedParameter("RemoveShortEdges", "ScriptRemoveShortEdges", null)]
        public bool RemoveShortEdges { get; set; }

        [LocalizedParameter("RemoveSlivers", "ScriptRemoveSlivers", null)]
        public bool RemoveSlivers { get; set; }

        [LocalizedParameter("StitchBodies", "ScriptStitchBodies", null)]
        public bool StitchBodies { get; set; }

        [ValueParameter("Tolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTolerance", null)]
        public double Tolerance { get; set; }
        public SharePrepOptions()
        {
            this.SeparateOverlaps = true;
            this.RemoveShortEdges = false;
            this.RemoveSlivers = false;
            this.StitchBodies = false;
            // The tolerance is read from OblaLio.Geometry.Accuracy.FitTolerance when the instance
            // is built, not from a value held in this class.
            this.Tolerance = OblaLio.Geometry.Accuracy.FitTolerance;
        }
    }

    /// <summary>
    /// Unshare options start with both IncludeGroups and UnshareLowerTopology set to true.
    /// </summary>
    public class FixUnshareOptions : CommandOptionsBase
    {
        [LocalizedParameter("IncludeGroups", "ScriptIncludeGroups", null)]
        public bool IncludeGroups { get; set; }

        [LocalizedParameter("UnshareLowerTopology", "ScriptUnshareLowerTopology", null)]
        public bool UnshareLowerTopology { get; set; }
        public FixUnshareOptions()
        {
            this.IncludeGroups = true;
            this.UnshareLowerTopology = true;
        }
    }

    public class ForceShareOptions : CommandOptionsBase
    {
        /// <summary>
        /// Default of 0.0001, ten times the 1E-05 that ShareTopologyOptions uses, copied into
        /// Tolerance by the constructor.
        /// </summary>
        [ValueParameter("DeaultTolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDeaultTolerance", null)]
        public static readonly double DeaultTolerance = 0.0001;

        [ValueParameter("Tolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTolerance", null)]
        public double Tolerance { get; set; }
        public ForceShareOptions()
        {
            this.Tolerance = ForceShareOptions.DeaultTolerance;
        }
    }

    /// <summary>
    /// Named-selection sharing uses the same 0.0001 default as ForceShareOptions, held in a field
    /// of its own.
    /// </summary>
    public class ShareTopologyNamedSelectionOptions : CommandOptionsBase
    {
        [ValueParameter("DeaultTolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptDeaultTolerance", null)]
        public static readonly double DeaultTolerance = 0.0001;

        [ValueParameter("Tolerance", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTolerance", null)]
        public double Tolerance { get; set; }

        [LocalizedParameter("SupportInstances", "ScriptSupportInstances", null)]
        public bool SupportInstances { get; set; }

        /// <summary>
        /// Only Tolerance is assigned here, so SupportInstances starts at the bool default, false.
        /// </summary>
        public ShareTopologyNamedSelectionOptions()
        {
            this.Tolerance = DeaultTolerance;
        }
    }

    /// <summary>
    /// Describes a standard hole by series, fastener, fit and dimensions. Radii are stored rather
    /// than diameters, and most dimensions are nullable, so a setting that is never given stays
    /// null instead of becoming 0.
    /// </summary>
    public class StandardHolesOptions : CommandOptionsBase
    {
        /// <summary>
        /// One shared instance built by the parameterless constructor, so its strings and nullable
        /// values are null, HoleRadius is 0, and Tapped and CosmeticThread are false.
        /// </summary>
        public static StandardHolesOptions Default = new StandardHolesOptions();

        [LocalizedParameter("SeriesName", "ScriptSeriesName", null)]
        public string SeriesName { get; set; }

        [LocalizedParameter("FastenerName", "ScriptFastenerName", null)]
        public string FastenerName { get; set; }

        [LocalizedParameter("HoleFit", "ScriptHoleFit", null)]
        public HoleFit? HoleFit { get; set; }

        [ValueParameter("HoleRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptHoleRadius", null)]
        public double HoleRadius { get; set; }

        [LocalizedParameter("DrillSize", "ScriptDrillSize", null)]
        public string DrillSize { get; set; }

        [ValueParameter("HoleDepth", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptHoleDepth", null)]
        public double? HoleDepth { get; set; }

        [LocalizedParameter("DepthMeasurement", "ScriptDepthMeasurement", null)]
        public HoleDepthMeasurementType? DepthMeasurement { get; set; }

        [ValueParameter("CountersinkRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptCountersinkRadius", null)]
        public double? CountersinkRadius { get; set; }

        [ValueParameter("CountersinkAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptCountersinkAngle", null)]
        public double? CountersinkAngle { get; set; }

        [ValueParameter("CounterboreRadius", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptCounterboreRadius", null)]
        public double? CounterboreRadius { get; set; }

        [ValueParameter("CounterboreDepth", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptCounterboreDepth", null)]
        public double? CounterboreDepth { get; set; }

        [ValueParameter("DrillPointAngle", ScriptValueType.Angle, double.MinValue, double.MaxValue, true, "ScriptDrillPointAngle", null)]
        public double? DrillPointAngle { get; set; }

        [LocalizedParameter("Tapped", "ScriptTapped", null)]
        public bool Tapped { get; set; }

        [ValueParameter("TapDepth", ScriptValueType.Length, double.MinValue, double.MaxValue, true, "ScriptTapDepth", null)]
        public double? TapDepth { get; set; }

        [LocalizedParameter("CosmeticThread", "ScriptCosmeticThread", null)]
        public bool CosmeticThread { get; set; }

        /// <summary>
        /// Copies each argument into the property of the same name. Every parameter after
        /// HoleRadius is optional, so a caller may give just the first four. The parameter names
        /// shadow the properties inside the body, which is why each assignment goes through this.
        /// </summary>
        public StandardHolesOptions(string SeriesName, string FastenerName, HoleFit? HoleFit, double HoleRadius, string DrillSize = null, double? HoleDepth = default(double?), HoleDepthMeasurementType? DepthMeasurement = default(HoleDepthMeasurementType?), double? CountersinkRadius = default(double?), double? CountersinkAngle = default(double?), double? CounterboreRadius = default(double?), double? CounterboreDepth = default(double?), double? DrillPointAngle = default(double?), bool Tapped = false, double? TapDepth = default(double?), bool CosmeticThread = false)
        {
            this.SeriesName = SeriesName;
            this.FastenerName = FastenerName;
            this.HoleFit = HoleFit;
            this.HoleRadius = HoleRadius;
            this.DrillSize = DrillSize;
            this.HoleDepth = HoleDepth;
            this.DepthMeasurement = DepthMeasurement;
            this.CountersinkRadius = CountersinkRadius;
            this.CountersinkAngle = CountersinkAngle;
            this.CounterboreRadius = CounterboreRadius;
            this.CounterboreDepth = CounterboreDepth;
            this.DrillPointAngle = DrillPointAngle;
            this.Tapped = Tapped;
            this.TapDepth = TapDepth;
            this.CosmeticThread = CosmeticThread;
        }
        /// <summary>
        /// Chains to the full constructor with null series, fastener and fit and a radius of 0,
        /// leaving every optional setting at its parameter default.
        /// </summary>
        public StandardHolesOptions() : this(null, null, null, 0d)
        {
        }

        /// <summary>
        /// Builds options from internal hole info. HoleFit and DepthMeasurement pass through the
        /// GetExternal helpers, and every other field is copied as it is, so GetHoleCreationInfo is
        /// the matching step back.
        /// </summary>
        internal StandardHolesOptions(OblaLio.NominalHoleCreationInfo info)
        {
            this.SeriesName = info.SeriesName;
            this.FastenerName = info.FastenerName;
            this.HoleFit = HoleFitHelper.GetExternal(info.HoleFit);
            this.HoleRadius = info.HoleRadius;
            this.DrillSize = info.DrillSize;
            this.HoleDepth = info.HoleDepth;
            this.DepthMeasurement = HoleDepthMeasurementTypeHelper.GetExternal(info.DepthMeasurement);
            this.CountersinkRadius = info.CountersinkRadius;
            this.CountersinkAngle = info.CountersinkAngle;
            this.CounterboreRadius = info.CounterboreRadius;
            this.CounterboreDepth = info.CounterboreDepth;
            this.DrillPointAngle = info.DrillPointAngle;
            this.Tapped = info.Tapped;
            this.TapDepth = info.TapDepth;
            this.CosmeticThread = info.CosmeticThread;
        }

        /// <summary>
        /// Packs the properties into a new NominalHoleCreationInfo by position, converting HoleFit
        /// and DepthMeasurement back with the GetInternal helpers. The arguments must stay in the
        /// order the NominalHoleCreationInfo constructor expects. Several neighbouring arguments
        /// share a type, such as the four nullable doubles for countersink and counterbore, so
        /// swapping two of them would still compile.
        /// </summary>
        internal OblaLio.NominalHoleCreationInfo GetHoleCreationInfo()
        {
            return new OblaLio.NominalHoleCreationInfo(SeriesName, FastenerName, HoleFitHelper.GetInternal(HoleFit), HoleRadius, DrillSize, HoleDepth, HoleDepthMeasurementTypeHelper.GetInternal(DepthMeasurement), CountersinkRadius, CountersinkAngle, CounterboreRadius, CounterboreDepth, DrillPointAngle, Tapped, TapDepth, CosmeticThread);
        }

        /// <summary>
        /// Reads an existing hole into options. The hole reports diameters, so each one is halved
        /// into a radius: a HoleDiameter of 10 gives a HoleRadius of 5, and the countersink and
        /// counterbore diameters are halved the same way. A null hole fails with
        /// NullReferenceException on the first property read.
        /// </summary>
        public static StandardHolesOptions GetStandardHoleOptions(IHole hole)
        {
            var seriesName = hole.SeriesName;
            var fastenerName = hole.FastenerName;
            // Fit and depth measurement go through the GetApiInternal helpers here, not the
            // GetExternal ones used for NominalHoleCreationInfo, because the source is an IHole.
            var holeFit = HoleFitHelper.GetApiInternal(hole.HoleFit);
            var holeRadius = hole.HoleDiameter / 2;
            var drillSize = hole.DrillSize;
            var holeDepth = hole.HoleDepth;
            var depthMeasurement = HoleDepthMeasurementTypeHelper.GetApiInternal(hole.DepthMeasurement);
            var countersinkRadius = hole.CountersinkDiameter / 2;
            var countersinkAngle = hole.CountersinkAngle;
            var counterboreRadius = hole.CounterboreDiameter / 2;
            var counterboreDepth = hole.CounterboreDepth;
            var drillPointAngle = hole.DrillPointAngle;
            var tapped = hole.Tapped;
            var tapDepth = hole.TapDepth;
            var cosmeticThread = hole.CosmeticThread;

            // The parameterless constructor runs first and sets its defaults, then the object
            // initializer overwrites every property with the values read above.
            return new StandardHolesOptions
            {
                SeriesName = seriesName,
                FastenerName = fastenerName,
                HoleFit = holeFit,
                HoleRadius = holeRadius,
                DrillSize = drillSize,
                HoleDepth = holeDepth,
                DepthMeasurement = depthMeasurement,
                CountersinkRadius = countersinkRadius,
                CountersinkAngle = countersinkAngle,
                CounterboreRadius = counterboreRadius,
                CounterboreDepth = counterboreDepth,
                DrillPointAngle = drillPointAngle,
                Tapped = tapped,
                TapDepth = tapDepth,
                CosmeticThread = cosmeticThread
            };
        }
    }

    /// <summary>
    /// Search settings for finding standard holes. The property names are lower case, and the same
    /// strings appear in the attributes, so any rename must change both.
    /// </summary>
    public class FindStandardHoleOptions : CommandOptionsBase
    {
        [LocalizedParameter("matchStandardSeries", "ScriptMatchStandardSeries", null)]
        public bool matchStandardSeries { get; set; }

        [LocalizedParameter("series", "ScriptSeries", null)]
        public string series { get; set; }

        [ValueParameter("tolerance", ScriptValueType.Distance, double.MinValue, double.MaxValue, true, "ScriptTolerance", null)]
        public double tolerance { get; set; }

        [LocalizedParameter("matchThroughHole", "ScriptMatchThroughHole", null)]
        public bool matchThroughHole { get; set; }

        [LocalizedParameter("matchBlindHole", "ScriptMatchBlindHole", null)]
        public bool matchBlindHole { get; set; }

        [LocalizedParameter("matchCounterbore", "ScriptMatchCounterbore", null)]
        public bool matchCounterbore { get; set; }

        [LocalizedParameter("matchCountersink", "ScriptMatchCountersink", null)]
        public bool matchCountersink { get; set; }

        public FindStandardHoleOptions(bool matchStandardSeries,
                                       string series,
                                       double tolerance,
                                       bool matchThroughHole,
                                       bool matchBlindHole,
                                       bool matchCounterbore,
                                       bool matchCountersink)
        {
            this.matchStandardSeries = matchStandardSeries;
            this.series = series;
            this.tolerance = tolerance;
            this.matchThroughHole = matchThroughHole;
            this.matchBlindHole = matchBlindHole;
            this.matchCounterbore = matchCounterbore;
            this.matchCountersink = matchCountersink;
        }

        /// <summary>
        /// By default all four hole kinds are matched, the series is "ISO", the tolerance is 0.0
        /// and matchStandardSeries is false.
        /// </summary>
        public FindStandardHoleOptions()
        {
            matchStandardSeries = false;
            series = "ISO";
            tolerance = 0.0;
            matchThroughHole = true;
            matchBlindHole = true;
            matchCounterbore = true;
            matchCountersink = true;
        }

        /// <summary>
        /// Maps the scripting options onto the internal FindStandardHolesOptions by position. Five
        /// of the seven arguments are bools, so their order must match the internal constructor
        /// exactly; a swapped pair still compiles and changes which hole kinds are searched. A null
        /// options argument throws NullReferenceException on the first read.
        /// </summary>
        internal static OblaLio.Commands.FindStandardHolesOptions GetInternalOptions(FindStandardHoleOptions options)
        {
            return new OblaLio.Commands.FindStandardHolesOptions(
                options.matchStandardSeries, options.series, options.tolerance,
                options.matchThroughHole, options.matchBlindHole, options.matchCounterbore, options.matchCountersink
                );
        }
    }

    #region SetColorOptions
    /// <summary>
    /// Translates face and edge color targets between the scripting enums (the unqualified names)
    /// and the OblaLio ones by member name. The compiler picks the GetExternal or GetInternal
    /// overload from the type of the argument.
    /// </summary>
    internal static class ColorTargetHelper
    {
        public static FaceColorTarget GetExternal(this OblaLio.FaceColorTarget type)
        {
            switch (type)
            {
                case OblaLio.FaceColorTarget.Undefined:
                    return FaceColorTarget.Undefined;
                case OblaLio.FaceColorTarget.Face:
                    return FaceColorTarget.Face;
                case OblaLio.FaceColorTarget.Body:
                    return FaceColorTarget.Body;
                // Any value outside Undefined, Face and Body, for example one cast from an
                // integer, throws ArgumentOutOfRangeException carrying that value.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static OblaLio.FaceColorTarget GetInternal(this FaceColorTarget type)
        {
            switch (type)
            {
                case FaceColorTarget.Undefined:
                    return OblaLio.FaceColorTarget.Undefined;
                case FaceColorTarget.Face:
                    return OblaLio.FaceColorTarget.Face;
                case FaceColorTarget.Body:
                    return OblaLio.FaceColorTarget.Body;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        /// <summary>
        /// Edge targets mirror the face ones, with Edge in place of Face; Body and Undefined appear
        /// in both enum pairs.
        /// </summary>
        public static EdgeColorTarget GetExternal(this OblaLio.EdgeColorTarget type)
        {
            switch (type)
            {
                case OblaLio.EdgeColorTarget.Undefined:
                    return EdgeColorTarget.Undefined;
                case OblaLio.EdgeColorTarget.Edge:
                    return EdgeColorTarget.Edge;
                case OblaLio.EdgeColorTarget.Body:
                    return EdgeColorTarget.Body;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public static OblaLio.EdgeColorTarget GetInternal(this EdgeColorTarget type)
        {
            switch (type)
            {
                case EdgeColorTarget.Undefined:
                    return OblaLio.EdgeColorTarget.Undefined;
                case EdgeColorTarget.Edge:
                    return OblaLio.EdgeColorTarget.Edge;
                case EdgeColorTarget.Body:
                    return OblaLio.EdgeColorTarget.Body;
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }

    /// <summary>
    /// A new instance uses alpha and exact matching, keeps random color off with seed 0, and sets
    /// FaceColorTarget to Face and EdgeColorTarget to Body.
    /// </summary>
    public class SetColorOptions
    {
        [LocalizedParameter("UseAlpha", "ScriptUseAlpha", null)]
        public bool UseAlpha { get; set; }

        [LocalizedParameter("Exact", "ScriptExact", null)]
        public bool Exact { get; set; }

        [LocalizedParameter("RandomColor", "ScriptRandomColor", null)]
        public bool RandomColor { get; set; }

        [LocalizedParameter("RandomSeed", "ScriptRandomSeed", null)]
        public int RandomSeed { get; set; }

        /// <summary>
        /// The property has the same name as its type. C# still resolves FaceColorTarget.Face in
        /// the constructor to the enum member, so no namespace qualification is needed; the same
        /// holds for EdgeColorTarget.
        /// </summary>
        [LocalizedParameter("FaceColorTarget", "ScriptFaceColorTarget", null)]
        public FaceColorTarget FaceColorTarget { get; set; }

        [LocalizedParameter("EdgeColorTarget", "ScriptEdgeColorTarget", null)]
        public EdgeColorTarget EdgeColorTarget { get; set; }

        public SetColorOptions()
        {
            this.UseAlpha = true;
            this.Exact = true;
            this.RandomColor = false;
            this.RandomSeed = 0;
            this.FaceColorTarget = FaceColorTarget.Face;
            this.EdgeColorTarget = EdgeColorTarget.Body;
        }
    }

    #endregion
}
