/*
 * Defines option objects passed to sketch-curve operations. A base class carries
 * ApplyDynamicConstraints, which defaults to true. Five subclasses, for offset, project-to-sketch,
 * 2D round, trim-corner and spline-edit operations, add fields that only their constructors set,
 * through private setters. None of the constructors validates its arguments, so ranges and null
 * handling are left to the operations that read these options.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.Collections;

namespace OblaLio.Commands
{
    public class SketchCurveModifiedOptions : ISketchCurveModifiedOptions
    {
        /// <summary>
        /// This is the only setting with a public setter, so callers may switch it off after
        /// construction; it is true unless changed.
        /// </summary>
        public bool ApplyDynamicConstraints { get; set; } = true;
    }

    public class CurveOffsetOptions : SketchCurveModifiedOptions
    {
        public double Distance { get; private set; }        
        public Point3D CursorPoint { get; private set; }        
        public bool OffsetBothWays { get; private set; }
        public OffsetCurveGapType OffsetGapMode { get; private set; }
        public IEnumerable<IEvaluation> Curves { get; private set; }
        public IPlane SectionPlane { get; private set; }        
        public Point3D Point { get; private set; }
        
        /// <summary>
        /// The distance, curves and plane are stored as given, with no range or null check; the
        /// sequence reference is kept, not copied.
        /// </summary>
        public CurveOffsetOptions(double distance, Point3D cursorPoint, bool offsetBothWays,
            OffsetCurveGapType offsetGapMode, IEnumerable<IEvaluation> curves, IPlane sectionPlane)
        {
            Distance = distance;            
            OffsetBothWays = offsetBothWays;
            OffsetGapMode = offsetGapMode;
            Curves = curves;            
            // The cursor point is stored in both CursorPoint and Point.
            CursorPoint = cursorPoint;
            Point = cursorPoint;
            SectionPlane = sectionPlane;
        }
    }

    public class ProjectToSketchOptions : SketchCurveModifiedOptions
    {        
        /// <summary>
        /// Both collections are kept by reference, so later changes made through the caller's
        /// collection show up here.
        /// </summary>
        public ICollection<IEvaluation> Selection { get; private set; }
        public ICollection<ISketchCurve> CurvesToRemove { get; private set; }
        public EdgeCategoryToProject EdgeCategory { get; private set; }
        public bool OutlineOnly { get; private set; }
        public bool SkipEdgesThatProjectAsPoints { get; private set; }

        public ProjectToSketchOptions(ICollection<IEvaluation> selection, ICollection<ISketchCurve> curvesToRemove,
            EdgeCategoryToProject edgeCategoryToProject, bool outlineOnly, bool skipEdgesThatProjectAsPoints)
        {
            Selection = selection;
            CurvesToRemove = curvesToRemove;
            EdgeCategory = edgeCategoryToProject;
            OutlineOnly = outlineOnly;
            SkipEdgesThatProjectAsPoints = skipEdgesThatProjectAsPoints;
        }
    }

    public class Sketch2DRoundOptions : SketchCurveModifiedOptions
    {
        /// <summary>
        /// Trim and Chamfer are independent flags; nothing here stops both from being true.
        /// </summary>
        public bool Trim { get; private set; }
        public bool Chamfer { get; private set; }

        /// <summary>
        /// A dictionary of the sketch curves and their params on which we apply the operations.
        /// </summary>
        public IDictionary<int, Pair<IEvaluation, ParamPoint>> Curves { get; private set; }

        /// <summary>
        /// The dictionary is stored as passed, so its keys and contents are whatever the caller
        /// built.
        /// </summary>
        public Sketch2DRoundOptions(bool trim, bool chamfer, IDictionary<int, Pair<IEvaluation, ParamPoint>> curves)
        {
            Trim = trim;
            Chamfer = chamfer;
            Curves = curves;
        }
    }

    public class TrimCornerOptions : SketchCurveModifiedOptions
    {
        /// <summary>
        /// Each pair couples an evaluation with a ParamPoint; the two pairs are stored in the order
        /// given.
        /// </summary>
        public  Pair<IEvaluation, ParamPoint> FirstPair { get; private set; }
        public  Pair<IEvaluation, ParamPoint> SecondPair { get; private set; }
        public bool TrimOneSide { get; private set; }

        public TrimCornerOptions(Pair<IEvaluation, ParamPoint> first, Pair<IEvaluation, ParamPoint> second,
                                 bool trimOneSide)
        {
            FirstPair = first;
            SecondPair = second;
            TrimOneSide = trimOneSide;
        }
    }
    public class SplineEditOptions:SketchCurveModifiedOptions
    {
        public SplineEditOperationType Operation { get; private set; }
        public double PointParam { get; private set; }
        public IList<ICurvePoint> CurvePointsList{ get; private set; }
        /// <summary>
        /// CurvePointsList stays null when the caller omits the points, so readers must handle null
        /// as well as an empty list.
        /// </summary>
        public SplineEditOptions(SplineEditOperationType operation, double param, IList<ICurvePoint> toRemoveCrvPts = null)
        {
            Operation = operation;
            PointParam = param;
            CurvePointsList = toRemoveCrvPts;
        }
    }
}
