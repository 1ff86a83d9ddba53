/*
 * Defines the option objects that scripting commands receive, plus extension helpers that
 * translate the scripting enums into the OblaLio.Commands, OblaLio.Modeler and OblaLio enums and
 * back. Each option class is a property bag whose constructor sets defaults. Classes deriving from
 * CommandOptionsBase or ModificationOptions get the base constructor's defaults first.
 * FaceEdgeSplitter does the most work: its AddSplitPoint overloads evaluate edges or faces and
 * record the results in a dictionary keyed by the edge or face. The converters come in pairs, one
 * per direction; the edge-category and gap-type pairs fall back to a default on an unmatched
 * value, while the splitter and Icepak pairs throw ArgumentOutOfRangeException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V17;
using OblaLio.Api.V17.Geometry;
using OblaLio.Api.V17.Modeler;
using OblaLio.Api.V17.Scripting;
using OblaLio.Api.V17.Scripting.Extensions;
using OblaLio.Api.V17.Scripting.Selection;
using OblaLio.Commands;

namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Area and Width are nullable, so a caller can set either to null after construction. The
    /// constructor seeds both from constants on FixSmallFacesCommand rather than from literals
    /// here, so changing those constants changes these defaults too.
    /// </summary>
    public class FixSmallFacesOptions : OblaLio.Api.V17.Scripting.Commands.CommandOptions.CommandOptionsBase
    {
        public FixSmallFacesOptions()
        {
            Area = FixSmallFacesCommand.DefaultMaxArea;
            Width = FixSmallFacesCommand.DefaultMaxWidth;
        }
        public double? Area { get; set; }
        public double? Width { get; set; }
    }
    public class StitchOptions : OblaLio.Api.V17.Scripting.Commands.CommandOptions.CommandOptionsBase
    {
        /// <summary>
        /// The parameter order differs from the property order below: the second positional
        /// argument is allowMultBodies and the third is findCoincidence. So new
        /// StitchOptions(0.001, true) sets MaximumDistance to 0.001 instead of 0.0001, sets
        /// AllowMultipleBodies to true and leaves CheckForCoincidence false. Named arguments avoid
        /// mixing up the three bools.
        /// </summary>
        public StitchOptions(double maxDist = 0.0001, bool allowMultBodies = false, bool findCoincidence = false, bool maintainComponents = false)
        {
            MaximumDistance = maxDist;
            CheckForCoincidence = findCoincidence;
            AllowMultipleBodies = allowMultBodies;
            MaintainComponents = maintainComponents;
        }
        public double MaximumDistance { get; set; }
        public bool CheckForCoincidence { get; set; }
        public bool AllowMultipleBodies { get; set; }
        public bool MaintainComponents { get; set; }
    }
    /// <summary>
    /// MaxSize, MinSize and KeepOriginal start from the public constants declared in this class.
    /// SecondarySize and AngleTolerance start as null, so any consumer must treat those two as
    /// possibly unset, unlike the non-nullable sizes.
    /// </summary>
    public class ShrinkwrapOptions : OblaLio.Api.V17.Scripting.Commands.CommandOptions.CommandOptionsBase
    {
        public ShrinkwrapOptions()
        {
            MaxSize = DefaultMaxGap;
            MinSize = DefaultMinGap;
            AngleTolerance = null;
            SecondarySize = null;
            KeepOriginal = DefaultKeepOriginalBodies;
        }

        /// <summary>
        /// Because this is const, its value is copied into callers when they compile, so other
        /// assemblies keep the old number until rebuilt if it changes. Both gap defaults are
        /// currently 0.01.
        /// </summary>
        public const double DefaultMaxGap = 0.01;

        public double MaxSize { get; set; }

        public const double DefaultMinGap = 0.01;

        /// <summary>
        /// The setters store any double as given, so nothing in this class keeps MinSize at or
        /// below MaxSize or rejects zero or negative sizes.
        /// </summary>
        public double MinSize { get; set; }

        public double? SecondarySize { get; set; }

        public double? AngleTolerance { get; set; }

        public const bool DefaultKeepOriginalBodies = false;

        public bool KeepOriginal { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Maps between the scripting EdgeCategoryToProject and the OblaLio.Commands enum of the same
    /// name. When a member is added to either enum, both directions must be updated together.
    /// </summary>
    static internal class EdgeCategoryToProjectHelper
    {
        /// <summary>
        /// Gets the internal <see cref="OblaLio.Commands.EdgeCategoryToProject"/>
        /// </summary>
        internal static OblaLio.Commands.EdgeCategoryToProject GetInternalEdgeCategoryToProjectType(this EdgeCategoryToProject type)
        {
            // The scripting member AllEdgesExceptExcluded pairs with the internal
            // AllEdgesExceptOccluded. The names differ, but the pairing is mirrored exactly in
            // GetExternalEdgeCategoryToProjectType.
            switch (type)
            {
                case EdgeCategoryToProject.AllEdges:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdges;
                case EdgeCategoryToProject.AllEdgesExceptExcluded:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdgesExceptOccluded;
                case Commands.CommandOptions.EdgeCategoryToProject.VisibleEdges:
                    return OblaLio.Commands.EdgeCategoryToProject.VisibleEdges;
                // Any value outside the three named members, such as an integer cast to the enum,
                // becomes AllEdges instead of throwing, so such a value comes back as AllEdges
                // after a round trip.
                default:
                    return OblaLio.Commands.EdgeCategoryToProject.AllEdges;
            }
        }

        /// <summary>
        /// This is the inverse of GetInternalEdgeCategoryToProjectType. For each of the three named
        /// members, converting internal to external and back yields the starting value.
        /// </summary>
        internal static EdgeCategoryToProject GetExternalEdgeCategoryToProjectType(this OblaLio.Commands.EdgeCategoryToProject type)
        {
            switch (type)
            {
                case OblaLio.Commands.EdgeCategoryToProject.AllEdges:
                    return EdgeCategoryToProject.AllEdges;
                case OblaLio.Commands.EdgeCategoryToProject.AllEdgesExceptOccluded:
                    return EdgeCategoryToProject.AllEdgesExceptExcluded;
                case OblaLio.Commands.EdgeCategoryToProject.VisibleEdges:
                    return Commands.CommandOptions.EdgeCategoryToProject.VisibleEdges;
                default:
                    return EdgeCategoryToProject.AllEdges;
            }
        }
    }
    /// <summary>
    /// This class does not derive from CommandOptionsBase, unlike several option classes here, so
    /// it cannot be passed where a CommandOptionsBase is expected.
    /// </summary>
    public class ProjectToSketchOptions
    {
        /// <summary>
        /// This is the backing field for CurvesToRemove. It may be set to null, in which case the
        /// getter hands out a fresh empty selection instead.
        /// </summary>
        private ISelection _curvesToRemove = null;

        public ProjectToSketchOptions()
        {
            OutlineOnly = false;
            SkipEdgesThatProjectAsPoints = false;
            // The default AllEdgesExceptExcluded is the member that
            // GetInternalEdgeCategoryToProjectType turns into the internal AllEdgesExceptOccluded.
            EdgeCategoryToProject =
                OblaLio.Api.V17.Scripting.Commands.CommandOptions.EdgeCategoryToProject.AllEdgesExceptExcluded;
            CurvesToRemove = new Selection.Selection();
        }

        /// <summary>
        /// The edges that are included in the projection
        /// </summary>
        public EdgeCategoryToProject EdgeCategoryToProject { get; set; }

        /// <summary>
        /// Exlude internal eges of the outline
        /// </summary>
        public bool OutlineOnly { get; set; }

        /// <summary>
        /// Excludes edges that project to a point
        /// </summary>
        public bool SkipEdgesThatProjectAsPoints { get; set; }

        /// <summary>
        /// Defines curves to remove from projection
        /// </summary>
        public ISelection CurvesToRemove
        {
            // When the field is null, each read builds a new empty Selection and does not store
            // it, so the next read returns yet another new object. To keep a selection across
            // reads, assign it through the setter.
            get { return _curvesToRemove ?? new Selection.Selection(); }
            set { _curvesToRemove = value; }
        }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Trim starts true and Chamfer false; the class keeps no link between the two flags.
    /// </summary>
    public class Sketch2DRoundOptions
    {
        public Sketch2DRoundOptions()
        {
            Trim = true;
            Chamfer = false;
        }

        public bool Trim { get; set; }

        public bool Chamfer { get; set; }
    }
    public class SketchArcOptions
    {
        public SketchArcOptions()
        {
            ArcSense = ArcSense.Normal;
        }

        public ArcSense ArcSense { get; set; }
    }
    /// <summary>
    /// DirX and DirY default to the X and Y directions, and the parameter range defaults to 0.0
    /// through 6.28. The setters accept any values, so nothing here requires the two directions to
    /// differ or StartParam to be below EndParam.
    /// </summary>
    public class SketchCircleOptions
    {
        public SketchCircleOptions()
        {
            DirX = Direction.DirX;
            DirY = Direction.DirY;
            StartParam = 0.0;
            EndParam = 6.28;
        }

        public Direction DirX { get; set; }

        public Direction DirY { get; set; }

        public double StartParam { get; set; }

        public double EndParam { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Translates between the scripting OffsetCurveGapType and OblaLio.Modeler.OffsetCurveGapType
    /// one member at a time.
    /// </summary>
    static internal class OffsetCurveGapTypeHelper
    {
        internal static OblaLio.Modeler.OffsetCurveGapType GetInternalGapType(this OffsetCurveGapType type) 
        {
            switch(type)
            {
                case OffsetCurveGapType.Arc:
                    return OblaLio.Modeler.OffsetCurveGapType.Arc;
                case OffsetCurveGapType.Corner:
                    return OblaLio.Modeler.OffsetCurveGapType.Corner;
                case OffsetCurveGapType.Natural:
                    return OblaLio.Modeler.OffsetCurveGapType.Natural;
                // Unrecognized values fall back to Corner. Corner is also the default
                // OffsetGapMode of SketchOffsetOptions, so an out-of-range value behaves like the
                // default.
                default:
                    return OblaLio.Modeler.OffsetCurveGapType.Corner;
            }
        }

        /// <summary>
        /// This is the same table in reverse, with the same Corner fallback, so Arc, Corner and
        /// Natural each round-trip unchanged.
        /// </summary>
        public static OffsetCurveGapType GetExternalGapType(this OblaLio.Modeler.OffsetCurveGapType type)
        {
            switch (type)
            {
                case OblaLio.Modeler.OffsetCurveGapType.Arc:
                    return OffsetCurveGapType.Arc;
                case OblaLio.Modeler.OffsetCurveGapType.Corner:
                    return OffsetCurveGapType.Corner;
                case OblaLio.Modeler.OffsetCurveGapType.Natural:
                    return OffsetCurveGapType.Natural;
                default:
                    return OffsetCurveGapType.Corner;
            }
        }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// OffsetBothWays starts false and OffsetGapMode starts as Corner, the same member the gap-type
    /// helper uses as its fallback.
    /// </summary>
    public class SketchOffsetOptions
    {
        public SketchOffsetOptions()
        {
            OffsetBothWays = false;
            OffsetGapMode = OffsetCurveGapType.Corner;
        }

        public bool OffsetBothWays { get; set; }

        public OffsetCurveGapType OffsetGapMode { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public class SketchOnSolidOptions
    {
        public SketchOnSolidOptions()
        {
            IsPeriodic = false;
        }

        public bool IsPeriodic { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public class SketchCornerOptions
    {
        public SketchCornerOptions()
        {
            TrimOneSide = false;
        }

        public bool TrimOneSide { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public class TrimSketchCurveOptions
    {
        public TrimSketchCurveOptions()
        {
            InverseTrim = false;
            NormalBoxSelection = false;
        }

        public bool InverseTrim { get; set; }

        public bool NormalBoxSelection { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The ModificationOptions constructor runs first and already sets the three maintain flags to
    /// true. This constructor sets them to true again and adds Modify3D, also true, so every flag
    /// of a new DraftOptions is true.
    /// </summary>
    public class DraftOptions : ModificationOptions
    {
        public DraftOptions()
        {
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
            Modify3D = true;
        }
        public bool Modify3D { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// MakeCurves is set to false explicitly. SheetMetalRipMode also starts false and TargetPart
    /// starts null, because C# gives unassigned properties their default values.
    /// </summary>
    public class SplitFaceOptions : CommandOptionsBase
    {
        public SplitFaceOptions()
        {
            MakeCurves = false;
        }

        public IPart TargetPart { get; set; }
        public bool MakeCurves { get; set; }
        public bool SheetMetalRipMode { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Collects split locations keyed by edge or face, together with a SplitterType. Each key may
    /// appear only once, because every overload uses Dictionary.Add, which throws ArgumentException
    /// on a duplicate key; adding a second point on the same edge therefore fails.
    /// </summary>
    [ScriptFoundation.Source.ScriptIntellisenseUsage(ScriptFoundation.Source.UsageFilter.InternalDoNotUse)]
    public class FaceEdgeSplitter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FaceEdgeSplitter"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        public FaceEdgeSplitter(SplitterType type)
        {
            // The dictionary is created here and the property setter is private, so the class
            // never swaps it out. Callers still receive the live dictionary, though, and can add
            // or remove entries directly without going through the AddSplitPoint checks.
            SplitPoints = new Dictionary<IDocObject, Point?>();
            Type = type;
        }
        /// <summary>
        /// Gets the split points. The key can be an IDesignFace or an IDesignEdge
        /// </summary>
        /// <value>
        /// The split points.
        /// </value>
        public Dictionary<IDocObject, Point?> SplitPoints { get; private set; }

        /// <summary>
        /// Gets or sets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public SplitterType Type { get; set; }

        /// <summary>
        /// Adds the split point.
        /// </summary>
        /// <param name="selection">The selection.</param>
        /// <param name="paramU">The param u.</param>
        /// <param name="paramV">The param v.</param>
        public void AddSplitPoint(ISelection selection,double? paramU = null,double? paramV = null)
        {
            // Exactly one item is required, so an empty selection or one holding two items throws
            // before anything is added.
            if (selection.Items.Count != 1)
            {
                throw new ArgumentException("Selection must be a single edge or face");
            }
            // Edges are checked before faces. An edge with paramU stores the point from
            // EvalProportion; an edge without it is stored with a null point, and paramV is
            // ignored for edges.
            var edge = selection.Items.OfType<IDesignEdge>().FirstOrDefault();
            if (edge != null)
            {
                if (paramU.HasValue)
                {
                    SplitPoints.Add(edge, edge.EvalProportion(paramU.Value).Point);
                }
                else
                {
                    SplitPoints.Add(edge, null);
                }
                return;
            }
            // This step is reached only when the single item is not an edge. If it is not a face
            // either, the second ArgumentException is thrown.
            var face = selection.Items.OfType<IDesignFace>().FirstOrDefault();
            if (face == null)
            {
                throw new ArgumentException("Selection must contain a face or edge.");
            }
            // A face point needs both parameters. If only paramU is given, for instance paramU 0.5
            // with paramV null, the else branch stores the face with a null point and the 0.5 is
            // dropped.
            if (paramU.HasValue && paramV.HasValue)
            {
                SplitPoints.Add(face, face.EvalProportion(paramU.Value, paramV.Value).Point);
            }
            else
            {
                SplitPoints.Add(face, null);
            }
        }

        /// <summary>
        /// Adds the split point.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <param name="paramU">The param u.</param>
        /// <param name="paramV">The param v.</param>
        public void AddSplitPoint(IDesignFace face, double paramU, double paramV)
        {
            // Unlike the selection overload, which calls EvalProportion, this overload passes
            // paramU and paramV to Evaluate. It always stores a point, never null.
            SplitPoints.Add(face, face.Evaluate(paramU, paramV).Point);
        }

        /// <summary>
        /// Adds the split point.
        /// </summary>
        /// <param name="face">The face.</param>
        /// <param name="point">The point.</param>
        public void AddSplitPoint(IDesignFace face, Point point)
        {
            // The point is stored against the first edge of the face whose geometry contains it,
            // not against the face itself, and the loop stops at that edge. A point that lies on
            // none of the face's edges adds no entry.
            foreach (var edge in face.Edges)
            {
                if (edge.Shape.Geometry.ContainsPoint(point))
                {
                    SplitPoints.Add(edge, point);
                    return;
                }
            }
            // When no edge contains the point, the method reports the error through the active
            // scripting environment's ErrorMessage and returns without adding an entry.
            OblaLio.UserInterface.Session.Current.ScriptingContext.ActiveEnvironment.ErrorMessage("Point is not on the face");
        }

        /// <summary>
        /// Adds the split point.
        /// </summary>
        /// <param name="edge">The edge.</param>
        /// <param name="paramU">The param u.</param>
        public void AddSplitPoint(IDesignEdge edge, double paramU)
        {
            // Like the face overload taking two parameters, this one calls Evaluate rather than
            // EvalProportion, with paramU passed as given.
            SplitPoints.Add(edge, edge.Evaluate(paramU).Point);
        }

    }
    /// <summary>
    /// Unlike the edge-category and gap-type helpers, both directions here throw
    /// ArgumentOutOfRangeException for an unmatched value instead of picking a fallback. A member
    /// added to either SplitterType enum must therefore also be added to both switches.
    /// </summary>
    static internal class SplitterHelper
    {
        internal static OblaLio.Commands.SplitterType GetInternalInfillType(this SplitterType type)
        {
            switch (type)
            {
                case SplitterType.EdgeOrFacePoint:
                    return OblaLio.Commands.SplitterType.EdgeOrFacePoint;
                case SplitterType.OneEdgePerpendicular:
                    return OblaLio.Commands.SplitterType.OneEdgePerpendicular;
                case SplitterType.TwoEdge:
                    return OblaLio.Commands.SplitterType.TwoEdge;
                case SplitterType.FaceOrCurves:
                    return OblaLio.Commands.SplitterType.FaceOrCurves;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// The reverse mapping lists the same four members as GetInternalInfillType, so each of
        /// them round-trips unchanged.
        /// </summary>
        internal static SplitterType GetExternalInfillType(this OblaLio.Commands.SplitterType type)
        {
            switch (type)
            {
                case OblaLio.Commands.SplitterType.EdgeOrFacePoint:
                    return SplitterType.EdgeOrFacePoint;
                case OblaLio.Commands.SplitterType.OneEdgePerpendicular:
                    return SplitterType.OneEdgePerpendicular;
                case OblaLio.Commands.SplitterType.TwoEdge:
                    return SplitterType.TwoEdge;
                case OblaLio.Commands.SplitterType.FaceOrCurves:
                    return SplitterType.FaceOrCurves;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// This is an empty base for several option classes here. It carries no state, so deriving from
    /// it only gives those types a shared ancestor.
    /// </summary>
    public class CommandOptionsBase
    {
        public CommandOptionsBase()
        {
        }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The public constructor mixes defaults: KeepMirror and KeepCompositeFaceRelationships start
    /// true, while KeepLayoutSurfaces and Select start false.
    /// </summary>
    public class GeometryCommandOptions : CommandOptionsBase
    {
        public GeometryCommandOptions()
        {
            KeepMirror = true;
            KeepLayoutSurfaces = false;
            KeepCompositeFaceRelationships = true;
            Select = false;
        }

        /// <summary>
        /// Sets all four flags to one value, so GeometryCommandOptions(false) turns off everything,
        /// including KeepMirror, which the public constructor leaves on. Being internal, it can
        /// only be called from within this assembly.
        /// </summary>
        internal GeometryCommandOptions(bool value)
        {
            KeepMirror = value;
            KeepLayoutSurfaces = value;
            KeepCompositeFaceRelationships = value;
            Select = value;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [keep mirror].
        /// </summary>
        /// <value>
        /// <c>true</c> if [keep mirror]; otherwise, <c>false</c>.
        /// </value>
        public bool KeepMirror { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [keep layout surfaces].
        /// </summary>
        /// <value>
        /// <c>true</c> if [keep layout surfaces]; otherwise, <c>false</c>.
        /// </value>
        public bool KeepLayoutSurfaces { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [keep composite face relationships].
        /// </summary>
        /// <value>
        /// <c>true</c> if [keep composite face relationships]; otherwise, <c>false</c>.
        /// </value>
        public bool KeepCompositeFaceRelationships { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [select].
        /// </summary>
        /// <value>
        /// <c>true</c> if [select]; otherwise, <c>false</c>.
        /// </value>
        public bool Select { get; set; }

        /// <summary>
        /// Builds the internal options positionally, with Select third and
        /// KeepCompositeFaceRelationships fourth, which is not the order in which the properties
        /// are declared. Swapping these two arguments would send each flag to the other's parameter
        /// without any compile error, since both are bool.
        /// </summary>
        internal OblaLio.Commands.GeometryCommandOptions GetGeoOptions()
        {
            return new OblaLio.Commands.GeometryCommandOptions(KeepMirror, KeepLayoutSurfaces, Select, KeepCompositeFaceRelationships);
        }

    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// All three maintain flags start true. Derived classes such as MoveOptions and DraftOptions
    /// inherit these defaults, because this constructor runs before theirs.
    /// </summary>
    public class ModificationOptions : CommandOptionsBase
    {
        public ModificationOptions()
        {
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
        }
        /// <summary>
        /// Gets or sets a value indicating whether [maintain mirror relationships].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain mirror relationships]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainMirrorRelationships { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [maintain connectivity].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain connectivity]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainConnectivity { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [maintain offset relationships].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain offset relationships]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainOffsetRelationships { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// The empty constructor leaves the six flags declared here at false, while the three inherited
    /// maintain flags are already true from ModificationOptions.
    /// </summary>
    public class MoveOptions : ModificationOptions
    {
        public MoveOptions()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="MoveOptions"/> is copy.
        /// </summary>
        /// <value>
        ///   <c>true</c> if copy; otherwise, <c>false</c>.
        /// </value>
        public bool Copy { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [maintaint orientation].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain orientation]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainOrientation { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [create patterns].
        /// </summary>
        /// <value>
        /// <c>true</c> if [create patterns]; otherwise, <c>false</c>.
        /// </value>
        public bool CreatePatterns { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [detach first].
        /// </summary>
        /// <value>
        /// <c>true</c> if [detach first]; otherwise, <c>false</c>.
        /// </value>
        public bool DetachFirst { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [move symmectric].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [move symmectric]; otherwise, <c>false</c>.
        /// </value>
        public bool MoveSymmetric { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [keep beam fixed].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [keep beam fixed]; otherwise, <c>false</c>.
        /// </value>
        public bool KeepBeamFixed { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Converts each scripting IcepakObjectsType to the OblaLio.IcepakObjectType member carrying
    /// the Icepak prefix, and back. The two switches must list the same pairs, or a value would
    /// convert in one direction and throw in the other.
    /// </summary>
    [OblaLio.Commands.ScriptEnumConverter]
    static internal class FixIcepakObjectTypeHelper
    {
        public static OblaLio.IcepakObjectType GetInternal(this IcepakObjectsType type)
        {
            switch (type)
            {
                case IcepakObjectsType.Unknown:
                    return OblaLio.IcepakObjectType.IcepakUnknown;
                case IcepakObjectsType.Cabinet:
                    return OblaLio.IcepakObjectType.IcepakCabinet;
                case IcepakObjectsType.Network2D:
                    return OblaLio.IcepakObjectType.IcepakNetwork2D;
                case IcepakObjectsType.Network3D:
                    return OblaLio.IcepakObjectType.IcepakNetwork3D;
                case IcepakObjectsType.SimplifiedHeatSink:
                    return OblaLio.IcepakObjectType.IcepakSimplifiedHeatSink;
                case IcepakObjectsType.DetailedHeatSink:
                    return OblaLio.IcepakObjectType.IcepakDetailedHeatSink;
                case IcepakObjectsType.HeatExchanger:
                    return OblaLio.IcepakObjectType.IcepakHeatExchanger;
                case IcepakObjectsType.Wire:
                    return OblaLio.IcepakObjectType.IcepakWire;
                case IcepakObjectsType.Opening:
                    return OblaLio.IcepakObjectType.IcepakOpening;
                case IcepakObjectsType.Grille:
                    return OblaLio.IcepakObjectType.IcepakGrille;
                case IcepakObjectsType.Source:
                    return OblaLio.IcepakObjectType.IcepakSource;
                case IcepakObjectsType.PCB:
                    return OblaLio.IcepakObjectType.IcepakPCB;
                case IcepakObjectsType.Enclosure:
                    return OblaLio.IcepakObjectType.IcepakEnclosure;
                case IcepakObjectsType.Plate:
                    return OblaLio.IcepakObjectType.IcepakPlate;
                case IcepakObjectsType.Wall:
                    return OblaLio.IcepakObjectType.IcepakWall;
                case IcepakObjectsType.PeriodicBoundaries:
                    return OblaLio.IcepakObjectType.IcepakPeriodicBoundaries;
                case IcepakObjectsType.Block:
                    return OblaLio.IcepakObjectType.IcepakBlock;
                case IcepakObjectsType.Fan:
                    return OblaLio.IcepakObjectType.IcepakFan;
                case IcepakObjectsType.Blower:
                    return OblaLio.IcepakObjectType.IcepakBlower;
                case IcepakObjectsType.Resistance:
                    return OblaLio.IcepakObjectType.IcepakResistance;
                case IcepakObjectsType.Package:
                    return OblaLio.IcepakObjectType.IcepakPackage;
                case IcepakObjectsType.CAD:
                    return OblaLio.IcepakObjectType.IcepakCAD;
                case IcepakObjectsType.CADSource:
                    return OblaLio.IcepakObjectType.IcepakCADSource;
                case IcepakObjectsType.CADOpening:
                    return OblaLio.IcepakObjectType.IcepakCADOpening;
                case IcepakObjectsType.CADWall:
                    return OblaLio.IcepakObjectType.IcepakCADWall;
                case IcepakObjectsType.CADGrille:
                    return OblaLio.IcepakObjectType.IcepakCADGrille;
                case IcepakObjectsType.Vent:
                    return OblaLio.IcepakObjectType.IcepakVent;
                case IcepakObjectsType.None:
                    return OblaLio.IcepakObjectType.IcepakNone;
                // There is no fallback: an undefined value throws ArgumentOutOfRangeException
                // carrying the parameter name and the offending value. None maps only to
                // IcepakNone and does not serve as a catch-all.
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }

        /// <summary>
        /// This is the exact inverse of GetInternal, so every listed member round-trips; for
        /// example, Grille becomes IcepakGrille and converts back to Grille.
        /// </summary>
        public static IcepakObjectsType GetExternal(this OblaLio.IcepakObjectType type)
        {
            switch (type)
            {
                case OblaLio.IcepakObjectType.IcepakUnknown:
                    return IcepakObjectsType.Unknown;
                case OblaLio.IcepakObjectType.IcepakCabinet:
                    return IcepakObjectsType.Cabinet;
                case OblaLio.IcepakObjectType.IcepakNetwork2D:
                    return IcepakObjectsType.Network2D;
                case OblaLio.IcepakObjectType.IcepakNetwork3D:
                    return IcepakObjectsType.Network3D;
                case OblaLio.IcepakObjectType.IcepakSimplifiedHeatSink:
                    return IcepakObjectsType.SimplifiedHeatSink;
                case OblaLio.IcepakObjectType.IcepakDetailedHeatSink:
                    return IcepakObjectsType.DetailedHeatSink;
                case OblaLio.IcepakObjectType.IcepakHeatExchanger:
                    return IcepakObjectsType.HeatExchanger;
                case OblaLio.IcepakObjectType.IcepakWire:
                    return IcepakObjectsType.Wire;
                case OblaLio.IcepakObjectType.IcepakOpening:
                    return IcepakObjectsType.Opening;
                case OblaLio.IcepakObjectType.IcepakGrille:
                    return IcepakObjectsType.Grille;
                case OblaLio.IcepakObjectType.IcepakSource:
                    return IcepakObjectsType.Source;
                case OblaLio.IcepakObjectType.IcepakPCB:
                    return IcepakObjectsType.PCB;
                case OblaLio.IcepakObjectType.IcepakEnclosure:
                    return IcepakObjectsType.Enclosure;
                case OblaLio.IcepakObjectType.IcepakPlate:
                    return IcepakObjectsType.Plate;
                case OblaLio.IcepakObjectType.IcepakWall:
                    return IcepakObjectsType.Wall;
                case OblaLio.IcepakObjectType.IcepakPeriodicBoundaries:
                    return IcepakObjectsType.PeriodicBoundaries;
                case OblaLio.IcepakObjectType.IcepakBlock:
                    return IcepakObjectsType.Block;
                case OblaLio.IcepakObjectType.IcepakFan:
                    return IcepakObjectsType.Fan;
                case OblaLio.IcepakObjectType.IcepakBlower:
                    return IcepakObjectsType.Blower;
                case OblaLio.IcepakObjectType.IcepakResistance:
                    return IcepakObjectsType.Resistance;
                case OblaLio.IcepakObjectType.IcepakPackage:
                    return IcepakObjectsType.Package;
                case OblaLio.IcepakObjectType.IcepakCAD:
                    return IcepakObjectsType.CAD;
                case OblaLio.IcepakObjectType.IcepakCADSource:
                    return IcepakObjectsType.CADSource;
                case OblaLio.IcepakObjectType.IcepakCADOpening:
                    return IcepakObjectsType.CADOpening;
                case OblaLio.IcepakObjectType.IcepakCADWall:
                    return IcepakObjectsType.CADWall;
                case OblaLio.IcepakObjectType.IcepakCADGrille:
                    return IcepakObjectsType.CADGrille;
                case OblaLio.IcepakObjectType.IcepakVent:
                    return IcepakObjectsType.Vent;
                case OblaLio.IcepakObjectType.IcepakNone:
                    return IcepakObjectsType.None;
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Here the member names match on both sides, so each case maps to the identically named
    /// member. The conversion goes through the switch and does not depend on the two enums sharing
    /// numeric values.
    /// </summary>
    static internal class FixIcepakGeometryTypeHelper
    {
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
                // An unmatched value throws rather than becoming UnknownGeometry, so
                // UnknownGeometry comes back only when it is passed in.
                default:
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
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
                    throw new ArgumentOutOfRangeException("type", type, null);
            }
        }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// ObjectType starts as Unknown and HideIcepakBodies as false. Passing that default ObjectType
    /// through GetInternal yields IcepakUnknown.
    /// </summary>
    public class FixIdentifyIcepakOptions : OblaLio.Api.V17.Scripting.Commands.CommandOptions.CommandOptionsBase
    {
        public FixIdentifyIcepakOptions()
        {
            HideIcepakBodies = false;
            ObjectType = IcepakObjectsType.Unknown;
        }
        public bool HideIcepakBodies { get; set; }
        public IcepakObjectsType ObjectType { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Holds six independent flags, one per minimum and maximum side along X, Y and Z, plus
    /// PreserveOriginal. All seven start false, and the class keeps no rule linking them.
    /// </summary>
    public class IcepakEnclosureOptions
    {
        public IcepakEnclosureOptions()
        {
            MinXThin = false;
            MaxXThin = false;
            MinYThin = false;
            MaxYThin = false;
            MinZThin = false;
            MaxZThin = false;
            PreserveOriginal = false;
        }

        public bool MinXThin { get; set; }

        public bool MaxXThin { get; set; }

        public bool MinYThin { get; set; }

        public bool MaxYThin { get; set; }

        public bool MinZThin { get; set; }

        public bool MaxZThin { get; set; }

        public bool PreserveOriginal { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// SelectOpenings and PreserveOpenings start true, SelectFace starts false and GrilleType
    /// starts as Rectangular. Nothing here stops SelectOpenings and SelectFace from both being
    /// true.
    /// </summary>
    public class IcepakGrilleOptions
    {
        public IcepakGrilleOptions()
        {
            SelectOpenings = true;
            SelectFace = false;
            GrilleType = IcepakGrilleType.Rectangular;
            PreserveOpenings = true;
        }
        public bool SelectOpenings { get; set; }
        public bool SelectFace { get; set; }
        public IcepakGrilleType GrilleType { get; set; }

        public bool PreserveOpenings { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public class IcepakSimplifyLevelZeroOptions
    {
        public IcepakSimplifyLevelZeroOptions()
        {
            PreserveOriginal = false;
        }

        public bool PreserveOriginal { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Split and RandomizeColors start true, while CleanUp starts false.
    /// </summary>
    public class IcepakSimplifyLevelOneOptions
    {
        public IcepakSimplifyLevelOneOptions()
        {
            CleanUp = false;
            Split = true;
            RandomizeColors = true;
        }

        public bool CleanUp { get; set; }

        public bool Split { get; set; }

        public bool RandomizeColors { get; set; }
    }
    /// <summary>
    /// PointsOnArc defaults to 3 and LengthThreshold to 0.2. The setters store any int or double as
    /// given, so zero or negative values reach whatever reads these options.
    /// </summary>
    public class IcepakSimplifyLevelTwoOptions
    {
        public IcepakSimplifyLevelTwoOptions()
        {
            EnforceAxis = Axis.Automatic;
            PointsOnArc = 3;
            LengthThreshold = 0.2;
        }

        public Axis EnforceAxis { get; set; }

        public int PointsOnArc { get; set; }

        public double LengthThreshold { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    public class ShareTopologyOptions : CommandOptionsBase
    {
        /// <summary>
        /// This is static readonly rather than const, so its value is read at run time and other
        /// assemblies see a change without recompiling, unlike the const defaults of
        /// ShrinkwrapOptions.
        /// </summary>
        public static readonly double DefaultTolerance = 1e-5;
        public ShareTopologyOptions()
        {
            Tolerance = DefaultTolerance;
        }

        public double Tolerance { get; set; }
    }
}
namespace OblaLio.Api.V17.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Tolerance is read from OblaLio.Geometry.Accuracy.FitTolerance each time an instance is
    /// built, so it follows that value rather than a literal. Of the four flags, only
    /// SeparateOverlaps starts true.
    /// </summary>
    public class SharePrepOptions
    {
        public SharePrepOptions()
        {
            SeparateOverlaps = true;
            RemoveShortEdges = false;
            RemoveSlivers = false;
            StitchBodies = false;
            Tolerance = OblaLio.Geometry.Accuracy.FitTolerance;
        }
        public bool SeparateOverlaps { get; set; }
        public bool RemoveShortEdges { get; set; }
        public bool RemoveSlivers { get; set; }
        public bool StitchBodies { get; set; }
        public double Tolerance { get; set; }
	}
}
