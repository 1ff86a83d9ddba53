/*
 * Builds dimension creation requests for sketch constraints: a base record with the selections,
 * constraint type, value, chirality case, validity and datum, plus angle and arc-length variants.
 * When the caller passes ChiralityFlag.None or a null value, the base constructor derives them,
 * calling GetChiralityCase first and then GetDimensionValue with its result. Both helpers follow
 * the same steps: find a center for each selection, choose a measurement direction, then either
 * classify the selection points against that direction or project extreme points along it.
 * Validity is computed last, and the angle and arc-length constructors overwrite it with their own
 * rule after the base constructor returns.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.Modeler;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Holds the inputs for creating a linear, radius or distance-style dimension; instances are
    /// made through Create or the derived classes, since the constructor is protected.
    /// </summary>
    public class DimensionCreationData
    {
        public IList<SketchSelection> DimensionSelections { get; private set; }
        public ConstraintType DimensionType { get; private set; }
        public double DimensionValue { get; private set; }
        /// <summary>
        /// An invalid input still produces an instance, so callers must test this flag rather than
        /// rely on construction failing.
        /// </summary>
        public bool IsValid { get; protected set; }
        /// <summary>
        /// The setter is public, and changing the case later does not recompute DimensionValue,
        /// which may have been derived from the earlier case.
        /// </summary>
        public ChiralityFlag ChiralityCase { get; set; }

        /// <summary>
        /// Set once in the constructor from the first selection; validation requires every other
        /// selection to share it.
        /// </summary>
        public IDatum Datum
        {
            get;
        }

        /// <summary>
        /// A null dimensionValue or ChiralityFlag.None means derive it; derived classes always pass
        /// a concrete value, so only base Create can trigger value derivation.
        /// </summary>
        protected DimensionCreationData(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double? dimensionValue, ChiralityFlag chiralityCase)
        {
            // derive Chirality Case from inputs if not specified
            if (chiralityCase == ChiralityFlag.None)
            {
                // GetChiralityCase returns None for any type other than horizontal, vertical or
                // distance, so those types keep None.
                chiralityCase = GetChiralityCase(dimensionSelections, dimensionType);
            }
            ChiralityCase = chiralityCase;

            // derive the dim value if not specified
            if (!dimensionValue.HasValue)
            {
                // Uses the chirality just derived; with a None case GetDimensionValue returns 0.0,
                // so the value is zero whenever no case could be found.
                dimensionValue = GetDimensionValue(dimensionSelections,
                        dimensionType, chiralityCase);
            }
            // Derivation runs before validation, so GetChiralityCase and GetDimensionValue see
            // unchecked selections. For horizontal, vertical and distance both read index 0 and 1,
            // so a null value there needs at least two selections.
            DimensionValue = dimensionValue.Value;

            // Validation runs after the derivation, so a value may have been computed from
            // selections that are then reported invalid.
            IsValid = ValidateDimensionInputs(dimensionSelections, dimensionType);

            DimensionSelections = dimensionSelections;
            DimensionType = dimensionType;

            Datum = dimensionSelections[0].Datum;
        }

        /// <summary>
        /// The default ChiralityFlag.None makes the constructor derive the case from the
        /// selections.
        /// </summary>
        public static DimensionCreationData Create(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double? dimensionValue, ChiralityFlag chiralityCase = ChiralityFlag.None)
        {
            return new DimensionCreationData
                (dimensionSelections, dimensionType, dimensionValue, chiralityCase);
        }

        /// <summary>
        /// Checks count, sketch kind and shared datum per constraint type; any type not listed,
        /// including angle and arc length, is invalid here, which is why those subclasses replace
        /// IsValid.
        /// </summary>
        private static bool ValidateDimensionInputs(IList<SketchSelection> dimensionSelections, ConstraintType dimensionType)
        {
            if (dimensionSelections.IsEmpty() || dimensionType == ConstraintType.constraintUnknown)
                return false;

            // Every selection must report a datum equal to the first one's, so a dimension never
            // spans two sketches.
            var firstSketch = dimensionSelections[0].Datum;
            foreach (var sel in dimensionSelections)
            {
                if (!sel.Datum.Equals(firstSketch))
                    return false;
            }

            switch (dimensionType)
            {
                // Length and radius need exactly one selection, and that selection must be a
                // DCubed sketch entity.
                case ConstraintType.constraintLength:
                case ConstraintType.constraintRadius:
                    if (dimensionSelections.Count != 1)
                        return false;
                    if (dimensionSelections[0].IsDCubedSketch)
                        return true;
                    return false;
                case ConstraintType.constraintHorizontal:
                case ConstraintType.constraintVertical:
                case ConstraintType.constraintDistance:
                    // Horizontal, vertical and distance need exactly two selections, both from a
                    // DCubed sketch.
                    if (dimensionSelections.Count != 2)
                        return false;
                    if (dimensionSelections.Any(selection => !selection.IsDCubedSketch))
                        return false;
                    // Rejects the pair only when an ellipse curve is involved and both selections
                    // evaluate to the same entity, so an ellipse cannot be dimensioned against
                    // itself; two different ellipses pass.
                    if (dimensionSelections.Any(selection => selection.Evaluation is ISketchCurve sketchCurve &&
                        sketchCurve.IsGeometry<IEllipse>()) &&
                        dimensionSelections[0].Evaluation.Equals(dimensionSelections[1].Evaluation))
                        return false;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Classifies where the two selection points lie relative to the measurement direction, for
        /// horizontal, vertical and distance types only; returns None when no plane or no reference
        /// point is available, or when a dot product falls exactly on zero without a matching case.
        /// </summary>
        public static ChiralityFlag GetChiralityCase(IList<SketchSelection> sketchSelections,
            ConstraintType constraintType)
        {
            if (constraintType != ConstraintType.constraintHorizontal && constraintType != ConstraintType.constraintVertical
                && constraintType != ConstraintType.constraintDistance)
                return ChiralityFlag.None;

            // A selection counts as a point when its CurvePoint is a curve evaluation or its curve
            // is a point curve; otherwise point1 stays null and a center is taken from the
            // geometry below.
            Point3D? point1 = (sketchSelections[0].CurvePoint as ICurveEvaluation)?.Point ??
                sketchSelections[0].TrimmedCurve.GetGeometry<IPointCurve>()?.Origin;
            Point3D? point2 = (sketchSelections[1].CurvePoint as ICurveEvaluation)?.Point ??
                sketchSelections[1].TrimmedCurve.GetGeometry<IPointCurve>()?.Origin;

            var firstCircle = sketchSelections[0].TrimmedCurve.GetGeometry<ICircle>();
            var secondCircle = sketchSelections[1].TrimmedCurve.GetGeometry<ICircle>();
            var firstEllipse = sketchSelections[0].TrimmedCurve.GetGeometry<IEllipse>();
            var secondEllipse = sketchSelections[1].TrimmedCurve.GetGeometry<IEllipse>();
            var firstLine = sketchSelections[0].TrimmedCurve.GetGeometry<ILine>();
            var secondLine = sketchSelections[1].TrimmedCurve.GetGeometry<ILine>();
            // The sketch plane comes from the first selection's container, or from the second's
            // when the first has none or it is not planar.
            var plane1 = (sketchSelections[0].CurveEval.GetParent<IDCMSketchCurveContainer>() as
                IPlanarEvaluation) ?? (sketchSelections[1].CurveEval.GetParent<IDCMSketchCurveContainer>() as IPlanarEvaluation);
            var plane = plane1?.Plane;
            if (plane == null)
                return ChiralityFlag.None;

            // Center fallback order: picked point, circle origin, ellipse origin, then the trimmed
            // curve's midpoint.
            Point3D firstCenter = point1 ?? firstCircle?.Origin ?? firstEllipse?.Origin ?? sketchSelections[0].TrimmedCurve.MidPoint;
            Point3D secondCenter = point2 ?? secondCircle?.Origin ?? secondEllipse?.Origin ?? sketchSelections[1].TrimmedCurve.MidPoint;
            // Starting direction from the first center to the second; the line and distance
            // branches below flip their result to agree with it.
            Direction vector = new Direction(firstCenter, secondCenter);
            // if a selection is a line, the "vector" isn't a vector between these points, but
            // should instead be the line projected onto the plane normal to the vector
            if (firstLine != null && sketchSelections[0].CurvePoint == null)
            {
                // Crossing the line direction with the plane normal gives the in-plane normal of
                // the line, the direction a distance to a line is measured along; it is then
                // flipped so its dot with the center-to-center direction is not negative.
                Direction outDirectionParam = Direction.Cross(firstLine.Direction, plane.DirZ);
                if (Vector.Dot(outDirectionParam, vector) < 0)
                    vector = -outDirectionParam;
                else
                    vector = outDirectionParam;
            }
            else if (secondLine != null && sketchSelections[1].CurvePoint == null)
            {
                // Same as the first-line case, used only when the first selection is not an
                // unpicked line, so the first selection takes priority.
                Direction outDirectionParam = Direction.Cross(secondLine.Direction, plane.DirZ);
                if (Vector.Dot(outDirectionParam, vector) < 0)
                    vector = -outDirectionParam;
                else
                    vector = outDirectionParam;
            }
            // otherwise, go straight through
            else
            {
                // overwrite vector as the normal direction for horizontal and vertical
                switch (constraintType)
                {
                    // Horizontal and vertical measure along the plane's fixed X or Y axis,
                    // ignoring the center-to-center direction and its sign.
                    case ConstraintType.constraintHorizontal:
                        vector = plane.DirX;
                        break;
                    case ConstraintType.constraintVertical:
                        vector = plane.DirY;
                        break;
                    // With both selections as points the center-to-center direction is kept;
                    // otherwise the direction comes from the closest points between the two
                    // curves.
                    case ConstraintType.constraintDistance:

                        // if the selections returned a different closest point than
                        // the origin points, then use these points to compute the vector
                        if (point1 == null || point2 == null)
                        {
                            // A known point is wrapped as a point curve so the modeler can compute
                            // closest points between a point and a curve with the same call.
                            var curve1 = (point1 != null) ?
                                TrimmedCurve.Create(new PointGeometryCurve(point1.Value)) :
                                TrimmedCurve.Create(sketchSelections[0].TrimmedCurve.Curve);

                            var curve2 = (point2 != null) ?
                                TrimmedCurve.Create(new PointGeometryCurve(point2.Value)) :
                                TrimmedCurve.Create(sketchSelections[1].TrimmedCurve.Curve);

                            ICurveEvaluation closestPoint1;
                            ICurveEvaluation closestPoint2;
                            if (DefaultModeler.Modeler.ClosestPointsOfTwoCurves(curve1, curve2, out closestPoint1, out closestPoint2))
                            {
                                // Coincident or touching closest points give no usable direction,
                                // so the previous vector is kept when they are within
                                // LengthAccuracy.
                                if (Point3D.GetDistanceOfTwoPoints(closestPoint1.Point, closestPoint2.Point) > Accuracy.LengthAccuracy)
                                {
                                    // The closest-point direction is flipped when it opposes the
                                    // earlier vector, keeping the first-to-second sense.
                                    var oldDirection = vector;
                                    vector = new Direction(closestPoint1.Point, closestPoint2.Point);
                                    if (Vector.Dot(oldDirection, vector) < 0)
                                        vector = -vector;
                                }
                            }
                        }
                        break;
                    default:
                        // Unreachable for the three types allowed above; it exits with None for
                        // anything else.
                        return ChiralityFlag.None;
                }
            }

            // The point where the user clicked is preferred; without it the picked curve point is
            // used, and if neither exists no case can be chosen.
            Point3D? referencePoint1 = (sketchSelections[0].SelectionPoint) ?? point1;
            Point3D? referencePoint2 = (sketchSelections[1].SelectionPoint) ?? point2;
            if (referencePoint1 == null || referencePoint2 == null)
                return ChiralityFlag.None;

            Point3D selectionPoint1 = referencePoint1.Value;
            Point3D selectionPoint2 = referencePoint2.Value;
            // if the selection points are along the line of the vector, we need to look
            // at their angle to the look at vector from centers to verify if they are
            // actually on the same side of a distance/alignment measure
            Direction vectorToSelection1 = new Direction(selectionPoint1, firstCenter);
            // Each selection point is paired with its own center; a zero direction means the point
            // sits on the center and is handled as a special case below.
            Direction vectorToSelection2 = new Direction(selectionPoint2, secondCenter);
            // First selection on the negative side of the vector, or exactly at its center.
            if (vectorToSelection1.IsZero || Vector.Dot(vector, vectorToSelection1) < 0)
            {
                // Second selection on the positive side or at its center; an exactly zero dot with
                // a non-zero direction matches neither branch and gives None.
                if (vectorToSelection2.IsZero || Vector.Dot(vector, vectorToSelection2) > 0)
                {
                    return ChiralityFlag.DistanceOneInSecondHorizontalInFirstVertical;
                }
                else if (Vector.Dot(vector, vectorToSelection2) < 0)
                {
                    return ChiralityFlag.DistanceOneInSecondVerticalInFirstHorizontal;
                }
            }
            else if (Vector.Dot(vector, vectorToSelection1) > 0)
            {
                // First selection on the positive side; the second is then tested the same way as
                // above.
                if (vectorToSelection2.IsZero || Vector.Dot(vector, vectorToSelection2) > 0)
                {
                    return ChiralityFlag.DistanceBothInPositive;
                }
                else if (Vector.Dot(vector, vectorToSelection2) < 0)
                {
                    return ChiralityFlag.DistanceOneInPositiveSecondInNegative;
                }
            }
            // else if they are neither towards or away from the horizontal/vertical direction,
            // at least let them align horizontal if on the same side of the other circle
            else if (System.Math.Abs(Vector.Dot(vector, vectorToSelection2)) < Accuracy.LengthAccuracy)
            {
                // First selection exactly perpendicular to the vector: the case is
                // DistanceBothInPositive only when the second's dot magnitude is below
                // LengthAccuracy.
                return ChiralityFlag.DistanceBothInPositive;
            }

            return ChiralityFlag.None;
        }

        /// <summary>
        /// Derives the numeric dimension by projecting one extreme point of each selection onto the
        /// measurement direction; returns 0.0 for other constraint types, a sketch whose parent is
        /// not a datum, or a chirality with no mapping, including None.
        /// </summary>
        public static double GetDimensionValue(IList<SketchSelection> sketchSelections,
            ConstraintType constraintType, ChiralityFlag chirality)
        {
            List<Point3D?> chiralityPoints = new List<Point3D?>();

            if (constraintType != ConstraintType.constraintHorizontal && constraintType != ConstraintType.constraintVertical
                && constraintType != ConstraintType.constraintDistance)
                return 0.0;

            Point3D? point1 = (sketchSelections[0].CurvePoint as ICurveEvaluation)?.Point ??
                sketchSelections[0].TrimmedCurve.GetGeometry<IPointCurve>()?.Origin;
            Point3D? point2 = (sketchSelections[1].CurvePoint as ICurveEvaluation)?.Point ??
                sketchSelections[1].TrimmedCurve.GetGeometry<IPointCurve>()?.Origin;

            var firstCircle = sketchSelections[0].TrimmedCurve.GetGeometry<ICircle>();
            var secondCircle = sketchSelections[1].TrimmedCurve.GetGeometry<ICircle>();
            var firstEllipse = sketchSelections[0].TrimmedCurve.GetGeometry<IEllipse>();
            var secondEllipse = sketchSelections[1].TrimmedCurve.GetGeometry<IEllipse>();
            var firstLine = sketchSelections[0].TrimmedCurve.GetGeometry<ILine>();
            var secondLine = sketchSelections[1].TrimmedCurve.GetGeometry<ILine>();
            // Same container lookup as GetChiralityCase, but the plane is taken here only after
            // the parent datum check, and the container is cast directly to a planar evaluation.
            var firstCurveSketch = sketchSelections[0].CurveEval.GetParent<IDCMSketchCurveContainer>() ??
                    sketchSelections[1].CurveEval.GetParent<IDCMSketchCurveContainer>();
            if (!(firstCurveSketch?.Parent is IDatum))
                return 0.0;

            var plane = ((IPlanarEvaluation)firstCurveSketch).Plane;

            // The sketch normal is used to turn a line's direction into its in-plane normal and to
            // build the frame for ellipse extremes.
            Direction normal = plane.DirZ;

            Point3D firstCenter = point1 ?? firstCircle?.Origin ?? firstEllipse?.Origin ?? sketchSelections[0].TrimmedCurve.MidPoint;
            Point3D secondCenter = point2 ?? secondCircle?.Origin ?? secondEllipse?.Origin ?? sketchSelections[1].TrimmedCurve.MidPoint;
            Direction vector = new Direction(firstCenter, secondCenter);
            // if a selection is a line, the "vector" isn't a vector between these points, but
            // should instead be the line projected onto the plane normal to the vector
            if (firstLine != null && (point1 == null))
            {
                Direction outDirectionParam = Direction.Cross(firstLine.Direction, normal);
                if (Vector.Dot(outDirectionParam, vector) < 0)
                    vector = -outDirectionParam;
                else
                    vector = outDirectionParam;
            }
            else if (secondLine != null && (point2 == null))
            {
                Direction outDirectionParam = Direction.Cross(secondLine.Direction, normal);
                if (Vector.Dot(outDirectionParam, vector) < 0)
                    vector = -outDirectionParam;
                else
                    vector = outDirectionParam;
            }
            // otherwise, go straight through
            else
            {
                // overwrite vector as the normal direction for horizontal and vertical
                switch (constraintType)
                {
                    case ConstraintType.constraintHorizontal:
                        vector = plane.DirX;
                        break;
                    case ConstraintType.constraintVertical:
                        vector = plane.DirY;
                        break;
                    case ConstraintType.constraintDistance:

                        // if the selections returned a different closest point than
                        // the origin points, then use these points to compute the vector
                        if (point1 == null || point2 == null)
                        {
                            var curve1 = (point1 != null) ?
                                TrimmedCurve.Create(new PointGeometryCurve(point1.Value)) :
                                TrimmedCurve.Create(sketchSelections[0].TrimmedCurve.Curve);

                            var curve2 = (point2 != null) ?
                                TrimmedCurve.Create(new PointGeometryCurve(point2.Value)) :
                                TrimmedCurve.Create(sketchSelections[1].TrimmedCurve.Curve);

                            ICurveEvaluation closestPoint1;
                            ICurveEvaluation closestPoint2;
                            if (DefaultModeler.Modeler.ClosestPointsOfTwoCurves(curve1, curve2, out closestPoint1, out closestPoint2))
                            {
                                if (Point3D.GetDistanceOfTwoPoints(closestPoint1.Point, closestPoint2.Point) > Accuracy.LengthAccuracy)
                                {
                                    var oldDirection = vector;
                                    vector = new Direction(closestPoint1.Point, closestPoint2.Point);
                                    if (Vector.Dot(oldDirection, vector) < 0)
                                        vector = -vector;
                                }
                            }
                        }

                        break;
                    default:
                        return 0.0;
                }
            }

            // Each selection yields a low and a high point along the vector: tempPoint1/tempPoint2
            // for the first, tempPoint3/tempPoint4 for the second.
            Point3D tempPoint1;
            Point3D tempPoint2;

            // temp variables for the selections' extreme points along the vector
            if (point1 != null)
            {
                // A point has no extent, so both extremes are the point itself.
                tempPoint1 = point1.Value;
                tempPoint2 = point1.Value;
            }
            else if (firstCircle != null)
            {
                // Circle extremes lie one radius back and forward along the vector; a circle of
                // radius 1 at (0,0) with vector (1,0) gives (-1,0) and (1,0).
                tempPoint1 = firstCenter - (firstCircle.Radius * vector);
                tempPoint2 = firstCenter + (firstCircle.Radius * vector);
            }
            else if (firstEllipse != null)
            {
                // The ellipse extremes are found along -vector and +vector in a frame built from
                // the vector, its in-plane perpendicular, and their cross product; the
                // TryGetExtremePoint result flag is not checked.
                var perpVector1 = vector;
                var perpVector2 = Direction.Cross(perpVector1, plane.DirZ);
                var perpVector3 = Direction.Cross(perpVector2, perpVector1);
                BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(firstEllipse), -perpVector1,
                    perpVector2, perpVector3, out tempPoint1);
                BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(firstEllipse), perpVector1,
                    perpVector2, perpVector3, out tempPoint2);
            }
            else
            {
                // Other curves, such as arcs or splines not matched above, use their center, the
                // midpoint fallback, for both extremes.
                tempPoint1 = firstCenter;
                tempPoint2 = firstCenter;
            }

            Point3D tempPoint3;
            Point3D tempPoint4;
            if (point2 != null)
            {
                tempPoint3 = point2.Value;
                tempPoint4 = point2.Value;
            }
            else if (secondCircle != null)
            {
                tempPoint3 = secondCenter - (secondCircle.Radius * vector);
                tempPoint4 = secondCenter + (secondCircle.Radius * vector);
            }
            else if (secondEllipse != null)
            {
                var perpVector1 = vector;
                var perpVector2 = Direction.Cross(perpVector1, plane.DirZ);
                var perpVector3 = Direction.Cross(perpVector2, perpVector1);
                BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(secondEllipse), -perpVector1,
                    perpVector2, perpVector3, out tempPoint3);
                BoundedSpatialHelper.TryGetExtremePoint(TrimmedCurve.Create(secondEllipse), perpVector1,
                    perpVector2, perpVector3, out tempPoint4);
            }
            else
            {
                tempPoint3 = secondCenter;
                tempPoint4 = secondCenter;
            }

            // all these case ranges
            // in proper positive distance/vertical/horizontal should result in positive alignment vals
            if (chirality == ChiralityFlag.DistanceOneInPositiveSecondInNegative)
            { // Only left point in quadrant, all else in right
                // Worked with circles of radius 1 at (0,0) and radius 2 at (10,0), vector (1,0):
                // first low (-1,0) and second high (12,0) give 13.
                chiralityPoints.Add(tempPoint1);
                chiralityPoints.Add(tempPoint4);
            }
            else if (chirality == ChiralityFlag.DistanceOneInSecondVerticalInFirstHorizontal)
            { // Only right point in quadrant, all else in left
                // Same circles: first high (1,0) and second high (12,0) give 11.
                chiralityPoints.Add(tempPoint2);
                chiralityPoints.Add(tempPoint4);
            }
            else if (chirality == ChiralityFlag.DistanceOneInSecondHorizontalInFirstVertical)
            { // Only Up point in quadrant, all else in down
                // Same circles: first high (1,0) and second low (8,0) give 7, the gap between the
                // circles.
                chiralityPoints.Add(tempPoint2);
                chiralityPoints.Add(tempPoint3);
            }
            else if (chirality == ChiralityFlag.DistanceBothInPositive)
            { // Only Down point in quadrant, all else in up
                // Same circles: first low (-1,0) and second low (8,0) give 9.
                chiralityPoints.Add(tempPoint1);
                chiralityPoints.Add(tempPoint3);
            }
            else
            {
                return 0.0;
            }

            if (chiralityPoints[0] == null || chiralityPoints[1] == null)
                return 0.0;

            // in these cases we want to know the distance between, so we project along the normal
            return System.Math.Abs(Vector.Dot(vector,
                new Vector(chiralityPoints[0].Value, chiralityPoints[1].Value)));
        }
    }

    /// <summary>
    /// Angle dimension between two selections, storing the chosen start and end directions and
    /// whether each opposes its selected curve's own start-to-end direction.
    /// </summary>
    public class AngleDimensionCreationData : DimensionCreationData
    {
        public Direction? StartDirection { get; private set; }
        public Direction? EndDirection { get; private set; }
        public bool FirstFlipped { get; private set; }
        public bool SecondFlipped { get; private set; }

        /// <summary>
        /// The base constructor receives a non-null value and a concrete chirality, so it derives
        /// nothing; its validation result is replaced below.
        /// </summary>
        private AngleDimensionCreationData(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double dimensionValue, Direction? startDirection, Direction? endDirection,
            bool foundSense, bool firstFlipped, bool secondFlipped, ChiralityFlag chiralityCase)
            : base(dimensionSelections, dimensionType, dimensionValue, chiralityCase)
        {
            StartDirection = startDirection;
            EndDirection = endDirection;
            FirstFlipped = firstFlipped;
            SecondFlipped = secondFlipped;
            // Validity rests on two selections, the angle type, both directions present, and
            // foundSense, which is false when the direction senses could not be computed.
            IsValid = dimensionSelections.Count == 2
                && dimensionType == ConstraintType.constraintAngle
                && startDirection.HasValue && endDirection.HasValue
                && foundSense;
        }

        /// <summary>
        /// Compares each given direction with its selection's curve direction to set the reversed
        /// flags, then measures the angle between the given directions in the sketch's DCM plane;
        /// returns false with all outputs zeroed or false when inputs are missing.
        /// </summary>
        public static bool ComputeDirectionSensesAndAngle(IList<SketchSelection> inputSelections,
            Direction? startDirection, Direction? endDirection, out bool startDirReversed, out bool endDirReversed, out double dimensionValue)
        {
            startDirReversed = false;
            endDirReversed = false;
            dimensionValue = 0.0;
            if (inputSelections.Count != 2 || !startDirection.HasValue || !endDirection.HasValue)
            {
                return false;
            }

            // Both selections must expose a curve proxy, since their straight start-to-end
            // directions are read from the proxy's trimmed curve.
            var firstSelectedCurveEval = inputSelections.GetFirstMember().CurveEval as IHasCurveProxy;
            var secondSelectedCurveEval = inputSelections.GetLastMember().CurveEval as IHasCurveProxy;

            // Takes the first selection's sketch container, or the last selection's when the first
            // has none.
            var firstCurveSketch = inputSelections.GetFirstMember().CurveContainer as IDCMSketchCurveContainer ??
                inputSelections.GetLastMember().CurveContainer as IDCMSketchCurveContainer;
            if (firstSelectedCurveEval == null || secondSelectedCurveEval == null || firstCurveSketch == null)
                return false;

            var firstSelectedDir = new Direction(firstSelectedCurveEval.ProxyTrimmedCurve.StartPoint,
                firstSelectedCurveEval.ProxyTrimmedCurve.EndPoint);
            var secondSelectedDir = new Direction(secondSelectedCurveEval.ProxyTrimmedCurve.StartPoint,
                secondSelectedCurveEval.ProxyTrimmedCurve.EndPoint);

            // A flag is true only when the given direction points opposite to the curve's
            // start-to-end direction.
            startDirReversed = firstSelectedDir.IsOppositeTo(startDirection.Value);
            endDirReversed = secondSelectedDir.IsOppositeTo(endDirection.Value);

            // Both directions are moved into the DCM plane frame so the angle can be read in the
            // fixed XY plane, viewed along its Z axis.
            Matrix transformMatrix = firstCurveSketch.TransformToDCMPlane;
            Direction firstDirValue = transformMatrix * startDirection.Value;
            Direction secondDirValue = transformMatrix * endDirection.Value;
            // The clockwise angle is written straight into dimensionValue, and the success flag of
            // this call is not checked before returning true.
            Vector.TryGetAngleClockwiseViewedInDir(firstDirValue, secondDirValue, Plane.PlaneXY.DirZ, out dimensionValue);

            return true;
        }

        /// <summary>
        /// The dimensionValue argument is replaced by the computed angle, or by 0.0 when the senses
        /// cannot be computed, so the caller's value is never used here.
        /// </summary>
        public static AngleDimensionCreationData Create(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double dimensionValue, Direction? startDirection, Direction? endDirection)
        {
            bool startDirReversed;
            bool endDirReversed;
            bool foundSense = ComputeDirectionSensesAndAngle(dimensionSelections, startDirection, endDirection,
                out startDirReversed, out endDirReversed, out dimensionValue);

            // Exactly one reversed direction gives ReversedOne; none or both reversed give
            // NotReversedOne, for example start reversed and end not gives ReversedOne.
            var chiralityCase = (startDirReversed ^ endDirReversed) ? ChiralityFlag.ReversedOne : ChiralityFlag.NotReversedOne;

            return new AngleDimensionCreationData(dimensionSelections, dimensionType, dimensionValue,
                startDirection, endDirection, foundSense, startDirReversed, endDirReversed, chiralityCase);
        }

        /// <summary>
        /// Create an angle dimension creation data instance with a specified reverse direction.
        /// This is used when editing an angle dimension, as we want to clarify the reverse direction.
        /// </summary>
        public static AngleDimensionCreationData Create(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double dimensionValue, Direction? startDirection, Direction? endDirection,
            ChiralityFlag chirality)
        {
            // Only the first selection is marked flipped, from the given chirality; foundSense is
            // passed as true, so validity depends only on count, type and both directions.
            bool firstFlipped = (chirality == ChiralityFlag.ReversedOne);
            bool secondFlipped = false;
            return new AngleDimensionCreationData(dimensionSelections, dimensionType, dimensionValue,
                startDirection, endDirection, true, firstFlipped, secondFlipped, chirality);
        }
    }

    /// <summary>
    /// Arc length dimension on a single arc, carrying which way the arc is measured.
    /// </summary>
    public class ArcLengthDimensionCreationData : DimensionCreationData
    {
        /// <summary>
        /// Null means no direction was given, and that alone makes the instance invalid.
        /// </summary>
        public bool? IsArcReversed { get; private set; }

        /// <summary>
        /// ChiralityNotProvided is not None, so the base constructor derives no case; the given
        /// value is stored as is.
        /// </summary>
        private ArcLengthDimensionCreationData(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double dimensionValue, bool? isArcReversed) 
            : base(dimensionSelections, dimensionType, dimensionValue, ChiralityFlag.ChiralityNotProvided)
        {
            IsArcReversed = isArcReversed;
            // Replaces the base result, which is always false for the arc length type.
            IsValid = (dimensionSelections.Count == 1) && (dimensionType == ConstraintType.constraintArcLength) && isArcReversed.HasValue;
        }

        public static ArcLengthDimensionCreationData Create(IList<SketchSelection> dimensionSelections,
            ConstraintType dimensionType, double dimensionValue, bool? isArcReversed)
        {
            return new ArcLengthDimensionCreationData(dimensionSelections,
                dimensionType, dimensionValue, isArcReversed);
        }
    }
}
