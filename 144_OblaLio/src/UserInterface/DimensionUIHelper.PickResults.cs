/*
 * Turns a pick in the display (a handle, datum target, dimension extension line, datum axis, face
 * or body) into a DerivedGeometryPickResult that names the geometry to dimension and the
 * dimension-space objects it belongs to. Each TryGetPickResult method tests for one kind of pick
 * and returns false, with result left at its default, as soon as a check fails. Most map the
 * picked object into dimension space with DrawingViewHelper.TryConvertToDimensionSpace. The
 * extension-line and jog cases instead map back through the dimension's parent with
 * InvertRemapDerivedGeometry and TryConvertDimensionReferenceFromTargetSpace.
 * GetFaceDimensionableObjects separately lists the edges and corner points of a planar face that
 * can be dimensioned in a given plane. All members are static and share no state.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using System;
using System.Collections.Generic;
using System.Linq;

namespace OblaLio.UserInterface
{
    public partial class DimensionUIHelper
    {
        /// <summary>
        /// Returns the face's edges followed by its distinct non-arc end points, but only for a
        /// planar face whose normal is parallel to the plane's Z direction; a null face, a curved
        /// face or a tilted face gives the shared empty collection. The face and its edges are cast
        /// to IDesignFace and IDesignEdge, so they must implement those interfaces, and plane must
        /// be non-null once a planar face reaches the normal test.
        /// </summary>
        internal static ICollection<IEvaluation> GetFaceDimensionableObjects(INominalFace face, IPlane plane)
        {
            if (face == null)
                return Collections.EmptyCollection<IEvaluation>.Default;
            if (!((IDesignFace)face).ModelerFace.IsPlanar())
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            Direction normal = ((IDesignFace)face).ModelerFace.Normal();
            if (!normal.IsParallelTo(plane.DirZ))
            {
                return Collections.EmptyCollection<IEvaluation>.Default;
            }
            // All edges go in first, so callers see every edge before any point.
            List<IEvaluation> dimensionTargets = new List<IEvaluation>();
            if (face.Edges.Count > 0)
            {
                foreach (INominalEdge nominalEdge in face.Edges)
                {
                    dimensionTargets.Add(nominalEdge);
                }
            }
            // pointsAdded keeps a vertex shared by two edges from being added twice; for a
            // rectangular face the four edges give eight end points but only four corners are
            // added. Matching is by Point3D equality.
            List<Point3D> pointsAdded = new List<Point3D>();
            List<Point3D> circlePoints = new List<Point3D>();
            // First pass: gather every end point that lies on a circular edge. Such points are
            // left out later even when the other edge meeting there is straight. For a slot face
            // made of two lines and two arcs, all four corners touch an arc, so the result holds
            // the four edges and no points.
            foreach (INominalEdge nominalEdge in face.Edges)
            {
                foreach (IEdgePoint edgePoint in ((IDesignEdge)nominalEdge).GetEndPoints())
                {
                    if (nominalEdge.GetGeometry<ICircle>() != null)
                        circlePoints.Add(edgePoint.Point);
                }
            }
            // Second pass adds each remaining end point once, in edge order.
            foreach (INominalEdge nominalEdge in face.Edges)
            {
                foreach (IEdgePoint edgePoint in ((IDesignEdge)nominalEdge).GetEndPoints())
                {
                    if (!pointsAdded.Contains(edgePoint.Point) && !circlePoints.Contains(edgePoint.Point))
                    {
                        dimensionTargets.Add(edgePoint);
                        pointsAdded.Add(edgePoint.Point);
                    }
                }
            }
            return dimensionTargets;
        }

        /// <summary>
        /// Handles a pick on a virtual sharp extension handle (read from dimensionSpaceEval). The
        /// virtual sharp that owns the handle, not the handle itself, is converted into dimension
        /// space. The result is the line segment on the handle's side, with the first annotation
        /// view of the presentation. A handle without a parent presentation or virtual sharp fails
        /// the pick.
        /// </summary>
        private static bool TryGetPickResultFromVirtualSharpSideLineHandle(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            IVirtualSharpExtensionHandle virtualSharpExtensionHandle = dimensionSpaceEval as IVirtualSharpExtensionHandle;
            if (virtualSharpExtensionHandle == null)
                return false;

            IVirtualSharpPresentation virtualSharpPresentation = virtualSharpExtensionHandle.Parent;
            if (virtualSharpPresentation == null)
                return false;

            IVirtualSharp virtualSharp = virtualSharpPresentation.VirtualSharp;
            if (virtualSharp == null)
                return false;

            IAnnotationView annotationView = virtualSharpPresentation.Views[0];
            Matrix transform;
            IEvaluation rootModel;
            IDrawingView drawingView;
            // The conversion overwrites the dimensionSpaceEval parameter; the converted object and
            // its Context are what the result records.
            if (!DrawingViewHelper.TryConvertToDimensionSpace(virtualSharp, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                return false;

            // A left handle selects segment 0 of the virtual sharp, any other selects segment 1.
            int index = virtualSharpExtensionHandle.IsLeft ? 0 : 1;
            LineSegmentOfVirtualSharp lineSegmentOfVirtualSharp = new LineSegmentOfVirtualSharp(virtualSharp, index);
            result = new DerivedGeometryPickResult(null, lineSegmentOfVirtualSharp, rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, annotationView);
            return true;
        }

        /// <summary>
        /// Handles a pick on a virtual sharp presentation. The virtual sharp's ItemA is resolved to
        /// its determinants in the display context, and the first one stands for the whole pick. It
        /// is mapped to its occurrence in the presentation's first annotation view and converted
        /// into dimension space, and the result dimensions the virtual sharp's point.
        /// </summary>
        private static bool TryGetPickResultFromVirtualSharp(IEvaluation displayEval, IEvaluation displayRootModel, 
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            IVirtualSharpPresentation virtualSharpPresentation = dimensionSpaceEval as IVirtualSharpPresentation;
            if (virtualSharpPresentation == null)
                return false;

            IVirtualSharp virtualSharp = virtualSharpPresentation.VirtualSharp;
            if (virtualSharp == null)
                return false;

            ICollection<IEvaluation> determinants = virtualSharp.ItemA.Determinants(displayEval.Context);
            if (determinants == null || determinants.Count == 0)
                return false;

            // With several determinants only the first member is used; a null first member fails
            // the pick.
            IEvaluation singleDeterminant = determinants.GetFirstMember<IEvaluation>();
            if (singleDeterminant == null)
                return false;

            IAnnotationView annotationView = virtualSharpPresentation.Views[0];
            // Without an annotation view the determinant is converted as it is, with no occurrence
            // lookup.
            if (annotationView != null)
            {
                singleDeterminant = annotationView.GetOccurrence(singleDeterminant);
            }

            Matrix transform;
            IEvaluation rootModel;
            IDrawingView drawingView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(singleDeterminant, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                return false;

            result = new DerivedGeometryPickResult(null, new PointOfVirtualSharp(virtualSharp), rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, annotationView);
            return true;
        }

        /// <summary>
        /// Handles datum target points, circles and lines, testing the display object, not
        /// dimensionSpaceEval. In each branch the display object is converted into dimension space,
        /// and the converted object must still be of the same datum target kind or the pick fails.
        /// The results carry the drawing view from the conversion rather than an annotation view.
        /// Any other kind of display object returns false.
        /// </summary>
        private static bool TryGetPickResultFromDatumTarget(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            if (displayEval is IDatumTargetPoint)
            {
                Matrix transform;
                IEvaluation rootModel;
                IDrawingView drawingView;
                if (!DrawingViewHelper.TryConvertToDimensionSpace(displayEval, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                    return false;

                IDatumTargetPoint dimensionSpaceDatumTargetPoint = dimensionSpaceEval as IDatumTargetPoint;
                if (dimensionSpaceDatumTargetPoint == null)
                    return false;

                result = new DerivedGeometryPickResult(null, new PointOfDatumTargetPoint(dimensionSpaceDatumTargetPoint), rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, drawingView);
                return true;
            }

            if (displayEval is IDatumTargetCircle)
            {
                Matrix transform;
                IEvaluation rootModel;
                IDrawingView drawingView;
                if (!DrawingViewHelper.TryConvertToDimensionSpace(displayEval, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                    return false;

                IDatumTargetCircle dimensionSpaceDatumTargetCircle = dimensionSpaceEval as IDatumTargetCircle;
                if (dimensionSpaceDatumTargetCircle == null)
                    return false;

                // A datum target circle whose face surface type cannot be found fails the pick, so
                // the cylinder test below always sees a known type.
                SurfaceType faceSurfaceType;
                if (!dimensionSpaceDatumTargetCircle.TryGetFaceSurfaceType(out faceSurfaceType))
                    return false;

                // Every other surface type keeps this circle taken from the datum target circle
                // itself.
                IDerivedBoundedGeometry geometry = new CircleOfDatumTargetCircle(dimensionSpaceDatumTargetCircle);
                // For a cylindrical face, the circle is replaced by one built from the cylinder
                // itself. A deleted or missing face stops the pick. A replacement that TryCreate
                // cannot build also stops the pick.
                if (faceSurfaceType == SurfaceType.Cylinder)
                {
                    INominalFace face = dimensionSpaceDatumTargetCircle.Face;
                    if (face == null || face.IsDeleted)
                    {
                        return false;
                    }

                    geometry = CircleOfCylinder.TryCreate(face);
                    if (geometry == null)
                    {
                        return false;
                    }
                }
                result = new DerivedGeometryPickResult(null, geometry, rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, drawingView);
                return true;
            }

            // A line datum target is dimensioned as a curve; CurveOfSegment.TryCreate returning
            // null fails the pick.
            if (displayEval is IDatumTargetLine)
            {
                Matrix transform;
                IEvaluation rootModel;
                IDrawingView drawingView;
                if (!DrawingViewHelper.TryConvertToDimensionSpace(displayEval, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                    return false;

                IDatumTargetLine dimensionSpaceDatumTargetLine = dimensionSpaceEval as IDatumTargetLine;
                if (dimensionSpaceDatumTargetLine == null)
                    return false;

                CurveOfSegment geometry = CurveOfSegment.TryCreate(dimensionSpaceDatumTargetLine);
                if (geometry == null)
                {
                    return false;
                }

                result = new DerivedGeometryPickResult(null, geometry, rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, drawingView);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Handles a pick on one side of a rectangular datum target point, read from displayEval.
        /// The parent point must exist and be of Rectangle type. The parent, not the handle, is
        /// converted into dimension space, and the side comes from the handle's ImplicitEvalIndex.
        /// </summary>
        private static bool TryGetPickResultFromDatumTargetPresentationRectangleSide(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            var handle = displayEval as IDatumTargetRectangleSideHandle;
            if (handle == null)
                return false;
            IDatumTargetPoint datumTargetPoint = handle.Parent;
            if (datumTargetPoint == null || datumTargetPoint.DatumTargetPointType != DatumTargetPointType.Rectangle)
                return false;
            RectangleSide side = handle.ImplicitEvalIndex;

            Matrix transform;
            IEvaluation rootModel;
            IDrawingView drawingView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(datumTargetPoint, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                return false;

            var targetSpaceDatumTargetPoint = dimensionSpaceEval as IDatumTargetPoint;
            if (targetSpaceDatumTargetPoint == null)
                return false;

            result = new DerivedGeometryPickResult(null, new LineSegmentOfDatumTargetRectangleSide(targetSpaceDatumTargetPoint, side), rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, drawingView);
            return true;
        }

        /// <summary>
        /// Handles a pick on a point handle of a datum target line. The handle's location, taken in
        /// display space, is matched to a curve point on the parent line, and that curve point is
        /// converted into dimension space. A handle without a location, or a location with no
        /// matching curve point, fails the pick. The converted point becomes a point on the segment
        /// node through PointOnSegment.TryCreateForSegmentNode.
        /// </summary>
        private static bool TryGetPickResultFromDatumTargetLinePoint(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            var handle = displayEval as IDatumTargetLinePointHandle;
            if (handle == null)
                return false;
            IDatumTargetLine datumTargetLine = handle.Parent;
            if (datumTargetLine == null)
                return false;

            int index = handle.ImplicitEvalIndex;
            Point3D location;
            if (!handle.TryGetLocation(out location))
                return false;

            IDatumTargetLinePoint datumTargetLinePoint = datumTargetLine.GetCurvePoint(location);
            if (datumTargetLinePoint == null)
                return false;

            Matrix transform;
            IEvaluation rootModel;
            IDrawingView drawingView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(datumTargetLinePoint, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                return false;

            IDatumTargetLinePoint targetSpaceDatumTargetLinePoint = dimensionSpaceEval as IDatumTargetLinePoint;
            if (targetSpaceDatumTargetLinePoint == null)
                return false;

            var geometry = PointOnSegment.TryCreateForSegmentNode(targetSpaceDatumTargetLinePoint);
            if (geometry == null)
                return false;

            result = new DerivedGeometryPickResult(null, geometry, rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, drawingView);
            return true;
        }

        /// <summary>
        /// Handles a pick on a point handle of a datum target circle. Only a parent circle of the
        /// Full type is accepted. The circle is converted into dimension space, and the handle's
        /// ImplicitEvalIndex picks which point of the converted circle is used.
        /// </summary>
        private static bool TryGetPickResultFromDatumTargetCirclePoint(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            var handle = displayEval as IDatumTargetCirclePointHandle;
            if (handle == null)
                return false;

            IDatumTargetCircle sourceDatumTargetCircle = handle.Parent;
            if (sourceDatumTargetCircle == null || sourceDatumTargetCircle.DatumTargetCircleType != DatumTargetCircleType.Full)
                return false;
            int index = handle.ImplicitEvalIndex;

            Matrix transform;
            IEvaluation rootModel;
            IDrawingView drawingView;
            if (!DrawingViewHelper.TryConvertToDimensionSpace(sourceDatumTargetCircle, displayRootModel, out dimensionSpaceEval, out rootModel, out transform, out drawingView))
                return false;

            var targetSpaceDatumTargetCircle = dimensionSpaceEval as IDatumTargetCircle;
            if (targetSpaceDatumTargetCircle == null)
                return false;

            result = new DerivedGeometryPickResult(null, new PointOfDatumTargetCircle(targetSpaceDatumTargetCircle, index), rootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, drawingView);
            return true;
        }

        /// <summary>
        /// Handles the jog handle on a radial dimension's extension line. Unlike most of the
        /// methods here, the dimension-space objects are not found by conversion. The circle point
        /// is built from the radial dimension's ItemA and mapped back through the dimension's
        /// parent. The first determinant of ItemA is also converted from the parent's target space.
        /// This is the one result here that records the dimension presentation as its first
        /// argument.
        /// </summary>
        private static bool TryGetPickResultFromRadialJogPoint(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            IDimensionExtensionLineJogHandle jogHandle = dimensionSpaceEval as IDimensionExtensionLineJogHandle;
            if (jogHandle == null)
                return false;

            // Only a jog handle whose Index is -1 is accepted; any other index fails the pick.
            if (jogHandle.Index != -1)
                return false;

            IDimensionPresentation dimensionPresentation = jogHandle.GetParent<IDimensionPresentation>();
            if (dimensionPresentation == null || dimensionPresentation.Dimension == null)
                return false;

            IRadialDimension sourceRadialDimension = dimensionPresentation.Dimension as IRadialDimension;
            IDerivedProjectedTrimmedCurve geometryToDimension = null;
            IEvaluation referenceProvider = null;
            // A dimension that is not radial leaves both values null and fails the check below.
            if (sourceRadialDimension != null)
            {
                var determinants = sourceRadialDimension.ItemA.Determinants(displayEval.Context);
                if (determinants == null || determinants.Count == 0)
                    return false;

                referenceProvider = determinants.GetFirstMember<IEvaluation>();
                geometryToDimension = new PointOfCircleDerivedGeometry(sourceRadialDimension.ItemA);
            }

            if (geometryToDimension == null || referenceProvider == null)
                return false;

            // The geometry is mapped back into the space of the dimension's parent. A result that
            // is not an IDerivedProjectedTrimmedCurve becomes null and fails the pick.
            IDerivedProjectedTrimmedCurve curveReference = InvertRemapDerivedGeometry(dimensionPresentation.Dimension.Parent,
                geometryToDimension) as IDerivedProjectedTrimmedCurve;

            var dimensionEvaluationProvider = TryConvertDimensionReferenceFromTargetSpace(dimensionPresentation.Dimension.Parent, referenceProvider);
            if (curveReference == null || dimensionEvaluationProvider == null)
                return false;

            IDrawingView dimensionSpaceDrawingView = dimensionPresentation.Views[0] as IDrawingView;
            // The root model comes from the presentation's first drawing view. When that view is
            // not an IDrawingView, the display root model is used instead.
            result = new DerivedGeometryPickResult(dimensionPresentation, curveReference, (dimensionSpaceDrawingView != null) ? dimensionSpaceDrawingView.RootPartMaster : displayRootModel, dimensionEvaluationProvider,
                dimensionEvaluationProvider.Context, displayEval, dimensionSpaceDrawingView);
            return true;
        }

        /// <summary>
        /// Handles a pick on a dimension extension line. The extension's start or end gives an
        /// index, 0 or 1, and the reference geometry for that end is built for whichever of four
        /// dimension kinds the parent presentation holds. The kinds are tested in the order
        /// two-pick linear, angular, length, diameter, so a dimension implementing several follows
        /// the first match. The geometry and the first determinant are then mapped back through the
        /// dimension's parent.
        /// </summary>
        private static bool TryGetPickResultsFromDimensionExtensionLines(IEvaluation displayEval, IEvaluation displayRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);

            IDimensionExtensionCurveHandle extensionHandle = dimensionSpaceEval as IDimensionExtensionCurveHandle;
            if (extensionHandle == null)
                return false;

            int index = extensionHandle.IsStartExtension ? 0 : 1;

            // The handle's parent chain leads to the dimension presentation; a presentation
            // without a dimension fails the pick.
            IDimensionPresentation dimensionPresentation = extensionHandle.Parent.Parent;

            if (dimensionPresentation == null || dimensionPresentation.Dimension == null)
                return false;

            ITwoPickLinearDimension sourceTwoPickLinearDimension = dimensionPresentation.Dimension as ITwoPickLinearDimension;
            IAngularDimension sourceAngularDimension = dimensionPresentation.Dimension as IAngularDimension;
            ILengthDimension sourceLengthDimension = dimensionPresentation.Dimension as ILengthDimension;
            IDiameterDimension sourceDiameterDimension = dimensionPresentation.Dimension as IDiameterDimension;

            IDerivedProjectedTrimmedCurve geometryToDimension = null;
            IEvaluation referenceProvider = null;
            if (sourceTwoPickLinearDimension != null)
            {
                IDerivedProjectedTrimmedCurve itemOneCurve = sourceTwoPickLinearDimension.ItemOne as IDerivedProjectedTrimmedCurve;
                IDerivedProjectedTrimmedCurve itemTwoCurve = sourceTwoPickLinearDimension.ItemTwo as IDerivedProjectedTrimmedCurve;

                if (itemOneCurve == null || itemTwoCurve == null)
                    return false;

                // Two-pick linear: the reference comes from the determinants of the item at the
                // picked end. The geometry joins both item curves along the alignment direction,
                // with the index saying which extension is meant.
                var determinants = dimensionPresentation.Dimension.Items[index].Determinants(displayEval.Context);
                if (determinants == null || determinants.Count == 0)
                    return false;

                referenceProvider = determinants.GetFirstMember<IEvaluation>();
                geometryToDimension = new LinearExtensionReference(itemOneCurve, itemTwoCurve, sourceTwoPickLinearDimension.AlignmentDirection, index);
            }
            else if (sourceAngularDimension != null)
            {
                // Angular: the reference comes from the item at the picked end, read before the
                // index may be swapped below.
                var determinants = dimensionPresentation.Dimension.Items[index].Determinants(displayEval.Context);
                if (determinants == null || determinants.Count == 0)
                    return false;

                referenceProvider = determinants.GetFirstMember<IEvaluation>();
                // Get actual indices; the stored indices are actually reverse of the indices of the points picked on the part.
                if (!(sourceAngularDimension.BitA ^ sourceAngularDimension.BitB))
                {
                    // Reached only when BitA equals BitB, both true or both false. A
                    // start-extension pick (index 0) then becomes item 1 and an end pick becomes
                    // item 0; when the bits differ the index stays as picked.
                    if (index == 0)
                        index = 1;
                    else
                        index = 0;
                }

                // An item that is not an IDerivedProjectedTrimmedCurve gives null here and fails
                // the check after the branches.
                geometryToDimension = sourceAngularDimension.Items[index] as IDerivedProjectedTrimmedCurve;
            }
            else if (sourceLengthDimension != null)
            {
                IDerivedProjectedTrimmedCurve itemOneCurve = sourceLengthDimension.ItemOne as IDerivedProjectedTrimmedCurve;
                if (itemOneCurve == null)
                    return false;

                // Length: determinants always come from ItemOne whatever the index, and the index
                // only goes into LengthExtensionReference.
                var determinants = sourceLengthDimension.ItemOne.Determinants(displayEval.Context);
                if (determinants == null || determinants.Count == 0)
                    return false;

                referenceProvider = determinants.GetFirstMember<IEvaluation>();
                geometryToDimension = new LengthExtensionReference(itemOneCurve, index, sourceLengthDimension.AlignmentDirection);
            }
            else if (sourceDiameterDimension != null)
            {
                IDerivedCircleGeometry derivedCircle = sourceDiameterDimension.ItemA as IDerivedCircleGeometry;
                if (derivedCircle == null)
                    return false;

                // Diameter: ItemA must be a derived circle. Its first determinant is the
                // reference, and the index selects the extension side in
                // DiameterExtensionReference.
                var determinants = sourceDiameterDimension.ItemA.Determinants(displayEval.Context);
                if (determinants == null || determinants.Count == 0)
                    return false;

                referenceProvider = determinants.GetFirstMember<IEvaluation>();
                geometryToDimension = new DiameterExtensionReference(derivedCircle, index);
            }

            if (geometryToDimension == null || referenceProvider == null)
                return false;

            IDerivedProjectedTrimmedCurve curveReference = InvertRemapDerivedGeometry(dimensionPresentation.Dimension.Parent,
                geometryToDimension) as IDerivedProjectedTrimmedCurve;

            var dimensionEvaluationProvider = TryConvertDimensionReferenceFromTargetSpace(dimensionPresentation.Dimension.Parent, referenceProvider);
            if (curveReference == null || dimensionEvaluationProvider == null)
                return false;

            // The drawing view is taken at the same index as the extension. If that view is not an
            // IDrawingView, the root model falls back to the display root model and the result
            // carries a null view.
            IDrawingView dimensionSpaceDrawingView = dimensionPresentation.Views[index] as IDrawingView;
            result = new DerivedGeometryPickResult(null, curveReference, 
                (dimensionSpaceDrawingView != null) ? dimensionSpaceDrawingView.RootPartMaster : displayRootModel, 
                dimensionEvaluationProvider, dimensionEvaluationProvider.Context, displayEval, dimensionSpaceDrawingView);
            return true;
        }

        /// <summary>
        /// Handles a datum axis that is already in dimension space, so no conversion is done. The
        /// caller's root model and view go straight into the result. An axis whose Evaluation is a
        /// face gets its axis from that face as a geometric. Any other axis must pass
        /// ImplicitDatumAxis.CanBeDimensionedTo, otherwise no axis is built and the pick fails.
        /// </summary>
        private static bool TryGetPickResultsFromImplicitAxisReference(IEvaluation displayEval, IDrawingView view, IEvaluation dimensionSpaceRootModel,
            IEvaluation dimensionSpaceEval, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            IDatumAxis rotationalAxis = dimensionSpaceEval as IDatumAxis;
            if (rotationalAxis == null)
                return false;

            AxisOfGeometric axisOfDatum = null;

            if (rotationalAxis.Evaluation is INominalFace)
            {
                // Base cylinder of an ITorus should be able to be picked, but it does not have an implicit axis
                axisOfDatum = AxisOfGeometric.TryCreate(rotationalAxis.Evaluation as IGeometric);
            }
            else if (ImplicitDatumAxis.CanBeDimensionedTo(rotationalAxis))
            {
                axisOfDatum = AxisOfGeometric.TryCreate(rotationalAxis);
            }

            if (axisOfDatum == null)
                return false;

            result = new DerivedGeometryPickResult(null, axisOfDatum, dimensionSpaceRootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, view);
            return true;
        }

        /// <summary>
        /// Builds a surface pick for a face in dimension space. Without a drawing view, the plane
        /// is moved from display space into dimension space with the inverse of
        /// dimensionToDisplayTransform and paired with the identity transform. With a view, the
        /// plane is used as given along with the view's transform, so the view must implement
        /// ITransformInstance. The pick succeeds only when SurfaceDerivedGeometry.TryCreate returns
        /// a surface.
        /// </summary>
        private static bool TryGetSurfacePickResult(IEvaluation displayEval, IEvaluation dimensionSpaceEval, IEvaluation dimensionSpaceRootModel, 
            Matrix dimensionToDisplayTransform, Point3D cursorPosition, IPlane plane, IDrawingView view, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            SurfaceDerivedGeometry surface = null;
            if (view == null)
            {
                var transformedPlane = plane.CreateTransformedCopy(dimensionToDisplayTransform.Inverse);
                surface = SurfaceDerivedGeometry.TryCreate(dimensionSpaceEval as INominalFace, transformedPlane, cursorPosition, Matrix.Identity);
            }
            else
            {
                surface = SurfaceDerivedGeometry.TryCreate(dimensionSpaceEval as INominalFace, plane, cursorPosition, ((ITransformInstance)view).Transform);
            }

            if (surface != null)
            {
                result = new DerivedGeometryPickResult(null, surface, dimensionSpaceRootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, view);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a pick on a body's bounded extrema from dimensionSpaceEval taken as an
        /// INominalBody, using the QueryNonDeleted resolution instruction. The pick succeeds only
        /// when ImplicitExtremaOfBoundedGeometric.TryCreate returns an object. The transform,
        /// cursor position and plane parameters play no part in the result.
        /// </summary>
        private static bool TryGetNominalBodyAsBoundedGeometricPickResult(IEvaluation displayEval, IEvaluation dimensionSpaceEval, IEvaluation dimensionSpaceRootModel, 
            Matrix dimensionToDisplayTransform, Point3D cursorPosition, IPlane plane, IDrawingView view, out DerivedGeometryPickResult result)
        {
            result = default(DerivedGeometryPickResult);
            ImplicitExtremaOfBoundedGeometric implicitExtremaOfBoundedGeometric = null;
            implicitExtremaOfBoundedGeometric = ImplicitExtremaOfBoundedGeometric.TryCreate(dimensionSpaceEval as INominalBody, ResolutionInstruction.QueryNonDeleted);

            if (implicitExtremaOfBoundedGeometric != null)
            {
                result = new DerivedGeometryPickResult(null, implicitExtremaOfBoundedGeometric, dimensionSpaceRootModel, dimensionSpaceEval, dimensionSpaceEval.Context, displayEval, view);
                return true;
            }
            return false;
        }
    }
}
