/*
 * Models a distance-style sketch dimension and computes two help points that show which side of
 * the dimensioned geometry the dimension measures from. Create builds a definition on the datum's
 * master from the creation data and maps the resulting evaluation back into the selected
 * occurrence. The HelpPoints getter picks a reference direction (a line's in-plane normal, the
 * alignment direction, or the line between closest points), offsets each selection along it
 * according to its geometry, and keeps two of the resulting points according to the chirality
 * case. While doing so it tracks whether a line's normal has flipped since it was first computed.
 * It writes that flip into the definition's StartDirReversed and EndDirReversed flags, either
 * inside the getter during a command or from a BeforeCommitChanges handler that it subscribes
 * once.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using OblaLio.Collections;
using OblaLio.DCMSketch;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.UserInterface;

namespace OblaLio.Sketch
{
    /// <summary>
    /// The proxy of the distance dimension.
    /// </summary>
    public class DistanceDimensionProxy : SketchDimensionProxy, IDistanceDimensionProxy
    {
        /// <summary>
        /// Side chosen for line one the first time HelpPoints handled it; it stays null until then
        /// and is never overwritten afterwards, so comparing it with _lineOneCurrent shows whether
        /// the side has flipped.
        /// </summary>
        private bool? _lineOneStart = null;
        private bool? _lineOneCurrent = null;
        /// <summary>
        /// Definition flag as it was when this evaluation was built; the reversed flag is always
        /// written relative to this baseline, so repeated getter calls do not keep toggling it.
        /// </summary>
        private bool _startDirReversedOnStart;
        private bool? _lineTwoStart = null;
        private bool? _lineTwoCurrent = null;
        private bool _endDirReversedOnStart;
        /// <summary>
        /// Keeps RefreshHelpPointsAfterSketchChanges subscribed at most once until the handler runs
        /// and clears the flag.
        /// </summary>
        private bool _hasAddedCommitEvent = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistanceDimensionProxy"/> class.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="def">The def.</param>
        protected internal DistanceDimensionProxy(IEvalContext context, DistanceDimensionProxyDef def)
            : base(context, def)
        {
            // Baselines are taken from the definition here, before any getter call can change the
            // definition's flags.
            _startDirReversedOnStart = def.StartDirReversed;
            _endDirReversedOnStart = def.EndDirReversed;
        }

        /// <summary>
        /// Creates a new aligned dimension proxy with the provided inputs.
        /// </summary>
        public static ISketchDimensionProxy Create(DimensionCreationData dimensionCreationData, IEvaluation dimension, IEvaluation dimensionPresentation)
        {
            // The datum comes from the first selection's curve container, so every selection is
            // assumed to belong to that same datum.
            var dimensionList = dimensionCreationData.DimensionSelections;
            var datum = CollectionHelper.GetFirstMember(dimensionList).CurveContainer.GetParent<IDatum>();
            if (datum == null)
            {
                // Without an owning datum no definition can be parented, so the caller gets null
                // rather than a proxy.
                return null;
            }

            var transOcc = datum as ITransformOcc;
            // The definition is always created against the master datum and evaluated in the
            // master's context.
            var datumMaster = Occurrence.GetMaster(datum);
            var dimensionValue = dimensionCreationData.DimensionValue;
            var chiralityCase = dimensionCreationData.ChiralityCase;
            var thisProxy = new DistanceDimensionProxyDef(datumMaster.Definition, dimensionList, dimension, dimensionPresentation, dimensionCreationData.DimensionType, dimensionValue, chiralityCase).GetEvaluation(datumMaster.Context) as ISketchDimensionProxy;
            // When the datum is a transformed occurrence, the master-level proxy is mapped to its
            // equivalent in that occurrence, so the caller receives a proxy in the same occurrence
            // as its selections.
            if (transOcc != null)
            {
                thisProxy = transOcc.GetEquivalentOccurrence(thisProxy);
            }

            return thisProxy;
        }

        /// <summary>
        /// Gets LineOneReversed.
        /// </summary>
        public bool LineOneReversed
        {
            // Reads the persisted definition flag, not the in-memory tracking fields, so it
            // reflects the last value that HelpPoints or the commit handler wrote.
            get { return Definition.StartDirReversed; }
        }

        /// <summary>
        /// Gets LineTwoReversed.
        /// </summary>
        public bool LineTwoReversed
        {
            get { return Definition.EndDirReversed; }
        }

        /// <summary>
        /// The help points are used to show the direction of the dimension.
        /// </summary>
        public override IList<Point3D?> HelpPoints
        {
            get
            {
                // There should be no direction issue in Angular or Radius dimension.
                if (ChiralityCase == ChiralityFlag.NONE)
                {
                    return base.HelpPoints;
                }

                // Subscription happens only while a command is running, so that the direction
                // flags are written before the command's changes commit.
                if (!_hasAddedCommitEvent && ((ISessionCore)Session.Current).CurrentCommand != null)
                {
                    ((ISessionCore)Session.Current).BeforeCommitChanges += RefreshHelpPointsAfterSketchChanges;
                    _hasAddedCommitEvent = true;
                }

                var lstPoint = new List<Point3D?>();
                ITrimmedCurve firstCurve = null;
                ITrimmedCurve secondCurve = null;
                var selections = DimensionSelections;
                // At least two selections are required; indices 0 and 1 are read without a bounds
                // check.
                firstCurve = selections[0].ShadowCurveOrTrimmedCurve;
                secondCurve = selections[1].ShadowCurveOrTrimmedCurve;
                // An explicit point comes from a curve-point evaluation, or else from the origin
                // of a point-curve geometry; it is null when the selection is an ordinary curve.
                var firstPoint = selections[0].CurvePoint is ICurveEvaluation firstCurveEval ? firstCurveEval.Point : (selections[0].TrimmedCurve.GetGeometry<IPointCurve>()?.Origin);
                var secondPoint = selections[1].CurvePoint is ICurveEvaluation secondCurveEval ? secondCurveEval.Point : (selections[1].TrimmedCurve.GetGeometry<IPointCurve>()?.Origin);

                var firstCircle = firstCurve.GetGeometry<ICircle>();
                var secondCircle = secondCurve.GetGeometry<ICircle>();
                var firstEllipse = firstCurve.GetGeometry<IEllipse>();
                var secondEllipse = secondCurve.GetGeometry<IEllipse>();
                var firstLine = firstCurve.GetGeometry<ILine>();
                var secondLine = secondCurve.GetGeometry<ILine>();

                // Either selection's container supplies the plane; if neither has one, an empty
                // list is returned.
                var sketchEval = selections[0].CurveEval.GetParent<IDCMSketchCurveContainer>() ?? selections[1].CurveEval.GetParent<IDCMSketchCurveContainer>();
                if (sketchEval == null)
                {
                    return new List<Point3D?>();
                }

                var plane = sketchEval.Plane;
                var axis = plane.DirZ;
                // Intermediate geometry stays in sketch coordinates, and only the final help
                // points are transformed into the DCM plane.
                var matrixSketchToDCMPlane = sketchEval.TransformToDCMPlane;
                // The anchor falls back from the explicit point, to the circle or ellipse origin,
                // to the curve midpoint.
                var loc1 = firstPoint ?? (firstCircle != null ? firstCircle.Origin : (firstEllipse != null ? firstEllipse.Origin : firstCurve.MidPoint));
                var loc2 = secondPoint ?? (secondCircle != null ? secondCircle.Origin : (secondEllipse != null ? secondEllipse.Origin : secondCurve.MidPoint));
                var loc1End = matrixSketchToDCMPlane * loc1;
                var loc2End = matrixSketchToDCMPlane * loc2;
                // The default direction runs from the first anchor to the second and serves as the
                // orientation reference for the branches below.
                var perpenDir = new Direction(loc1, loc2);
                // A first selection that is a line, not a point, uses the line's in-plane normal
                // turned toward the other anchor. Example: a line along +X on plane Z gives
                // Cross(X, Z) = -Y; with loc2 above the line, the dot product is negative, so
                // perpenDir becomes +Y and _lineOneCurrent is true.
                if (firstLine != null && firstPoint == null)
                {
                    var dir = Direction.Cross(firstLine.Direction, axis);
                    if (Vector.Dot(dir, perpenDir) < 0)
                    {
                        perpenDir = -dir;
                        // Only the first computation fixes the start value; later calls update
                        // only the current value.
                        if (!_lineOneStart.HasValue)
                        {
                            _lineOneStart = true;
                        }

                        _lineOneCurrent = true;
                    }
                    else
                    {
                        perpenDir = dir;
                        if (!_lineOneStart.HasValue)
                        {
                            _lineOneStart = false;
                        }

                        _lineOneCurrent = false;
                    }
                }
                else if (secondLine != null && secondPoint == null)
                {
                    var dir = Direction.Cross(secondLine.Direction, axis);
                    if (Vector.Dot(dir, perpenDir) < 0)
                    {
                        perpenDir = -dir;
                        if (!_lineTwoStart.HasValue)
                        {
                            _lineTwoStart = true;
                        }

                        _lineTwoCurrent = true;
                    }
                    else
                    {
                        perpenDir = dir;
                        if (!_lineTwoStart.HasValue)
                        {
                            _lineTwoStart = false;
                        }

                        _lineTwoCurrent = false;
                    }
                }
                else
                {
                    // Horizontal and vertical dimensions use the alignment direction. Distance
                    // dimensions may refine the direction, and any other constraint type yields no
                    // help points.
                    switch (ConstraintType)
                    {
                        case ConstraintType.constraintHorizontal:
                            perpenDir = AlignmentDirection;
                            break;
                        case ConstraintType.constraintVertical:
                            perpenDir = AlignmentDirection;
                            break;
                        case ConstraintType.constraintDistance:
                            // When at least one side is a real curve, the direction is taken
                            // between the closest points of the two curves and flipped to agree
                            // with the anchor-to-anchor direction.
                            if (!firstPoint.HasValue || !secondPoint.HasValue)
                            {
                                var tc1 = firstPoint.HasValue ? TrimmedCurve.Create(new PointGeometryCurve(firstPoint.Value)) : TrimmedCurve.Create(firstCurve.Curve);
                                var tc2 = secondPoint.HasValue ? TrimmedCurve.Create(new PointGeometryCurve(secondPoint.Value)) : TrimmedCurve.Create(secondCurve.Curve);

                                if (Modeler.DefaultModeler.Modeler.ClosestPointsOfTwoCurves(tc1, tc2, out var resultSketch1, out var resultSketch2))
                                {
                                    // If the curves touch within LengthAccuracy, the anchor
                                    // direction is kept, since two coincident points give no
                                    // usable direction.
                                    if (Point3D.GetDistanceOfTwoPoints(resultSketch1.Point, resultSketch2.Point) > Accuracy.LengthAccuracy)
                                    {
                                        var outerDir = perpenDir;
                                        perpenDir = new Direction(resultSketch1.Point, resultSketch2.Point);
                                        if (Vector.Dot(outerDir, perpenDir) < 0)
                                        {
                                            perpenDir = -perpenDir;
                                        }
                                    }
                                }
                            }
                            break;
                        default:
                            return new List<Point3D?>();
                    }
                }

                Point3D loc1Left;
                Point3D loc2Left;
                // Each selection yields a minus-side and a plus-side point along perpenDir. A
                // point gives the same point twice, a circle gives origin ∓ radius (radius 2 at
                // the origin with +Y gives (0,-2) and (0,2)), an ellipse gives its extremes, and
                // any other curve gives its transformed anchor twice.
                if (firstPoint.HasValue)
                {
                    loc1Left = matrixSketchToDCMPlane * firstPoint.Value;
                    loc2Left = matrixSketchToDCMPlane * firstPoint.Value;
                }
                else if (firstCircle != null)
                {
                    loc1Left = matrixSketchToDCMPlane * (loc1 - (firstCircle.Radius) * perpenDir);
                    loc2Left = matrixSketchToDCMPlane * (loc1 + (firstCircle.Radius) * perpenDir);
                }
                else if (firstEllipse != null)
                {
                    Point3D minimum;
                    Point3D maximum;
                    var dirMax = perpenDir;
                    // The two cross products build an in-plane frame whose first axis is
                    // perpenDir; this frame is used to find the ellipse's extreme points in the
                    // -dirMax and +dirMax directions.
                    var dirCross = Direction.Cross(dirMax, plane.DirZ);
                    var dirCross2 = Direction.Cross(dirCross, dirMax);
                    BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(firstEllipse), -dirMax, dirCross, dirCross2, out minimum);
                    BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(firstEllipse), dirMax, dirCross, dirCross2, out maximum);

                    loc1Left = matrixSketchToDCMPlane * minimum;
                    loc2Left = matrixSketchToDCMPlane * maximum;
                }
                else
                {
                    loc1Left = loc1End;
                    loc2Left = loc1End;
                }

                Point3D loc1Second;
                Point3D loc2Second;
                if (secondPoint.HasValue)
                {
                    loc1Second = matrixSketchToDCMPlane * secondPoint.Value;
                    loc2Second = matrixSketchToDCMPlane * secondPoint.Value;
                }
                else if (secondCircle != null)
                {
                    loc1Second = matrixSketchToDCMPlane * (loc2 - (secondCircle.Radius) * perpenDir);
                    loc2Second = matrixSketchToDCMPlane * (loc2 + (secondCircle.Radius) * perpenDir);
                }
                else if (secondEllipse != null)
                {
                    Point3D minimum;
                    Point3D maximum;
                    var dirMax = perpenDir;
                    var dirCross = Direction.Cross(dirMax, plane.DirZ);
                    var dirCross2 = Direction.Cross(dirCross, dirMax);
                    BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(secondEllipse), -dirMax, dirCross, dirCross2, out minimum);
                    BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(secondEllipse), dirMax, dirCross, dirCross2, out maximum);

                    loc1Second = matrixSketchToDCMPlane * minimum;
                    loc2Second = matrixSketchToDCMPlane * maximum;
                }
                else
                {
                    loc1Second = loc2End;
                    loc2Second = loc2End;
                }

                // The chirality case picks the side of each selection. ReverseCenter takes first
                // minus and second plus, Tangent takes both plus, ForwardCenter takes both minus,
                // and Concentric takes first plus and second minus. Any other case returns an
                // empty list.
                if (ChiralityCase == ChiralityFlag.ReverseCenter)
                {
                    lstPoint.Add(loc1Left);
                    lstPoint.Add(loc2Second);
                }
                else if (ChiralityCase == ChiralityFlag.Tangent)
                {
                    lstPoint.Add(loc2Left);
                    lstPoint.Add(loc2Second);
                }
                else if (ChiralityCase == ChiralityFlag.ForwardCenter)
                {
                    lstPoint.Add(loc1Left);
                    lstPoint.Add(loc1Second);
                }
                else if (ChiralityCase == ChiralityFlag.Concentric)
                {
                    lstPoint.Add(loc2Left);
                    lstPoint.Add(loc1Second);
                }
                else
                {
                    return new List<Point3D?>();
                }

                // Flags are written only during a command and never while the undo manager is
                // rolling. A side that differs from its start value inverts the baseline: a
                // baseline of false, a start of true and a current of false give StartDirReversed
                // = true.
                if (((ISessionCore)Session.Current).CurrentCommand != null && !UndoManagerBase.Instance.IsRolling)
                {
                    if (_lineOneStart.HasValue && _lineOneCurrent.HasValue)
                    {
                        var startDirReversed = _lineOneStart.Value != _lineOneCurrent.Value;
                        Definition.StartDirReversed = startDirReversed ? !_startDirReversedOnStart : _startDirReversedOnStart;
                    }

                    if (_lineTwoStart.HasValue && _lineTwoCurrent.HasValue)
                    {
                        var endDirReversed = _lineTwoStart.Value != _lineTwoCurrent.Value;
                        Definition.EndDirReversed = endDirReversed ? !_endDirReversedOnStart : _endDirReversedOnStart;
                    }
                }

                // The result is returned as a fresh list built from the collected points.
                return lstPoint.Select(nullabPoint3D => nullabPoint3D).ToList();
            }
        }

        /// <summary>
        /// Refreshes the help points after the sketch changed.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="e">The EventArgs of the cancel event.</param>
        public void RefreshHelpPointsAfterSketchChanges(object obj, CancelEventArgs e)
        {
            ((ISessionCore)Session.Current).BeforeCommitChanges -= RefreshHelpPointsAfterSketchChanges;
            // Clearing the flag lets a later HelpPoints call within another command subscribe
            // again.
            _hasAddedCommitEvent = false;
            // A deleted proxy keeps its definition untouched. Otherwise the same baseline-relative
            // rule as in the getter is applied, so the last flip observed in this command is what
            // commits.
            if (!IsDeleted)
            {
                if (_lineOneStart.HasValue && _lineOneCurrent.HasValue)
                {
                    var startDirReversed = _lineOneStart.Value != _lineOneCurrent.Value;
                    Definition.StartDirReversed = startDirReversed ? !_startDirReversedOnStart : _startDirReversedOnStart;
                }

                if (_lineTwoStart.HasValue && _lineTwoCurrent.HasValue)
                {
                    var endDirReversed = _lineTwoStart.Value != _lineTwoCurrent.Value;
                    Definition.EndDirReversed = endDirReversed ? !_endDirReversedOnStart : _endDirReversedOnStart;
                }
            }
        }

        /// <summary>
        /// Gets the definition.
        /// </summary>
        public new IDistanceDimensionProxyDef Definition
        {
            // Shadows the base property with a cast, assuming that the base definition of this
            // proxy is always an IDistanceDimensionProxyDef.
            get { return (IDistanceDimensionProxyDef)base.Definition; }
        }
    }
}
