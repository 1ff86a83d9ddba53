/*
 * Provides static helpers for dimensions: hit-testing and offsetting extension lines while they
 * are dragged, looking up an extension line's end point, measurement point or direction by
 * dimension kind, and building length, diameter, radial, angular, arc-length, two-pick linear and
 * ordinate base-line dimensions from picked references. The creation routines share one path.
 * References are turned into pools of derived-geometry picks by
 * GetDerivedGeometriesForModelSpaceDatabaseReferences, and an empty pool ends the attempt with
 * false. The pools are classified by DetermineAllDimensionTypesFromPickSets, a TryGet step chooses
 * the geometry and the pick, and a Create call builds the dimension and its presentation. The
 * reference-based overloads pass one parent as both the dimension parent and the presentation
 * parent, then delegate to pool-based overloads. No mutable state is shared; the only shared value
 * is the version constant.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Annotations;
using System.Diagnostics.CodeAnalysis;

namespace OblaLio
{
    public partial class DimensionCreationHelper
    {
        /// <summary>
        /// Fixed release version passed to every ordinate and cylinder geometry-creation call in
        /// this file, so base-line candidates are tested and the final geometry is built against
        /// the same version value.
        /// </summary>
        private const BuildVersion.MajorReleaseVersions dimVersion600 = (BuildVersion.MajorReleaseVersions)600;

        /// <summary>
        /// Over-loaded method to update length dimension created without a display. 
        /// Finds the dimension radius and the mouse delta to compare to the distance between the extension line defining
        /// geometry and the dimension extension line.
        /// </summary>
        /// <returns>hit radius has value if successful</returns>
        public static double? DragDimensionExtensionLineR1(Point3D extensionLocation, Point3D extensionOtherEnd, Point3D extensionGeometryPoint, Direction extensionDirection, Point3D cursorPosition,
                                                            double extensionLineGap, double? hitRadius)
        {
            // Projects the cursor onto the infinite line through extensionLocation along
            // extensionDirection and measures from that point to extensionGeometryPoint. The
            // result is that distance, signed by the side the cursor is on, or null when a
            // positive distance lands within hitRadius of extensionLineGap. Example used below:
            // location (0,0,0), other end (10,0,0), geometry point (-2,0,0), direction +x and
            // cursor (4,3,0).
            double? dimensionRadius = null;

            // Only cursor motion along the extension direction counts; any offset across the line
            // is dropped. In the example (4,3,0) projects to (4,0,0), so the radius is 6.
            Point3D dimPoint = new Line(extensionLocation, extensionDirection).ProjectPoint(cursorPosition).Point;
            double radius = (dimPoint - extensionGeometryPoint).Magnitude;

            // Both extension lines of the dimension are used to determine the signed radius.  The direction
            // to the cursor point is compared with the directions to the extension line geometry points.  If they agree,
            // the dimension radius is positive else negative.
            Direction firstExtensionLineDir = (extensionGeometryPoint - extensionLocation).Direction;
            Direction secondExtensionLineDir = (extensionGeometryPoint - extensionOtherEnd).Direction;
            // True when the geometry point lies between the two extension line ends, because the
            // vectors from each end to it then point opposite ways. In the example both vectors
            // point along -x, so this is false.
            bool isFirstGeomDirOpposite = firstExtensionLineDir.IsOppositeTo(secondExtensionLineDir);
            Direction dimPointToExtensionLocDir = (extensionGeometryPoint - dimPoint).Direction;
            // The radius flips sign when the cursor side disagrees with how the ends are arranged.
            // In the example the geometry point minus the dim point is (-6,0,0), pointing the same
            // way as the first vector, so the test gives false, matches false, and the radius
            // stays 6. A cursor at (-5,1,0) gives (3,0,0), which is opposite, so the radius
            // becomes -3.
            if (dimPointToExtensionLocDir.IsOppositeTo(firstExtensionLineDir) != isFirstGeomDirOpposite)
            {
                radius = -radius;
            }

            dimensionRadius = radius;
            // The hit test runs only when hitRadius is supplied and only on positive radii; a
            // negative radius is always returned as computed.
            if (hitRadius != null && radius > 0)
            {
                // Example: gap 1, hitRadius 0.5 and radius 1.3 give |0.3| <= 0.5, a hit, so null
                // is returned instead of a radius.
                bool hitTest = Math.Abs(radius - extensionLineGap) <= hitRadius;
                if (hitTest)
                {
                    dimensionRadius = null;
                }
            }

            return dimensionRadius;
        }

        /// <summary>
        /// Finds where the cursor falls along the start or end extension line of a display and
        /// returns it as an offset relative to that line's reference interval. When hitRadius is
        /// supplied, the offset is cleared if the cursor is near the point where the extension line
        /// begins. False is returned only for a null display and every other path returns true, so
        /// callers must test relativeOffset for null to know whether there is anything to apply.
        /// </summary>
        public static bool DragDimensionExtensionLineR2(IDimensionPresentation presentation, IDimensionCurveDisplay dimDisplay,
                                                        bool isStart, Point3D cursorPosition, Point3D extensionLocation, Point3D extensionOtherEnd,
                                                        Point3D extensionGeometryPoint, Direction extensionDirection, double? hitRadius,
                                                        out double? relativeOffset)
        {
            relativeOffset = null;

            if (dimDisplay == null)
            {
                return false;
            }

            Point3D picked_point = cursorPosition;

            double extensionLineGap = DetailSettingsHelper.GetSettings(presentation).ExtensionLineGap; // This is the minimum gap between the dim's extension line geometry location and the starting point of the extension line

            // Since we're working directly with the curves, and curves are at origin, no transform is needed.
            IHasExtensionGeometry hasExtension = dimDisplay.Geometry as IHasExtensionGeometry;
            // Index 0 selects the start extension line and 1 the end. The same index picks both
            // the reference interval and the curve, so the trimmed curve covers exactly the drawn
            // part of that line.
            int extensionLineIndex = isStart ? 0 : 1;
            var intervalOfActualExtensionLine = hasExtension.GetExtensionReferenceInterval(extensionLineIndex);
            var extensionLine = hasExtension.GetExtensionLine(extensionLineIndex);
            var trimmedExtensionLine = TrimmedCurve.Create(extensionLine, intervalOfActualExtensionLine);
            // Project using the trimmed curve because the actual extension lines are infinitely long, and we want the point on the trimmed section
            // Must project using ITrimmedCurve over Projection curve because ProjectionCurve has an issue with trimmed endpoints
            var projection = trimmedExtensionLine.ProjectPointToCurve(picked_point);
            var limitedParameter = projection.Param;
            _ = trimmedExtensionLine.ProjectPointToCurve(picked_point).Point;

            // The cursor parameter is expressed relative to the actual extension interval. This is
            // the value the caller applies unless the hit test below clears it.
            relativeOffset = SymmetricIntervalOffset.CreateRelativeOffset(intervalOfActualExtensionLine, limitedParameter);

            if (hitRadius != null)
            {
                Direction b1 = Direction.Zero;    // this is the furthest right extension line direction
                double measurePointToDimPointDistance = 0;
                Point3D measurmentLocation = Point3D.Origin;
                // geometryPtExtLoc stays null unless the display is angular, arc-length radial,
                // linear or chamfer. For any other display the hit test is skipped and the offset
                // is kept.
                double? geometryPtExtLoc = null;
                ILinearDimensionDisplay lDisplay;
                IChamferDimensionDisplay cDisplay;
                IAngularDimensionDisplay angDisplay = dimDisplay as IAngularDimensionDisplay;
                IArcLengthRadialDimensionDisplay arcRadialDisplay = dimDisplay as IArcLengthRadialDimensionDisplay;
                // Angular and arc-length radial displays expose the same start and end direction,
                // distance and measurement-point members, so both branches gather the same three
                // values for the shared computation below.
                if (angDisplay != null || arcRadialDisplay != null)
                {
                    if(angDisplay != null)
                    {
                        b1 = isStart ? angDisplay.Geometry.StartDirection : angDisplay.Geometry.EndDirection;
                        measurePointToDimPointDistance = isStart ? angDisplay.StartPointToCurveDistance : angDisplay.EndPointToCurveDistance;
                        measurmentLocation = isStart ? angDisplay.MeasurementStartPoint : angDisplay.MeasurementEndPoint;
                    }
                    else
                    {
                        b1 = isStart ? arcRadialDisplay.Geometry.StartDirection : arcRadialDisplay.Geometry.EndDirection;
                        measurePointToDimPointDistance = isStart ? arcRadialDisplay.StartPointToCurveDistance : arcRadialDisplay.EndPointToCurveDistance;
                        measurmentLocation = isStart ? arcRadialDisplay.MeasurementStartPoint : arcRadialDisplay.MeasurementEndPoint;
                    }

                    // The sign of the measurement-to-dimension distance decides which way the gap
                    // is applied. Example: distance -4 with b1 = +x gives a text direction of -x,
                    // a dimension point at measurement minus 4x, and an extension point at
                    // measurement minus gap along x, both on the same side.
                    Direction directionToTextPoint = Accuracy.LengthIsNegative(measurePointToDimPointDistance) ? -b1 : b1;
                    Point3D dimensionPoint = measurmentLocation + measurePointToDimPointDistance * b1;
                    Point3D extensionPoint = measurmentLocation + extensionLineGap * directionToTextPoint;

                    // Arc dimensions r1 does extend to maintain the gap so we should check that the point we project is within
                    // the interval for the extension line.
                    // If r1 ext does not extend out to gap then r1 == r2
                    if (trimmedExtensionLine.Interval.Contains(trimmedExtensionLine.ProjectPointToCurve(dimensionPoint).Param))
                    {
                        extensionPoint = dimensionPoint;
                    }

                    // The reference is stored as a parameter on the trimmed curve so it can be
                    // compared directly with the cursor's projected parameter.
                    geometryPtExtLoc = trimmedExtensionLine.ProjectPointToCurve(extensionPoint).Param;

                }

                // This check is not an else of the angular branch. A display that also matches the
                // linear or chamfer interface therefore overwrites the geometryPtExtLoc computed
                // above.
                lDisplay = dimDisplay as ILinearDimensionDisplay;
                cDisplay = dimDisplay as IChamferDimensionDisplay;
                if (lDisplay != null)
                {
                    // Linear geometry has a single extension direction for both lines; only the
                    // distance and the measurement point differ between start and end.
                    b1 = lDisplay.Geometry.ExtensionDirection;
                    measurePointToDimPointDistance = isStart ? lDisplay.StartPointToCurveDistance : lDisplay.EndPointToCurveDistance;
                    measurmentLocation = isStart ? lDisplay.MeasurementStartPoint : lDisplay.MeasurementEndPoint;
                }
                else if(cDisplay != null)
                {
                    // Chamfer values always come from the start members, whatever isStart is.
                    b1 = cDisplay.Geometry.ExtensionDirection;
                    measurePointToDimPointDistance = cDisplay.StartPointToCurveDistance;
                    measurmentLocation = cDisplay.MeasurementStartPoint;
                }

                if (lDisplay != null || cDisplay != null)
                {
                    Direction directionToTextPoint = Accuracy.LengthIsNegative(measurePointToDimPointDistance) ? -b1 : b1;
                    Point3D dimensionPoint = measurmentLocation + measurePointToDimPointDistance * b1;
                    Point3D extensionPoint = measurmentLocation + extensionLineGap * directionToTextPoint;

                    // This assures we do not extend past the ends of the extension line.
                    if (trimmedExtensionLine.Interval.Contains(trimmedExtensionLine.ProjectPointToCurve(dimensionPoint).Param))
                    {
                        extensionPoint = dimensionPoint;
                    }

                    geometryPtExtLoc = trimmedExtensionLine.ProjectPointToCurve(extensionPoint).Param;
                }

                if (geometryPtExtLoc.HasValue)
                {
                    // The difference between the cursor's parameter and the reference parameter is
                    // compared directly with hitRadius. Example: cursor parameter 3.2, reference
                    // 3.0 and hitRadius 0.25 give 0.2, a hit, so the offset is cleared.
                    double minDistance = Math.Abs(projection.Param - geometryPtExtLoc.Value);

                    if (minDistance <= hitRadius.Value)
                    {
                        // Clearing the offset while still returning true tells the caller the
                        // cursor sits on the extension line's start, so no offset is applied.
                        relativeOffset = null;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the location of the provided dimenson's extension lines.
        /// The extension line's extend away from the measurement location of the dimension.
        /// </summary>
        public static bool TryGetDimensionExtensionLineLocation(bool isStart, bool side, IDimensionGraphics graphics, out Point3D location)
        {
            // Fetches the start or end extension polyline from the graphics and returns one of its
            // end points. When the graphics has no such line, false is returned and location stays
            // at the origin.
            bool result = false;
            location = Point3D.Origin;
            Point3D[] points;

            if (isStart)
            {
                result = graphics.TryGetStartExtensionLine(out points); // points is a polyline so the first point is the start location
            }
            else
            {
                result = graphics.TryGetEndExtensionLine(out points);   // points is a polyline so the final point is the end location
            }

            if (result)
            {
                // Only side chooses which end is taken: true gives the last polyline point and
                // false the first, for both start and end lines.
                if (side) // ] is true
                {
                    location = points[points.Length - 1]; // first or last point of measurement line segment is closest to the dimension
                }
                else // [ is true
                {
                    location = points[0];
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the point that a dimension's extension line's measures parallel from or the revolution point of an angular, arc length, or circular dimension.
        /// For a linear dimension the geometry point is the measurement point (if parallel measure). For an angular or arc dimension the geometry point is
        /// the intersection of the two extension lines. For lined angle a mathematical extension is made using the unit vector of the non-dimensional side of the angular
        /// extension line.
        /// </summary>
        public static bool TryGetDimensionExtensionLineGeometryPoint(bool isStart, IDimensionDisplayData display, out Point3D location)
        {
            // Tests the display kinds in a fixed order (linear, angular, arc-length radial,
            // chamfer) and returns the first match's measurement start or end point. Chamfer
            // always gives its start point. Any other display gives false with the origin.
            location = Point3D.Origin;

            ILinearDimensionDisplay lDisplay = display as ILinearDimensionDisplay;
            if (lDisplay != null)
            {
                location = isStart ? lDisplay.MeasurementStartPoint : lDisplay.MeasurementEndPoint;
                return true;
            }

            IAngularDimensionDisplay angDisplay = display as IAngularDimensionDisplay;
            if (angDisplay != null)
            {
                location = isStart ? angDisplay.MeasurementStartPoint : angDisplay.MeasurementEndPoint;
                return true;
            }

            IArcLengthRadialDimensionDisplay arcPointDisplay = display as IArcLengthRadialDimensionDisplay;
            if (arcPointDisplay != null)
            {
                location = isStart ? arcPointDisplay.MeasurementStartPoint : arcPointDisplay.MeasurementEndPoint;
                return true;
            }

            IChamferDimensionDisplay chamferDisplay = display as IChamferDimensionDisplay;
            if (chamferDisplay != null)
            {
                location = chamferDisplay.MeasurementStartPoint;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the extension direction of an angular dimension extension line or the direction of a linear or chamfer 
        /// dimension's extension direction.
        /// </summary>
        public static bool TryGetDimensionExtensionLineExtensionDirection(bool isStart, IDimensionGeometryData geometry, out Direction direction)
        {
            // Returns an extension direction by geometry kind, checked in the order angular,
            // linear, arc length, chamfer. Angular and arc-length geometry give the start or end
            // direction according to isStart. Linear and chamfer geometry have one direction used
            // for both lines. Unmatched kinds return false with Direction.Zero.
            direction = Direction.Zero;

            IAngularDimensionGeometry angGeometry = geometry as IAngularDimensionGeometry;
            if (angGeometry != null)
            {
                if (isStart)
                {
                    direction = angGeometry.StartDirection;
                }
                else
                {
                    direction = angGeometry.EndDirection;
                }

                return true;
            }

            ILinearDimensionGeometry geom = geometry as ILinearDimensionGeometry;
            if (geom != null)
            {
                direction = geom.ExtensionDirection;
                return true;
            }

            IArcLengthDimensionGeometry arcGeometry = geometry as IArcLengthDimensionGeometry;
            if (arcGeometry != null)
            {
                if (isStart)
                {
                    direction = arcGeometry.StartDirection;
                }
                else
                {
                    direction = arcGeometry.EndDirection;
                }

                return true;
            }

            IChamferDimensionGeometry chamferGeometry = geometry as IChamferDimensionGeometry;
            if (chamferGeometry != null)
            {
                direction = chamferGeometry.ExtensionDirection;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Walks the pool in order and returns the first pick for which a valid main ordinate
        /// geometry can be built; later picks are not tried. On false, including an empty pool,
        /// winner is a default-constructed result.
        /// </summary>
        public static bool TryGetCandidateForBaseLine(IPlane plane, IEvaluation rootModel, ICollection<DerivedGeometryPickResult> baselinePool, bool forcePaperSpace, out DerivedGeometryPickResult winner)
        {
            winner = new DerivedGeometryPickResult();
            foreach (DerivedGeometryPickResult pick in baselinePool)
            {
                // A pick whose presentation is in a different space has its view's annotation
                // frame transforms applied onto the identity matrix; any other pick is tested with
                // the identity.
                Matrix transform = Matrix.Identity;
                if (pick.IsPresentationInDifferentSpace)
                {
                    IAnnotationView view = pick.View;
                    Dimension.TryApplyViewAnnotationFrameTransforms(view, view.OrientationTransformation, ref transform);
                }

                ITrimmedCurve curve;
                // The curve out value is ignored; only the validity of the geometry decides the
                // winner.
                ILinearDimensionGeometry dimGeom = CreateMainOrdinateDimensionGeometry(pick.DimensionSpaceDerivedCurve, transform, pick.View, false, plane, null, null, rootModel.Context, dimVersion600, forcePaperSpace, out curve);

                if (dimGeom != null && dimGeom.IsValid)
                {
                    winner = pick;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Builds the reference's pick pool, chooses a base-line candidate, rebuilds the ordinate
        /// geometry for it, and creates the base ordinate dimension and its presentation under
        /// parent. Both out values stay null when any step fails.
        /// </summary>
        public static bool TryCreateOrdinateBaseLine(IFramedEvaluation parent, IEvaluation firstReference, IEvaluation displayRootModel, IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, out IBaseOrdinateDimension baseDimension, out IDimensionPresentation basePresentation)
        {
            baseDimension = null;
            basePresentation = null;

            ICollection<DerivedGeometryPickResult> baselinePool = GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane,
                                                                                                                                            firstReference, displayRootModel,
                                                                                                                                            null, Matrix.Identity, forcePaperSpace);

            if (baselinePool.Count == 0)
            {
                return false;
            }

            DerivedGeometryPickResult test;
            if (!TryGetCandidateForBaseLine(annotationPlane, displayRootModel, baselinePool, forcePaperSpace, out test))
                return false;

            ITrimmedCurve linearCurve;
            // The geometry is rebuilt with the candidate's own TransformToDimensionSpace and the
            // first reference's context. This differs from the transform and root-model context
            // used while testing candidates, so validity is checked again below.
            ILinearDimensionGeometry linearDimGeom = CreateMainOrdinateDimensionGeometry(test.DimensionSpaceDerivedCurve, test.TransformToDimensionSpace, test.View, false, annotationPlane, null, null, firstReference.Context, dimVersion600, forcePaperSpace, out linearCurve);

            if (linearDimGeom == null || !linearDimGeom.IsValid)
            {
                return false;
            }

            // parent serves as both presentation parent and dimension parent, and true is reported
            // once this call has been made.
            CreateOrdinateDimensionBase3(parent, test, linearDimGeom, textPosition, parent, out baseDimension, out basePresentation);
            return true;
        }

        /// <summary>
        /// Builds pick pools for two references, each using the point picked on that reference, and
        /// fails as soon as either pool is empty. The work is done by the pool-based overload, with
        /// the same parent for dimension and presentation and no resolution overrides.
        /// </summary>
        public static bool TryCreateTwoPickLinearDimension(IFramedEvaluation dimensionParent, IEvaluation firstReference, Point3D pointOnFirstReference,
                            IEvaluation secondReference, Point3D pointOnSecondReference, IEvaluation displayRootModel, IPlane annotationPlane,
                            Point3D textPosition, bool forcePaperSpace, AlignmentDirection? alignDir, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            ICollection<DerivedGeometryPickResult> firstPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane,
                                                                                                                                       firstReference, pointOnFirstReference,
                                                                                                                                       displayRootModel,
                                                                                                                                       null, Matrix.Identity, forcePaperSpace);
            if (firstPool.Count == 0)
                return false;

            ICollection<DerivedGeometryPickResult> secondPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(secondReference, annotationPlane,
                                                                                                                                            secondReference, pointOnSecondReference,
                                                                                                                                            displayRootModel,
                                                                                                                                            null, Matrix.Identity, forcePaperSpace);
            if (secondPool.Count == 0)
                return false;

            return TryCreateTwoPickLinearDimension(dimensionParent, dimensionParent, firstPool, secondPool, null, null, annotationPlane, textPosition, forcePaperSpace, alignDir, out dimPresentation);
        }

        /// <summary>
        /// Pairs the two pools by dimension type and asks TryGetLinearDimensionPair for the chosen
        /// picks, the geometry and a mirror flag, then creates the planar linear dimension from
        /// them. dimPresentation stays null on false.
        /// </summary>
        public static bool TryCreateTwoPickLinearDimension(IFramedEvaluation dimensionParent, IFramedEvaluation presentationParent, ICollection<DerivedGeometryPickResult> firstPool, ICollection<DerivedGeometryPickResult> secondPool, ResolutionInstruction? overrideResolutionInstruction0, ResolutionInstruction? overrideResolutionInstruction1, IPlane annotationPlane,
                                        Point3D textPosition, bool forcePaperSpace, AlignmentDirection? alignDir, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pairsOfPicks = DetermineAllDimensionTypesFromPickSets(firstPool, secondPool, annotationPlane);
            DerivedGeometryPickResult firstPickResult, secondPickResult;
            bool? flipPoints = null;
            ILinearDimensionGeometry linearDimensionGeometry;
            ITrimmedCurve[] constructionCurve;

            // The construction curves returned here are not used. flipPoints may come back null,
            // which lets alignDir decide below.
            if (TryGetLinearDimensionPair(false, false, new DimensionUIContext(), presentationParent, pairsOfPicks,
                                            annotationPlane, (Point3D)textPosition, overrideResolutionInstruction0, overrideResolutionInstruction1, null,
                                            forcePaperSpace, out constructionCurve, out firstPickResult, out secondPickResult, out flipPoints, out linearDimensionGeometry)) // flipPoints (mirror) may be null
            {
                // If Shift has created the dimension perpendicular then flip the points to preserve that state.
                // Perpendicular dimension is when sepEqualsDim is true and text point is on the upper-left or lower-right quadrant
                if (flipPoints == null && alignDir != null)
                {
                    // Example: the pair search leaves flipPoints null and alignDir is Horizontal,
                    // so the points are flipped. Vertical keeps them unflipped. Any other
                    // alignment, or a null alignDir, passes null on to
                    // CreatePlanarLinearDimension.
                    if (alignDir == AlignmentDirection.Horizontal)
                    {
                        flipPoints = true;
                    }
                    else if (alignDir == AlignmentDirection.Vertical)
                    {
                        flipPoints = false;
                    }
                }

                ILinearDimension dim = null;

                // The created dimension object stays local; only the presentation leaves through
                // dimPresentation.
                CreatePlanarLinearDimension(presentationParent, firstPickResult, secondPickResult, linearDimensionGeometry,
                                                            textPosition, flipPoints, null, dimensionParent, out dim, out dimPresentation);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds and classifies one reference's pick pool, asks for a length-of-diameter geometry
        /// and pick, and creates a planar linear diameter dimension from them. An empty pool or no
        /// matching geometry gives false with a null presentation.
        /// </summary>
        public static bool TryCreateLengthDiameterDimension(IFramedEvaluation dimensionParent, IEvaluation firstReference, IEvaluation displayRootModel, IPlane annotationPlane,
                                                            Point3D textPosition, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            ICollection<DerivedGeometryPickResult> firstPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane,
                                                                                                                                       firstReference, displayRootModel,
                                                                                                                                       null, Matrix.Identity, forcePaperSpace);
            if (firstPool.Count == 0)
                return false;

            ICollection<Pair<DimType, DerivedGeometryPickResult>> pool = DetermineAllDimensionTypesFromPickSets(firstPool, annotationPlane, forcePaperSpace);

            ILinearDimensionGeometry geometry;
            DerivedGeometryPickResult pickResult;
            IDiameterDimension createdDimension = null;
            if (TryGetLengthDiameterDimensionDerivedGeometry(pool, annotationPlane, false, out geometry, out pickResult))
            {
                CreatePlanarLinearDiameterDimension(dimensionParent, pickResult, geometry, textPosition, null, dimensionParent, out createdDimension, out dimPresentation);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the pool inline and passes it to the pool-based overload without an empty check;
        /// dimensionParent serves as both parents.
        /// </summary>
        public static bool TryCreateDiameterOrRadialDimension(IFramedEvaluation dimensionParent, IEvaluation firstReference, IEvaluation displayRootModel, IPlane annotationPlane,
                                                              Point3D textPosition, bool createRadialDim, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            return TryCreateDiameterOrRadialDimension(GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane, firstReference,
                                                                                                                          displayRootModel, null, Matrix.Identity, forcePaperSpace),
                                                        dimensionParent, dimensionParent,
                                                        annotationPlane, textPosition, createRadialDim, forcePaperSpace, out dimPresentation);
        }

        /// <summary>
        /// First tries a true diameter or radial geometry, with createRadialDim choosing which kind
        /// is built. Only if that fails does it fall back to a parallel-cylinder geometry, which
        /// yields either a linear-display diameter dimension or a plain length dimension.
        /// </summary>
        public static bool TryCreateDiameterOrRadialDimension(ICollection<DerivedGeometryPickResult> firstPool, IFramedEvaluation dimensionParent, IFramedEvaluation presentationParent,
                                                              IPlane annotationPlane, Point3D textPosition, bool createRadialDim, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            ICollection<Pair<DimType, DerivedGeometryPickResult>> pool = DetermineAllDimensionTypesFromPickSets(firstPool, annotationPlane, forcePaperSpace);

            // This initial value is replaced by the out value of whichever TryGet call runs.
            var pickResult = new DerivedGeometryPickResult();

            IDiaRadDimension createdDimension = null;

            IDiaRadDimensionGeometry geometry;
            if (TryGetDiameterDimensionDerivedGeometry(pool, annotationPlane, createRadialDim, forcePaperSpace, false, out geometry, out pickResult))
            {
                if (createRadialDim)
                {
                    CreateRadialDimension(presentationParent, pickResult, geometry, textPosition, dimensionParent, out createdDimension, out dimPresentation);
                }
                else
                {
                    CreateDiameterDimension(presentationParent, pickResult, geometry, textPosition, dimensionParent, out createdDimension, out dimPresentation);
                }
                return true;
            }

            bool wasDiameter;
            ILinearDimensionGeometry linearGeometry = null;
            if (TryGetParallelCylinderDiameterDimensionDerivedGeometry(pool, annotationPlane, false, out wasDiameter, out linearGeometry, out pickResult))
            {
                // Determine if the projected cylinder pair (1st entity) is a "diameter" = ill-defined, or a length
                if (wasDiameter)
                {
                    IDiameterDimension createdLengthDimension;
                    // Both fallback branches pass a null hit radius and presentationParent as the
                    // first parent, matching the diameter and radial calls above.
                    CreatePlanarLinearDiameterDimension(presentationParent, pickResult, linearGeometry, textPosition, null, dimensionParent, out createdLengthDimension, out dimPresentation);
                }
                else
                {
                    IPlanarLinearDimension createdLengthDimension;
                    CreatePlanarLengthDimension(presentationParent, pickResult, linearGeometry, textPosition, null, dimensionParent, null, out createdLengthDimension, out dimPresentation);
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scans Length-typed pairs for a projected derived curve whose first determinant is a
        /// nominal face with cylinder geometry whose axis is perpendicular to the plane's DirZ. It
        /// builds linear geometry from a CircleOfCylinder of that face and returns the first pick
        /// that gives valid, non-zero-length geometry. Callers should read
        /// createDiamDimWithLinearDisplay only on a true return, because it can be left true when
        /// false is returned.
        /// </summary>
        public static bool TryGetParallelCylinderDiameterDimensionDerivedGeometry(ICollection<Pair<DimType, DerivedGeometryPickResult>> pool, IPlane plane, bool isSSDatum, out bool createDiamDimWithLinearDisplay, out ILinearDimensionGeometry geometry, out DerivedGeometryPickResult pickResult)
        {
            geometry = null;
            createDiamDimWithLinearDisplay = false;
            pickResult = new DerivedGeometryPickResult();

            // A diameter dim may be created if just two cylinders are selected that share a common axis and face on plane.
            // Fall through code will try to create a length dim if not 
            // When the refs of a 1D entity are both cylinders from the same body, the 1D projection "may" technically be two
            // circles with the same radius equal to the sum of the two radii with the projected radius plane's origin coincident with the circles' projected centers.
            foreach (Pair<DimType, DerivedGeometryPickResult> part in GetPairsByDimensionType(pool, DimType.Length))
            {
                DerivedGeometryPickResult pick = part.Second;
                IDerivedProjectedTrimmedCurve derivedProjection = pick.DimensionSpaceDerivedCurve as IDerivedProjectedTrimmedCurve;
                if (derivedProjection != null)
                {
                    Matrix presentationToDimensionSpace = pick.TransformToPresentationSpace;
                    Matrix dimensionToPresentationSpace = pick.TransformToDimensionSpace;
                    // The axis test uses a copy of the plane moved by TransformToDimensionSpace;
                    // geometry creation below still receives the untransformed plane.
                    IPlane transformedToPresentationSpacePlane = plane.CreateTransformedCopy(dimensionToPresentationSpace);
                    ICollection<IEvaluation> determinants = derivedProjection.Determinants(pick.DimensionSpaceDerivedCurveContext);

                    // Only the first determinant is examined; a curve with no determinants is
                    // passed over.
                    if (determinants.Count != 0)
                    {
                        IEvaluation determinant = CollectionHelper.GetFirstMember(determinants);

                        INominalFace nominalFace = determinant as INominalFace;
                        if (nominalFace != null)
                        {
                            IGeometric geometric = determinant as IGeometric;
                            if (geometric != null)
                            {
                                ICylinder iCylinder = geometric.GetGeometry<ICylinder>();
                                if (iCylinder != null)
                                {
                                    // When both cylidners have axes perpendicular to the plane they are a "diameter"
                                    ICylinder cylinderInModelSpace = iCylinder;
                                    INominalFace nominalFaceInModelSpace = nominalFace;
                                    // For a presentation in a different space, the test uses the
                                    // original face behind the occurrence and that face's
                                    // cylinder. If any link in that chain is missing, continue
                                    // moves on to the next pair.
                                    if (part.Second.IsPresentationInDifferentSpace)
                                    {
                                        INominalFaceOcc nominalFaceOcc = nominalFace as INominalFaceOcc;
                                        if (nominalFaceOcc == null)
                                            continue;
                                        nominalFaceInModelSpace = nominalFaceOcc.Original;
                                        if (nominalFaceInModelSpace == null)
                                            continue;
                                        var geometricInModelSpace = nominalFaceInModelSpace as IGeometric;
                                        if (geometricInModelSpace == null)
                                            continue;
                                        cylinderInModelSpace = geometricInModelSpace.GetGeometry<ICylinder>();
                                        if (cylinderInModelSpace == null)
                                            continue;
                                    }

                                    // Example: plane normal +z with a cylinder axis along +x is
                                    // perpendicular, so the pick qualifies; an axis along z fails
                                    // and the pick is skipped.
                                    if (cylinderInModelSpace.Axis.Direction.IsPerpendicularTo(transformedToPresentationSpacePlane.DirZ))
                                    {
                                        // We will always create a "default" dimension by default for these, projecting to 1D and converting to be a length.
                                        var lengthGeometry = new CircleOfCylinder(geometric, null);
                                        ILinearDimensionGeometry length = CreatePlanarLinearCylinderDimensionGeometry(lengthGeometry, Matrix.Identity, Matrix.Identity, part.Second.View, null, true, true, plane, pick.DimensionSpaceDerivedCurveContext, dimVersion600);
                                        // The pick's derived curve is replaced and the flag is set
                                        // before the geometry is known to be valid; neither step
                                        // is undone if the checks below fail.
                                        pick.DimensionSpaceDerivedCurve = lengthGeometry;
                                        createDiamDimWithLinearDisplay = true;
                                        // Invalid or zero-length geometry falls through to the
                                        // next pair.
                                        if (length != null && length.IsValid && !Accuracy.LengthIsZero(length.Value))
                                        {
                                            if (part.Second.IsPresentationInDifferentSpace)
                                            {
                                                Matrix toRoot = Matrix.Identity;
                                                // A presentation in a different space gets its
                                                // geometry rebuilt from a new CircleOfCylinder, with
                                                // the view's annotation frame transform used as both
                                                // matrices. The same-space case keeps the
                                                // identity-built geometry.
                                                Dimension.TryApplyViewAnnotationFrameTransforms(part.Second.View, part.Second.View.OrientationTransformation, ref toRoot);
                                                var lengthGeometryModelSpace = new CircleOfCylinder(geometric, null);
                                                geometry = CreatePlanarLinearCylinderDimensionGeometry(lengthGeometryModelSpace, toRoot, toRoot, pick.View, null, true, true, plane, pick.DimensionSpaceDerivedCurveContext, dimVersion600);
                                                pick.DimensionSpaceDerivedCurve = lengthGeometryModelSpace;
                                                createDiamDimWithLinearDisplay = true;
                                            }
                                            else
                                            {
                                                geometry = length;
                                            }

                                            if (geometry != null && geometry.IsValid)
                                            {
                                                pickResult = pick;
                                                // With isSSDatum set, an invalid sketch curve
                                                // selection ends the whole search with false instead
                                                // of trying further pairs.
                                                if (isSSDatum)
                                                {
                                                    if (!DimensionHelper.IsValidSketchCurveSelection(pickResult))
                                                    {
                                                        return false;
                                                    }
                                                }
                                                return true;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds pick pools for the two references and returns false as soon as either is empty,
        /// then delegates to the pool-based overload with dimensionParent as both parents.
        /// </summary>
        public static bool TryCreateAngularDimension(IFramedEvaluation dimensionParent, IEvaluation firstReference, IEvaluation secondReference,
                                                        IEvaluation displayRootModel, IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            ICollection<DerivedGeometryPickResult> firstPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane,
                                                                                                                                       firstReference, displayRootModel,
                                                                                                                                       null, Matrix.Identity, forcePaperSpace);
            if (firstPool.Count == 0)
                return false;

            ICollection<DerivedGeometryPickResult> secondPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(secondReference, annotationPlane,
                                                                                                                                        secondReference, displayRootModel,
                                                                                                                                        null, Matrix.Identity, forcePaperSpace);
            if (secondPool.Count == 0)
                return false;

            return TryCreateAngularDimension(firstPool, secondPool, dimensionParent, dimensionParent, annotationPlane, textPosition, forcePaperSpace, out dimPresentation);
        }

        public static bool TryCreateAngularDimension(ICollection<DerivedGeometryPickResult> firstPool, ICollection<DerivedGeometryPickResult> secondPool,
                                                     IFramedEvaluation dimensionParent, IFramedEvaluation presentationParent,
                                                     IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            // The empty-pool guard is repeated because this overload can be called with pools
            // directly.
            if (firstPool.Count == 0 || secondPool.Count == 0)
                return false;

            ICollection<Pair<DimType, Pair<DerivedGeometryPickResult, DerivedGeometryPickResult>>> pool = DetermineAllDimensionTypesFromPickSets(firstPool, secondPool, annotationPlane);

            bool minAngle, majAngleDimSection, minAngleDimSection;
            Point3D dimPoint;
            DerivedGeometryPickResult firstPickResult;
            DerivedGeometryPickResult secondPickResult;
            IAngularDimension createdDimension = null;
            // The chosen pair, the angle-choice flags and the dimension point come back from
            // TryGetAngularDimensionPair, and all but minAngleDimSection are passed on to
            // CreatePlanarAngularDimension.
            if (TryGetAngularDimensionPair(pool, annotationPlane, Point3D.Origin, Point3D.Origin, false,
                                            textPosition, forcePaperSpace, out firstPickResult, out secondPickResult,
                                            out minAngle, out majAngleDimSection, out minAngleDimSection, out dimPoint))
            {
                CreatePlanarAngularDimension(presentationParent, firstPickResult, secondPickResult, dimPoint, minAngle, majAngleDimSection, null, dimensionParent, out createdDimension, out dimPresentation);
                return true;
            }

            return false;
        }

        // Creates a length dimension either created solely from a single cylinder, face, edge, or 1D entity or implicitly created from 
        // one or more edges/1D entities, or planar cylinders
        public static bool TryCreateLengthDimension(IFramedEvaluation dimensionParent, IEvaluation firstReference, IEvaluation displayRootModel,
                                                    IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, AlignmentDirection? alignDir, out IDimensionPresentation dimPresentation)
        {
            // Builds and classifies one reference's pick pool and asks for length geometry.
            // alignDir is given both to the geometry search and to creation so the chosen
            // alignment carries through. False comes back, with a null presentation, for an empty
            // pool or when no length geometry is found.
            dimPresentation = null;

            ICollection<DerivedGeometryPickResult> firstPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane,
                                                                                                                                       firstReference, displayRootModel,
                                                                                                                                       null, Matrix.Identity, forcePaperSpace);
            if (firstPool.Count == 0)
                return false;

            ICollection<Pair<DimType, DerivedGeometryPickResult>> pool = DetermineAllDimensionTypesFromPickSets(firstPool, annotationPlane, forcePaperSpace);

            ILinearDimensionGeometry geometry;
            DerivedGeometryPickResult pickResult;
            IPlanarLinearDimension createdDimension = null;
            if (TryGetLengthDimensionDerivedGeometry(pool, annotationPlane, alignDir, forcePaperSpace, false, out geometry, out pickResult))
            {
                CreatePlanarLengthDimension(dimensionParent, pickResult, geometry, textPosition, null, dimensionParent, alignDir, out createdDimension, out dimPresentation);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Builds and classifies one reference's pick pool, asks for arc-length geometry and
        /// creates the arc-length dimension from the pick it returns. An empty pool or no match
        /// gives false with a null presentation.
        /// </summary>
        public static bool TryCreateArcLengthDimension(IFramedEvaluation dimensionParent, IEvaluation firstReference, IEvaluation displayRootModel,
                                                        IPlane annotationPlane, Point3D textPosition, bool forcePaperSpace, out IDimensionPresentation dimPresentation)
        {
            dimPresentation = null;

            ICollection<DerivedGeometryPickResult> firstPool = GetDerivedGeometriesForModelSpaceDatabaseReferences(firstReference, annotationPlane,
                                                                                                                                       firstReference, displayRootModel,
                                                                                                                                       null, Matrix.Identity, forcePaperSpace);
            if (firstPool.Count == 0)
                return false;

            ICollection<Pair<DimType, DerivedGeometryPickResult>> pool = DetermineAllDimensionTypesFromPickSets(firstPool, annotationPlane, forcePaperSpace);

            IArcLengthDimensionGeometry geometry;
            DerivedGeometryPickResult pickResult;
            IArcLengthDimension createdDimension = null;
            if (TryGetArcLengthDimensionDerivedGeometry(pool, annotationPlane, true, true, false, out geometry, out pickResult))
            {
                CreateArcLengthDimension(dimensionParent, pickResult, geometry, textPosition, dimensionParent, null, out createdDimension, out dimPresentation);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets texts position using actual height and width
        /// </summary>
        public static DerivedGeometryPickResult CreatePlanarLengthDimension(IFramedEvaluation presentationParent, DerivedGeometryPickResult pickResult, IHasExtensionGeometry geometry, Point3D? textPos, double? hitRadius,
                                                                    IFramedEvaluation dimensionParent, AlignmentDirection? alignDir, out IPlanarLinearDimension dim, out IDimensionPresentation dimPresentation)
        {
            // Unwraps the pick's derived curve and view for the overload that creates the
            // dimension, then places its text with CreateLinearDimensionText using textPos and
            // hitRadius. That overload takes dimensionParent first and presentationParent later,
            // the reverse of this method's order. The pickResult received is returned unchanged.
            IDerivedGeometry derGeom = pickResult.DimensionSpaceDerivedCurve;
            CreatePlanarLengthDimension(dimensionParent, derGeom, pickResult.View, presentationParent, geometry, textPos, alignDir, out dim, out dimPresentation);

            // The alignment rule will guarantee that if the upper left nor lower right quadrants do not have alignment specified,
            // that the user's text position will not be in the upper left nor lower right quadrants.
            CreateLinearDimensionText(dim, textPos, dimPresentation, hitRadius);

            return pickResult;
        }
    }
}
