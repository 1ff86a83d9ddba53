/*
 * Turns an existing dimension presentation into creation data that the constraint solver can take,
 * and returns null when the dimension is not a SuperSketch dimension or its references cannot be
 * rebuilt. Single-reference dimensions (angle, arc length, radius, diameter) gather their
 * selections through GetDimensionEvaluations. Distance and coordinate dimensions go through
 * CreateTwoPickDimensionData, which anchors each selection at one of the two extension-line
 * origins. Both paths make sure solver geometry exists for every referenced curve before they add
 * a selection for it. The remaining helpers map constraint types back to dimension types, choose a
 * value kind for display, wrap a dimension as a derived value, and find a dimension by its label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Sketch;

namespace OblaLio.Commands
{
    public static class DCMDimensionCommandHelper
    {
        /// <summary>
        /// Switches on the dimension's constraint type; each branch either builds creation data or
        /// returns null when references are missing or the calculated geometry is not the expected
        /// kind, and unlisted types throw.
        /// </summary>
        public static DimensionCreationData CreateDCMDimensionData(IDimensionPresentation dimensionPresentation)
        {
            var dimension = ((IEvaluationWithDimensionCurve)dimensionPresentation)?.Dimension;
            if (dimension == null || !dimension.IsSuperSketchDimension)
            {
                return null;
            }

            IList<SketchSelection> references = new List<SketchSelection>();
            // Read once and shared by every branch; the diameter branch passes half of it.
            var dimValue = dimension.Value;
            switch (dimension.DimensionConstraintType)
            {
                case DimensionConstraintType.Angle:
                    if (!GetDimensionEvaluations(dimensionPresentation, out references))
                    {
                        return null;
                    }

                    {
                        // The start and end directions from the calculated geometry go into the
                        // creation data, so the new angle keeps the same sector as the existing
                        // dimension.
                        var angleGeometry = (dimension
                            ?.CalculateGeometry() as IAngularDimensionGeometry);
                        if (angleGeometry == null) { return null; }

                        return OblaLio.Sketch.AngleDimensionCreationData.Create(references, ConstraintType.Angle,
                            dimValue, angleGeometry.StartDirection, angleGeometry.EndDirection);
                    }
                case DimensionConstraintType.ArcLength:
                    if (!GetDimensionEvaluations(dimensionPresentation, out references))
                    {
                        return null;
                    }

                    {
                        var reverse = false;

                        var curveGeometry = (dimension
                            ?.CalculateGeometry() as IArcLengthDimensionGeometry);
                        if (curveGeometry == null) { return null; }

                        // Reverse is true when the first reference's trimmed curve starts at a
                        // different point than the dimension's arc. For example, if the curve
                        // starts at A but the dimension arc starts at B, the arc length is
                        // measured the other way.
                        reverse = !
                        (references[0].CurveEval as IHasCurveProxy)
                            .ProxyTrimmedCurve.StartPoint.Equals(curveGeometry.Arc.StartPoint);

                        return OblaLio.Sketch.ArcLengthDimensionCreationData.Create(references, ConstraintType.ArcLength,
                            dimValue, reverse);
                    }
                case DimensionConstraintType.Diameter:
                    // If not get all references, then don't add it to the selections
                    if (!GetDimensionEvaluations(dimensionPresentation, out references))
                    {
                        return null;
                    }
                    // A diameter is handed over as a radius constraint with half the value, so a
                    // diameter of 10 becomes a radius of 5.
                    return DimensionCreationData.Create(references, ConstraintType.Radius, dimValue * 0.5, ChiralityFlag.MirrorSelection);
                case DimensionConstraintType.Distance:
                    // Distance needs two attachment points matched to the dimension's extension
                    // lines rather than a plain list of references.
                    return CreateTwoPickDimensionData(dimensionPresentation, ConstraintType.Distance);
                case DimensionConstraintType.Radius:
                    // If not get all references, then don't add it to the selections
                    if (!GetDimensionEvaluations(dimensionPresentation, out references))
                    {
                        return null;
                    }
                    // GetDimensionConstraintType maps this cast value back to Radius.
                    // ConstraintType.Radius, which the ThreeDimRadius and Diameter branches use,
                    // maps back to ThreeDimRadius instead.
                    return OblaLio.Sketch.DimensionCreationData.Create(references, (ConstraintType)(-5),
                        dimValue, ChiralityFlag.MirrorSelection);
                case DimensionConstraintType.ThreeDimRadius:
                    // If not get all references, then don't add it to the selections
                    if (!GetDimensionEvaluations(dimensionPresentation, out references))
                    {
                        return null;
                    }

                    return OblaLio.Sketch.DimensionCreationData.Create(references, ConstraintType.Radius,
                        dimValue, ChiralityFlag.MirrorSelection);
                case DimensionConstraintType.XCoordinate:
                    // The cast values for the X and Y coordinate cases are the ones
                    // GetDimensionConstraintType maps back to XCoordinate and YCoordinate.
                    return CreateTwoPickDimensionData(dimensionPresentation, (ConstraintType)(-4));
                case DimensionConstraintType.YCoordinate:
                    return CreateTwoPickDimensionData(dimensionPresentation, (ConstraintType)(-3));
                default:
                    throw Error.UnexpectedCaseException("Unsupported dimension type");
            }

        }

        /// <summary>
        /// Builds one selection for each usable determinant of every dimension item. It returns
        /// false when the parent is not a datum or when no selection results, and the out list is
        /// always assigned, empty on failure.
        /// </summary>
        private static bool GetDimensionEvaluations(IDimensionPresentation dimensionPresentation,
            out IList<SketchSelection> sketchReferences)
        {
            sketchReferences = new List<SketchSelection>();
            var dimension = ((IEvaluationWithDimensionCurve)dimensionPresentation).Dimension;

            // The parent datum gives the context for deriving items and owns every selection
            // created here.
            var parentDatum = dimension.Parent as IDatum;
            if (parentDatum == null)
            {
                return false;
            }

            foreach (var derivedGeometry in dimension.Items)
            {
                // The derived object only serves to tell a point item (PointGeometryCurve) from a
                // curve item.
                var geom = derivedGeometry.DerivedObject(parentDatum.Context, true);

                foreach (var evaluation in derivedGeometry.Determinants(parentDatum.Context))
                {
                    var evalProxy = evaluation as IHasCurveProxy;
                    // Determinants without a curve proxy produce no selection at all.
                    if (evalProxy == null) continue;

                    var pointGeom = geom as PointGeometryCurve;

                    ISketchCurveProxy iGetCurveProxy = null;
                    // A missing proxy, or a proxy whose solver helper has no curve proxy, means
                    // the solver has no geometry for this evaluation yet, so it is created first.
                    iGetCurveProxy = (ISketchCurveProxy)evalProxy.CurveProxy(parentDatum);
                    //If DCMGeometry is not available, then initialize dcmGeometry with given evaluation
                    if (iGetCurveProxy == null
                        || iGetCurveProxy.DCMHelper.GetCurveProxy == null)
                    {
                        // don't send the data to SuperSketch if this is a deleted
                        // curve.
                        if (evaluation.IsDeleted) { continue; }

                        // Deleted evaluations were skipped just above, so they are neither
                        // initialized nor added. Sketch curves and their occurrences get full
                        // solver geometry, and any other proxied evaluation is registered as
                        // reference geometry.
                        if (evalProxy is SketchCurve
                            || evalProxy is Sketch.SketchCurveOcc)
                        {
                            OblaLio.Sketch.DCMSketchCurveProxyHelper.InitializeDCMGeometry(parentDatum, evaluation, false);
                        }
                        else
                        {
                            OblaLio.Sketch.DCMSketchCurveProxyHelper.InitializeDCMReferenceGeometry(parentDatum, evaluation);
                        }
                    }
                    // A point item is sent as the curve point at the item's origin, or as the
                    // vertex itself when the determinant is a point, not a segment.
                    if (pointGeom != null)
                    {
                        // The selection becomes the curve point at the point item's origin. If the
                        // evaluation is not a segment, or it yields no such point, a datum point
                        // is used as the vertex itself; anything else adds nothing.
                        var segmentPoint = (evaluation as ISegment)
                            ?.GetCurvePoint(pointGeom.Origin);
                        if (segmentPoint != null)
                        {
                            sketchReferences.Add(
                                SketchSelection.Create(parentDatum, segmentPoint));
                        }
                        else if (evaluation is IDatumPoint vertexPoint)
                        {
                            sketchReferences.Add(
                                SketchSelection.Create(parentDatum, vertexPoint));
                        }
                    }
                    else if (evalProxy != null)
                    {
                        // A curve item is selected as the whole evaluation, with no attachment
                        // point.
                        sketchReferences.Add(
                            SketchSelection.Create(parentDatum, evaluation));
                    }
                }
            }

            // Success means at least one selection was produced, even if some determinants were
            // skipped.
            return CollectionHelper.IsEmpty(sketchReferences) == false;
        }

        /// <summary>
        /// Takes the two extension-line origins of a linear dimension as attachment points and
        /// anchors each determinant's selection at whichever origin it matches. It returns creation
        /// data only when exactly two selections result.
        /// </summary>
        private static DimensionCreationData CreateTwoPickDimensionData(
            IDimensionPresentation masterDimPresentation, ConstraintType constraintType)
        {
            var masterDimensionGeometry = ((IEvaluationWithDimensionCurve)masterDimPresentation)?.Dimension?.CalculateGeometry() as ILinearDimensionGeometry;
            if (masterDimensionGeometry == null) { return null; }

            var dimension = ((IEvaluationWithDimensionCurve)masterDimPresentation).Dimension;
            var parentDatum = dimension.Parent as IDatum;
            if (parentDatum == null) { return null; }

            var extensionLine1 = ((IHasExtensionGeometry)masterDimensionGeometry).GetExtensionLine(0);
            var extensionLine2 = ((IHasExtensionGeometry)masterDimensionGeometry).GetExtensionLine(1);

            if (extensionLine1 == null || extensionLine2 == null) { return null; }

            IList<SketchSelection> sketchReferences = new List<SketchSelection>();
            // The flags record that an origin has already been claimed by a point selection, so a
            // curve passing through that origin later does not add a second selection for it. This
            // depends on iteration order: a curve seen before the point is not suppressed.
            var point1Checked = false;
            var point2Checked = false;

            foreach (var derivedGeometry in dimension.Items)
            {
                var geom = derivedGeometry.DerivedObject(parentDatum.Context, true);

                foreach (var evaluation in derivedGeometry.Determinants(parentDatum.Context))
                {
                    var evalProxy = evaluation as IHasCurveProxy;
                    // this will be the undelying curve if this is
                    // a derived construction object.
                    var evalProxyParent = evaluation.Parent as IHasCurveProxy;

                    if (evalProxy != null)
                    {
                        var pointGeom = geom as PointGeometryCurve;

                        ISketchCurveProxy iGetCurveProxy = null;
                        iGetCurveProxy = (ISketchCurveProxy)evalProxy.CurveProxy(parentDatum);
                        //If DCMGeometry is not available, then initialize dcmGeometry with given evaluation
                        if (iGetCurveProxy == null
                            || iGetCurveProxy.DCMHelper.GetCurveProxy == null)
                        {
                            // don't send the data to SuperSketch if this is a deleted
                            // curve.
                            if (evaluation.IsDeleted) { continue; }

                            if (evalProxy is SketchCurve
                                || evalProxy is Sketch.SketchCurveOcc)
                            {
                                OblaLio.Sketch.DCMSketchCurveProxyHelper.InitializeDCMGeometry(parentDatum, evaluation, false);
                            }
                            else
                            {
                                OblaLio.Sketch.DCMSketchCurveProxyHelper.InitializeDCMReferenceGeometry(parentDatum, evaluation);
                            }
                        }
                        // Point items are matched to the origins by exact point equality; a point
                        // at neither origin adds nothing.
                        if (pointGeom != null)
                        {
                            var segmentPoint = (evaluation as ISegment)?.GetCurvePoint(pointGeom.Origin);
                            var vertexPoint = evaluation as IDatumPoint;
                            if (segmentPoint != null)
                            {
                                if (segmentPoint.Point == extensionLine1.Origin)
                                {
                                    sketchReferences.Add(
                                        SketchSelection.Create(parentDatum, segmentPoint, extensionLine1.Origin));
                                    point1Checked = true;
                                }
                                else if (segmentPoint.Point == extensionLine2.Origin)
                                {
                                    sketchReferences.Add(
                                        SketchSelection.Create(parentDatum, segmentPoint, extensionLine2.Origin));
                                    point2Checked = true;
                                }
                            }
                            else if (vertexPoint != null)
                            {
                                if (vertexPoint.Point == extensionLine1.Origin)
                                {
                                    sketchReferences.Add(
                                        SketchSelection.Create(parentDatum, vertexPoint, extensionLine1.Origin));
                                    point1Checked = true;
                                }
                                else if (vertexPoint.Point == extensionLine2.Origin)
                                {
                                    sketchReferences.Add(
                                        SketchSelection.Create(parentDatum, vertexPoint, extensionLine2.Origin));
                                    point2Checked = true;
                                }
                            }
                        }
                        else if ((evalProxy.ProxyTrimmedCurve.Curve.ContainsPoint(extensionLine1.Origin)) && !point1Checked)
                        {
                            sketchReferences.Add(
                                SketchSelection.Create(parentDatum, evaluation, extensionLine1.Origin));
                            // we don't break here to make sure we get the right attachment point
                        }
                        else if ((evalProxy.ProxyTrimmedCurve.Curve.ContainsPoint(extensionLine2.Origin)) && !point2Checked)
                        {
                            sketchReferences.Add(
                                SketchSelection.Create(parentDatum, evaluation, extensionLine2.Origin));
                            // we don't break here to make sure we get the right attachment point
                        }
                        else
                        {
                            // Otherwise the curve may be a circle or an ellipse whose centre sits
                            // on an origin. The circle's centre is tried first, and the centre
                            // point is taken from the segment.
                            var geomAxis =
                                evalProxy.ProxyTrimmedCurve.GetGeometry<ICircle>()?.Origin ??
                                evalProxy.ProxyTrimmedCurve.GetGeometry<IEllipse>()?.Origin;
                            if (geomAxis != null)
                            {
                                var segmentPoint = (evaluation as ISegment)?.GetCurvePoint(geomAxis.Value);
                                if (segmentPoint != null)
                                {
                                    if (segmentPoint.Point == extensionLine1.Origin)
                                    {
                                        sketchReferences.Add(
                                            SketchSelection.Create(parentDatum, segmentPoint,
                                                extensionLine1.Origin));
                                    }
                                    else if (segmentPoint.Point == extensionLine2.Origin)
                                    {
                                        sketchReferences.Add(
                                            SketchSelection.Create(parentDatum, segmentPoint,
                                                extensionLine2.Origin));
                                    }
                                }
                            }
                        }
                    }
                    else if (evalProxyParent != null)
                    {
                        // Only segment points are handled on this path. The owning curve's solver
                        // geometry is set up first because the point's geometry depends on it.
                        var segmentPoint = evaluation as ISegmentPoint;
                        if (segmentPoint != null)
                        {
                            // Make sure the parent is sketched
                            var iGetCurveProxy = evalProxyParent.CurveProxy(parentDatum);
                            //If DCMGeometry is not available, then initialize dcmGeometry with given evaluation
                            if (iGetCurveProxy == null
                                || ((ISketchCurveProxy)iGetCurveProxy).DCMHelper.GetCurveProxy == null)
                            {
                                // don't send the data to SuperSketch if this is a deleted
                                // curve.
                                if (evaluation.Parent.IsDeleted) { continue; }

                                if (evalProxyParent is SketchCurve
                                    || evalProxyParent is Sketch.SketchCurveOcc)
                                {
                                    OblaLio.Sketch.DCMSketchCurveProxyHelper.InitializeDCMGeometry(
                                        parentDatum, evaluation.Parent, false);
                                }
                                else
                                {
                                    OblaLio.Sketch.DCMSketchCurveProxyHelper.
                                        InitializeDCMReferenceGeometry(parentDatum, evaluation.Parent);
                                }
                            }

                            // These are the points we will add
                            if (Point3D.GetDistanceOfTwoPoints(segmentPoint.Point, extensionLine1.Origin) < Accuracy.LengthAccuracy)
                            {
                                point1Checked = true;
                            }
                            else if (Point3D.GetDistanceOfTwoPoints(segmentPoint.Point, extensionLine2.Origin) < Accuracy.LengthAccuracy)
                            {
                                point2Checked = true;
                            }

                            // Make sure this point is sketched.
                            var dcmGeom = DCMSketchCurveProxyHelper.GetDCMGeometryFromSelection(parentDatum,
                                evaluation, DCMSketch.DCMPointType.Unclassified);

                            if (dcmGeom != null)
                            {
                                sketchReferences.Add(SketchSelection.Create(parentDatum, evaluation, segmentPoint.Point));
                            }
                        }
                    }
                }
            }

            // A coordinate dimension picked on a single sketch line is rebuilt from the line's two
            // end points, so it still yields two picks. For example, a line from (0,0) to (10,0)
            // becomes selections at both ends.
            if (sketchReferences.Count == 1 && sketchReferences[0].Evaluation.GetMaster() is SketchCurve crv)
            {
                if (sketchReferences[0].TrimmedCurve.IsGeometry<ILine>())
                {
                    if (constraintType == (ConstraintType)(-3) || constraintType == (ConstraintType)(-4))
                    {
                        // Create a fixed geometry for this single pick example
                        sketchReferences = new List<SketchSelection>()
                        {
                            new SketchSelection(parentDatum, crv.GetEndPoints().First()),
                            new SketchSelection(parentDatum, crv.GetEndPoints().Last())
                        };
                    }
                }
            }

            // Any count other than two, including one left over from a non-line pick or three or
            // more, gives null. The order of the selections sets the chirality.
            return sketchReferences.Count == 2 ?
                DimensionCreationData.Create(sketchReferences, constraintType, dimension.Value, ChiralityFlag.SelectionOrder) : null;
        }

        /// <summary>
        /// This is the reverse of the values used when creating dimensions above; any other
        /// constraint type gives None. No input maps to Diameter, because diameters are created as
        /// radius constraints.
        /// </summary>
        public static DimensionConstraintType GetDimensionConstraintType(ConstraintType dimensionType)
        {
            switch (dimensionType)
            {
                case (ConstraintType)(-5):
                    return DimensionConstraintType.Radius;
                case (ConstraintType)(-4):
                    return DimensionConstraintType.XCoordinate;
                case (ConstraintType)(-3):
                    return DimensionConstraintType.YCoordinate;
                case ConstraintType.Angle:
                    return DimensionConstraintType.Angle;
                case ConstraintType.ArcLength:
                    return DimensionConstraintType.ArcLength;
                case ConstraintType.Radius:
                    return DimensionConstraintType.ThreeDimRadius;
                case ConstraintType.Distance:
                    return DimensionConstraintType.Distance;
            }
            return DimensionConstraintType.None;
        }

        /// <summary>
        /// The dimension's value as a derived value that follows the dimension in the tree (by its
        /// moniker), as the dimension-driven tools take it.
        /// </summary>
        public static IDerivedValue<double> GetTreeDerivedValue(this IDimension dimension)
        {
            // Each call returns a new wrapper around the dimension.
            return new DimensionDerivedValue(dimension);
        }

        /// <summary>
        /// The value kind depends on the dimension type: Radius shares the length kind with
        /// distances and coordinates, while ThreeDimRadius uses the radius kind. Types not listed
        /// give null.
        /// </summary>
        public static ValueInfo GetDimensionValueInfo(this IDimension dimension)
        {
            switch (dimension.DimensionConstraintType)
            {
                case DimensionConstraintType.Angle:
                    return AngleValueInfo.Instance;
                case DimensionConstraintType.Diameter:
                    return DiameterValueInfo.Instance;
                case DimensionConstraintType.ArcLength:
                case DimensionConstraintType.YCoordinate:
                case DimensionConstraintType.XCoordinate:
                case DimensionConstraintType.Distance:
                case DimensionConstraintType.Radius:
                    return LengthValueInfo.Instance;
                case DimensionConstraintType.ThreeDimRadius:
                    return RadiusValueInfo.Instance;
            }
            return null;
        }

        /// <summary>
        /// Returns null for a null or empty label or a null datum. Otherwise it returns the first
        /// child dimension whose label matches exactly (ordinal, case-sensitive), or null when none
        /// matches.
        /// </summary>
        public static IDimension GetDimensionFromLabel(string label, IDatum parentDatum)
        {
            if (string.IsNullOrEmpty(label) || parentDatum == null)
            {
                return null;
            }
            return parentDatum.GetChildren<IDimension>().FirstOrDefault(
                dimension => dimension.Label.Equals(label)
            );
        }
    }
}
