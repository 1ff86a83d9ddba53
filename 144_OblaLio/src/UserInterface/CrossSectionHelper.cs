/*
 * Splits a section cutting line on a drawing sheet from a drag gesture: the user picks a split
 * point and drags away from it, and the section gains either an offset step or an aligned segment.
 * TrySplitCrossSection checks the arrow and its section. It then sends planar sections to code
 * that deletes them and builds a composite section in their place, and composite sections to code
 * that edits their segment list. Picked points and curves are projected into sheet space, where
 * the sheet plane is XY, split or measured against hitRadius there, and carried back to model
 * space through the arrow view's transforms. Each change runs inside a Transaction whose Commit is
 * reached only on the success path.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Drawing;
using OblaLio.Modeler;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Holds no fields, so each call works only from its arguments and the objects they reach.
    /// </summary>
    public static class CrossSectionHelper
    {
        /// <summary>
        /// Entry point for a split gesture. It returns false, leaving createdViews as the shared
        /// empty collection, when the arrow is missing, invalid or deleted, has no sheet or data,
        /// when derivedReference is null, or when the section is neither planar nor composite.
        /// addAligned chooses between an aligned segment and an offset step. index and address are
        /// passed only on the composite path. createdViews is filled only by the two aligned paths,
        /// with the drawing views made for the new segment.
        /// </summary>
        public static bool TrySplitCrossSection(IDerivedGeometry breakReference, bool addAligned, ICrossSectionArrow arrow, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, int index, int address, IDerivedGeometry derivedReference, IDerivedGeometry alignedPivotReference, Geometry.Point3D? pivotPoint, double hitRadius, out ICollection<IDrawingView> createdViews)
        {
            // The out value is set before any check so that every early return hands back a
            // defined, empty collection.
            createdViews = Collections.EmptyCollection<IDrawingView>.Default; 
            if (arrow == null || !arrow.IsValid || arrow.IsDeleted || derivedReference == null) 
            { 
                return false; 
            }

            IBasePlanarCrossSection section = arrow.CrossSection as IBasePlanarCrossSection; 
            if (section == null)
            { 
                return false;
            } 
            IDrawingSheet drawingSheet = arrow.Parent; 
            if (drawingSheet == null)
            { 
                return false;
            } 

            CrossSectionArrowData data = arrow.Data; 
            if (data == null) 
            { 
                return false;
            }

            // The section plane's normal must lie in the sheet plane, so the section is seen
            // edge-on as a line on the sheet; all the splitting code below works on that line.
            if (!data.SectionPlane.DirZ.IsPerpendicularTo(drawingSheet.Plane.DirZ)) 
            { 
                return false;
            } 

            // Planar is tested first. A section that is neither planar nor composite falls through
            // to false via the && short-circuit.
            IPlanarCrossSection planarCrossSection = section as IPlanarCrossSection; 
            if (planarCrossSection != null) 
            { 
                return TrySplitPlanarCrossSection(breakReference, addAligned, arrow, planarCrossSection, splitPoint, dragPoint, derivedReference, alignedPivotReference, pivotPoint, hitRadius, out createdViews);
            }
            ICompositeCrossSection compositeCrossSection = section as ICompositeCrossSection; 
            return (compositeCrossSection != null) && TrySplitCompositeCrossSection(breakReference, addAligned,  arrow, compositeCrossSection, splitPoint, dragPoint, index, address, hitRadius, derivedReference, pivotPoint, alignedPivotReference, out createdViews);
        }

        /// <summary>
        /// Splits the straight segment startPt–endPt into three pieces in sheetPlane: the part
        /// before the split, a perpendicular step from the split point out to a line through
        /// dragPoint, and the other part moved onto that line. Both picked points are first
        /// projected onto sheetPlane. It fails when the segment collapses after projection, when
        /// the split point projects outside the segment or onto an endpoint, or when dragPoint lies
        /// within hitRadius of the segment's line.
        /// </summary>
        private static bool TrySplitLineSegment(double hitRadius, Geometry.Point3D startPt, Geometry.Point3D endPt, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, IPlane sheetPlane, out IList<ITrimmedCurve> result, out int newSegmentIndex)
        {
            // Out values are set before any check, so callers see an empty list and -1 whenever
            // false is returned.
            result = Collections.EmptyList<ITrimmedCurve>.Default; 
            newSegmentIndex = -1;
            if (sheetPlane == null)
            { 
                return false;
            } 
            Geometry.Point3D point3D = sheetPlane.ProjectPoint(startPt).Point;
            Geometry.Point3D point3D2 = sheetPlane.ProjectPoint(endPt).Point;
            // The zero-direction test and the point equality both reject a segment that shrinks to
            // a point once projected, for example one seen end-on.
            Geometry.Direction direction = (point3D - point3D2).Direction;
            if (direction.IsZero || point3D == point3D2)
            {
                return false;
            }
            splitPoint = sheetPlane.ProjectPoint(splitPoint).Point;
            dragPoint = sheetPlane.ProjectPoint(dragPoint).Point;
            LineSegment lineSegment = new LineSegment(point3D, point3D2);
            // Projecting the split point onto the segment's line lets a click slightly off the
            // line still split it. ContainsPoint then rejects clicks beyond either end, and the
            // endpoint test rejects a split that would leave an empty piece.
            Geometry.Point3D point3D3 = lineSegment.Line.ProjectPoint(splitPoint).Point;
            if (!lineSegment.ContainsPoint(point3D3))
            {
                return false;
            }
            if (point3D3 == lineSegment.EndPoint || point3D3 == lineSegment.StartPoint)
            {
                return false;
            }
            ILine line = new Line(point3D3, lineSegment.Direction);
            // The distance from dragPoint to the line through the split point along the segment is
            // the drag's perpendicular offset. At or below hitRadius it counts as no drag and
            // nothing is split.
            if ((line.ProjectPoint(dragPoint).Point - dragPoint).Magnitude <= hitRadius)
            {
                return false;
            }
            // param places dragPoint along the segment's direction relative to the split point and
            // decides which side is moved. Example, with the segment from (0,0) to (10,0) pointing
            // along +X, split at (4,0), drag at (7,3) and hitRadius 1: the offset 3 exceeds 1,
            // param is positive, point3D4 is (4,3), and the pieces are (0,0)-(4,0), (4,0)-(4,3)
            // and (4,3)-(10,3).
            double param = line.ProjectPoint(dragPoint).Param;
            ILine dragLine = new Line(dragPoint, lineSegment.Direction);
            Geometry.Point3D point3D4 =dragLine.ProjectPoint(point3D3).Point;
            result = new List<ITrimmedCurve>();
            // A positive param keeps the first part in place and moves the part after the split.
            // Otherwise the first part moves and the rest stays. In both branches the pieces run
            // from the start side to the end side, each starting where the previous one ends.
            if (param > 0.0)
            {
                result.Add(new LineSegment(point3D, point3D3));
                result.Add(new LineSegment(point3D3, point3D4));
                result.Add(new LineSegment(point3D4, dragLine.ProjectPoint(point3D2).Point));
                // newSegmentIndex marks which of the two pieces running along the segment was
                // moved: 1 when the moved piece comes after the step, 0 when it comes first.
                // Callers apply it to the section segments built from these curves.
                newSegmentIndex = 1;
            }
            else
            {
                result.Add(new LineSegment(dragLine.ProjectPoint(point3D).Point, point3D4));
                result.Add(new LineSegment(point3D4, point3D3));
                result.Add(new LineSegment(point3D3, point3D2));
                newSegmentIndex = 0;
            }
            return true;
        }

        /// <summary>
        /// Turns a model-space cutting profile into offset section segments. It evaluates
        /// oldGeometry to a plane and lets CompositeSectionHelper adjust that plane and derive the
        /// base plane from the arrow view's orientation. It then intersects the two planes, builds
        /// base cutting data from the profile and asks for offset segments. It fails when any
        /// helper fails, when inputProfilePlane is not parallel to the base plane, or when fewer
        /// than two segments come back. On success it also returns the arrow view orientation's
        /// moniker, which the planar offset path passes to CompositeCrossSection.Create.
        /// </summary>
        private static bool TryGetCompositeDerivedGeometry(IEvalContext context, IDrawingView arrowView, ITrimmedCurve[] cuttingProfile, IPlane inputProfilePlane, IDerivedPlanarGeometry oldGeometry, out ISectionSegment[] newSegments, out IMoniker<ITransformInstance> orientationMoniker)
        {
            newSegments = null; 
            orientationMoniker = null;
            if (cuttingProfile == null || inputProfilePlane == null || oldGeometry == null)
            {
                return false;
            }
            // iPlane is later passed by ref to TryGetBaseSectionData, which may replace it; every
            // step after that uses the value it leaves.
            IPlane iPlane = oldGeometry.GetDerivedGeometry(context, false);
            if (iPlane == null)
            {
                return false;
            }
            Matrix transform = arrowView.Orientation.Transform;
            IPlane input;
            if (!CompositeSectionHelper.TryGetBaseSectionData(transform, ref iPlane, out input))
            {
                return false;
            }
            ILine line;
            if (!CompositeSectionHelper.TryGetIntersectionLine(iPlane, input, out line))
            {
                return false;
            }
            Direction directionX;
            Direction directionY;
            IPlane[] planes;
            ITrimmedCurve[] baseProfile;
            // The new bool array holds one false flag per profile curve.
            if (!CompositeSectionHelper.TryCreateBaseCuttingData(new bool[cuttingProfile.Length], line, iPlane, false, inputProfilePlane, cuttingProfile, out baseProfile, out directionX, out directionY, out planes))
            {
                return false;
            }
            if (!inputProfilePlane.DirZ.IsParallelTo(input.DirZ))
            {
                return false;
            }
            ISectionSegment[] segments;
            if (!CompositeSectionHelper.TryCreateOffsetSectionSegments(context, baseProfile, input, iPlane, out segments))
            {
                return false;
            }
            // Both callers index segments 0 and 1 directly, so at least two are required.
            if (segments.Length < 2)
            {
                return false;
            }
            newSegments = segments;
            orientationMoniker = ((IHasMoniker<ITransformInstance>)arrowView.Orientation).Moniker;
            return true;
        }

        /// <summary>
        /// Sends a planar section to the aligned or the offset split. Only the aligned path
        /// produces views, so createdViews stays empty for an offset.
        /// </summary>
        private static bool TrySplitPlanarCrossSection(IDerivedGeometry breakReference, bool addAligned, ICrossSectionArrow arrow, IPlanarCrossSection planarSection, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, IDerivedGeometry derivedReference, IDerivedGeometry alignedPivotReference, Geometry.Point3D? pivotPoint, double hitRadius, out ICollection<IDrawingView> createdViews)
        {
            createdViews = Collections.EmptyCollection<IDrawingView>.Default;
            if (!addAligned)
            {
                return TrySplitFromPlanarToOffset(arrow, planarSection, splitPoint, dragPoint, derivedReference, hitRadius);
            }
            return TrySplitFromPlanarToAligned(breakReference, pivotPoint, arrow, planarSection, splitPoint, dragPoint, derivedReference, alignedPivotReference, hitRadius, out createdViews);
        }

        /// <summary>
        /// Replaces a planar section with a two-segment composite section: one horizontal segment
        /// and one aligned segment meeting at the split or the pivot. It reads the section plane
        /// and the base plane and maps both to sheet space. It then places the split, drag and
        /// pivot on their intersection line, deletes the planar section and creates the composite
        /// under the old name and object id. Last, it creates aligned views in each principal view
        /// that shows the new section.
        /// </summary>
        private static bool TrySplitFromPlanarToAligned(IDerivedGeometry breakReference, Geometry.Point3D? pivotPoint, ICrossSectionArrow arrow, IPlanarCrossSection planarSection, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, IDerivedGeometry derivedReference, IDerivedGeometry alignedPivotReference, double hitRadius, out ICollection<IDrawingView> createdViews)
        {
            createdViews = Collections.EmptyCollection<IDrawingView>.Default ; 
            if (planarSection == null || arrow == null || derivedReference == null)
            {
                return false;
            }
            using (Transaction transaction = new Transaction())
            {
                // The arrow data is upgraded inside the same transaction as the split, before any
                // of its values are read.
                CrossSectionArrow.TryUpgradeData(arrow);
                CrossSectionArrowData data = arrow.Data;
                if (data == null)
                {
                    return false;
                }
                Geometry.Point3D leftArrowEnd = data.LeftArrowEnd;
                Geometry.Point3D rightArrowEnd = data.RightArrowEnd;
                IPlane leftPlane = data.LeftPlane;
                IPlane rightPlane = data.RightPlane;
                IPlane plane = Plane.PlaneXY;
                IDerivedPlanarGeometry derivedPlanarGeometry = planarSection.SectionPlaneDerivation;
                if (derivedPlanarGeometry == null)
                {
                    return false;
                }
                // When the derivation no longer evaluates, the stored SectionPlane is used instead
                // and wrapped in a FreePlane. The new composite section is then built on that
                // fixed plane.
                IPlane planeModel = derivedPlanarGeometry.GetDerivedGeometry(arrow.Context, false);
                if (planeModel == null)
                {
                    planeModel = planarSection.SectionPlane;
                    if (planeModel == null)
                    {
                        return false;
                    }
                    derivedPlanarGeometry = new FreePlane(planeModel);
                }

                IDrawingView arrowView = arrow.ArrowView;
                if (arrowView == null)
                {
                    return false;
                }
                IPlane input;
                // planeModel may be replaced through ref and input receives the base plane. Both
                // are then copied into sheet space with TransformToSheet.
                if (!CompositeSectionHelper.TryGetBaseSectionData(arrowView.Orientation.Transform, ref planeModel, out input))
                {
                    return false;
                }
                IPlane iPlane = input.CreateTransformedCopy(arrowView.TransformToSheet);
                IPlane sheetPlane = planeModel.CreateTransformedCopy(arrowView.TransformToSheet);
                // The base plane must map to a plane parallel to the sheet's XY plane, so that the
                // cutting line found below lies in the sheet.
                if (!plane.DirZ.IsParallelTo(iPlane.DirZ))
                {
                    return false;
                }
                // Two intersection lines are needed. line, in model space, turns the split point
                // into modelSplitParam for the horizontal segment. cuttingLine, in sheet space,
                // orders the split, drag and pivot.
                if (!CompositeSectionHelper.TryGetIntersectionLine(planeModel, input, out ILine line))
                {
                    return false;
                }
                if (!CompositeSectionHelper.TryGetIntersectionLine(sheetPlane, iPlane, out ILine cuttingLine))
                {
                    return false;
                }
                // Picked points are flattened onto the sheet-space base plane before they are
                // measured along cuttingLine.
                splitPoint = iPlane.ProjectPoint(splitPoint).Point;
                dragPoint = iPlane.ProjectPoint(dragPoint).Point;
                double splitParam = cuttingLine.ProjectPoint(splitPoint).Param;
                ICurveEvaluation curveEvaluation = cuttingLine.ProjectPoint(dragPoint);
                // A drag within hitRadius of the cutting line counts as no drag, and the method
                // returns before the planar section is deleted.
                if ((curveEvaluation.Point - dragPoint).Magnitude <= hitRadius)
                {
                    return false;
                }
                double dragParam = curveEvaluation.Param;
                double modelSplitParam = line.ProjectPoint(arrowView.TransformToModel * splitPoint).Param;
                bool horizontalFirst = false;
                // horizontalFirst true puts the horizontal part first and the aligned part after it. With a
                // pivot, the split-versus-pivot order decides this. Without one, the drag side
                // relative to the split decides.
                if (pivotPoint.HasValue)
                {
                    double pivotParam = cuttingLine.ProjectPoint(pivotPoint.Value).Param;
                    horizontalFirst = splitParam > pivotParam;
                }
                else
                {
                    horizontalFirst = (dragParam > splitParam);
                }
                // The old section's object id and name are read before Delete because the
                // composite created below takes both over, the name through Create and the id
                // through ReplaceDefinitionId.
                BasicMoniker basicMoniker = (BasicMoniker)planarSection.Moniker;
                ObjectId objectId = planarSection.Context.Document.GetObjectId(basicMoniker.Id);
                string name = planarSection.Name;
                planarSection.Delete();
                double? pivotOffset = null;
                Geometry.Point3D point3D = splitPoint;
                IDerivedGeometry derivedGeometry = null;
                if (pivotPoint.HasValue)
                {
                    Geometry.Point3D pivotOnLine = cuttingLine.ProjectPoint(pivotPoint.Value).Point;
                    Geometry.Point3D splitOnLine = cuttingLine.ProjectPoint(splitPoint).Point;
                    // The pivot offset is the sheet distance from split to pivot divided by the
                    // view scale; for example, 12 apart at scale 0.5 gives 24. It is negated when
                    // the aligned segment comes first, so its sign follows horizontalFirst.
                    pivotOffset = (pivotOnLine - splitOnLine).Magnitude / arrowView.Scale;
                    if (!horizontalFirst)
                    {
                        pivotOffset = -pivotOffset;
                    }
                    // With a pivot, the fallback point for the aligned segment is the pivot's
                    // position on the cutting line rather than the split point.
                    point3D = pivotOnLine;
                }
                // The aligned segment's reference comes from alignedPivotReference first and
                // breakReference second. Only when both are null is a free model-space point at
                // the pivot or split used.
                if (alignedPivotReference != null)
                {
                    derivedGeometry = alignedPivotReference;
                }
                else if (breakReference != null)
                {
                    derivedGeometry = breakReference;
                }
                else
                {
                    derivedGeometry = new FreePoint(arrowView.TransformToModel * point3D);
                }
                // The horizontal segment is anchored to geometry taken from the old plane's
                // derivation. When none can be taken, a free point at the plane origin is used.
                IDerivedGeometry derivedPivotModel = ConvertOldPlanarToCompositeStepGeometry(arrowView.Context, derivedPlanarGeometry);
                if (derivedPivotModel == null)
                {
                    derivedPivotModel = new FreePoint(planeModel.Origin);
                }
                List<ISectionSegment> segments = new List<ISectionSegment>();
                // The first segment gets SectionStepType.e_Max and carries the pivot offset; the
                // second gets Default and no offset. Only the horizontal-first branch gives the
                // horizontal segment modelSplitParam as its break location; every other segment
                // here uses 0.0.
                if (horizontalFirst)
                {
                    segments.Add(new HorizontalSegment(SectionStepType.e_Max, modelSplitParam, derivedPivotModel, pivotOffset));
                    segments.Add(new AlignedSegment(SectionStepType.Default, 0.0, derivedGeometry, derivedReference, null));
                }
                else
                {
                    segments.Add(new AlignedSegment(SectionStepType.e_Max, 0.0, derivedGeometry, derivedReference, pivotOffset));
                    segments.Add(new HorizontalSegment(SectionStepType.Default, 0.0, derivedPivotModel, null));
                }
                IMoniker<ITransformInstance> orientationMoniker = ((IHasMoniker<ITransformInstance>)arrowView.Orientation).Moniker;
                // The new section is created under arrow.Parent.Parent, on the old derivation or
                // the FreePlane built above, and then takes over the deleted section's object id.
                ICompositeCrossSection compositeCrossSection = CompositeCrossSection.Create(arrow.Parent.Parent, derivedPlanarGeometry, orientationMoniker, segments.ToArray(), name);
                compositeCrossSection.Context.Document.ReplaceDefinitionId(compositeCrossSection.Definition, objectId);
                // Usage counts are rebuilt after the id has been handed over.
                compositeCrossSection.Context.Document.InitializeUsageCounts();
                Collections.LazyList<IDrawingView> lazyList = default(Collections.LazyList<IDrawingView>);
                // Views from all principal views showing the new section are gathered into one
                // list, which becomes createdViews.
                foreach (IDrawingView principalView in DrawingViewHelper.GetAllPrincipalViewsWithCrossSection(arrowView.Parent.Parent, compositeCrossSection))
                {
                    lazyList.AddRange(DrawingViewHelper.CreateAlignedViews(compositeCrossSection, principalView));
                }
                createdViews = lazyList.List;
                // The arrow is reset against its view and section view and then updated, all
                // before the commit.
                DrawingViewHelper.ResetCrossSectionArrow(arrow, arrowView, arrow.CrossSectionView);
                arrow.Update();
                transaction.Commit();
            }
            return true;
        }


        /// <summary>
        /// Replaces a planar section with an offset composite section made from a three-piece
        /// profile. The cutting line on the sheet runs between the arrow's two upper contour end
        /// points. TrySplitLineSegment splits it in the sheet's XY plane, the pieces go back to
        /// model space, and TryGetCompositeDerivedGeometry builds the segments. The moved segment
        /// is then anchored to derivedReference and the other to the old plane's anchor. The
        /// composite takes over the old name and object id, and the arrow end points saved at the
        /// start are restored.
        /// </summary>
        private static bool TrySplitFromPlanarToOffset(ICrossSectionArrow arrow, IPlanarCrossSection planarSection, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, IDerivedGeometry derivedReference, double hitRadius)
        {
            if (planarSection == null || arrow == null || derivedReference == null)
            { 
                return false;
            }
            using (Transaction transaction = new Transaction())
            {
                CrossSectionArrow.TryUpgradeData(arrow);
                CrossSectionArrowData data = arrow.Data;
                if (data == null)
                {
                    return false;
                }
                // End points and side planes are captured before anything changes, so they can be
                // restored on the rebuilt arrow at the end.
                Geometry.Point3D leftArrowEnd = data.LeftArrowEnd;
                Geometry.Point3D rightArrowEnd = data.RightArrowEnd;
                IPlane leftPlane = data.LeftPlane;
                IPlane rightPlane = data.RightPlane;
                IPlane plane = Plane.PlaneXY;
                IDerivedPlanarGeometry derivedPlanarGeometry = planarSection.SectionPlaneDerivation;
                if (derivedPlanarGeometry == null)
                {
                    return false;
                }
                IPlane planeModel = derivedPlanarGeometry.GetDerivedGeometry(planarSection.Context, false);
                if (planeModel == null)
                {
                    planeModel = planarSection.SectionPlane;
                    if (planeModel == null)
                    {
                        return false;
                    }
                    derivedPlanarGeometry = new FreePlane(planeModel);
                }
                IDrawingView arrowView = arrow.ArrowView;
                if (arrowView == null)
                {
                    return false;
                }
                IPlane input;
                if (!CompositeSectionHelper.TryGetBaseSectionData(arrowView.Orientation.Transform, ref planeModel, out input))
                {
                    return false;
                }
                IPlane iPlane = input.CreateTransformedCopy(arrowView.TransformToSheet);
                IPlane sheetPlane = planeModel.CreateTransformedCopy(arrowView.TransformToSheet);
                IPlane sectionPlane = planarSection.SectionPlane;
                if (!plane.DirZ.IsParallelTo(iPlane.DirZ))
                {
                    return false;
                }
                if (!CompositeSectionHelper.TryGetIntersectionLine(sheetPlane, iPlane, out ILine line))
                {
                    return false;
                }
                // The arrow's upper contour end points are projected onto the sheet cutting line,
                // and ordering by parameter makes startPt the lower-parameter end. For example,
                // params 8 for right and 2 for left give startPt at 2 and endPt at 8.
                double rightEndParam = line.ProjectPoint(data.UpperRightContourEndPoint).Param;
                double leftEndParam = line.ProjectPoint(data.UpperLeftContourEndPoint).Param;
                Geometry.Point3D startPt;
                Geometry.Point3D endPt;
                if (rightEndParam > leftEndParam)
                {
                    startPt = line.Evaluate(leftEndParam).Point;
                    endPt = line.Evaluate(rightEndParam).Point;
                }
                else
                {
                    startPt = line.Evaluate(rightEndParam).Point;
                    endPt = line.Evaluate(leftEndParam).Point;
                }
                // plane is the sheet XY plane here, so the split happens in sheet coordinates.
                // item receives the index of the moved piece among the new section segments.
                if (!TrySplitLineSegment(hitRadius, startPt, endPt, splitPoint, dragPoint, plane, out IList<ITrimmedCurve> result, out int item))
                {
                    return false;
                }
                Matrix transformToModel = arrowView.TransformToModel;
                // modelPlane is the sheet XY plane carried into model space; it is the plane the
                // transformed profile curves lie in.
                IPlane modelPlane = plane.CreateTransformedCopy(transformToModel);
                List<ITrimmedCurve> profileCurves = new List<ITrimmedCurve>();
                foreach (ITrimmedCurve trimmedCurve in result)
                {
                    profileCurves.Add(TrimmedCurve.Create(trimmedCurve, transformToModel));
                }
                BasicMoniker basicMoniker = (BasicMoniker)planarSection.Moniker;
                ObjectId objectId = planarSection.Context.Document.GetObjectId(basicMoniker.Id);
                string name = planarSection.Name;
                // The planar section is deleted before the composite segments are computed. If
                // TryGetCompositeDerivedGeometry then fails, the method returns without reaching
                // Commit.
                planarSection.Delete();
                if (!TryGetCompositeDerivedGeometry(arrow.Context, arrowView, profileCurves.ToArray(), modelPlane, derivedPlanarGeometry, out ISectionSegment[] segments, out IMoniker<ITransformInstance> orientationMoniker))
                {
                    return false;
                }
                // A FreePoint reference leaves the computed segment as it is. Any other reference
                // replaces the moved segment with a Default horizontal segment anchored to it,
                // keeping the computed break location.
                if (!(derivedReference is FreePoint))
                {
                    segments[item] = new HorizontalSegment(SectionStepType.Default , segments[item].BreakLocation, derivedReference, null);
                }
                // The unmoved segment is whichever of 0 and 1 is not item, and it is anchored to
                // the old plane's geometry when one can be derived. Only indices 0 and 1 are
                // touched, and the two-segment minimum guarantees both exist.
                IDerivedGeometry derivedGeometry = ConvertOldPlanarToCompositeStepGeometry(arrowView.Context, derivedPlanarGeometry);
                if (derivedGeometry != null)
                {
                    if (item == 0)
                    {
                        segments[1] = new HorizontalSegment(SectionStepType.Default, segments[1].BreakLocation, derivedGeometry, null);
                    }
                    else
                    {
                        segments[0] = new HorizontalSegment(SectionStepType.Default , segments[0].BreakLocation, derivedGeometry, null);
                    }
                }
                ICompositeCrossSection compositeCrossSection = CompositeCrossSection.Create(arrow.Parent.Parent, derivedPlanarGeometry, orientationMoniker, segments, name);
                compositeCrossSection.Context.Document.ReplaceDefinitionId(compositeCrossSection.Definition, objectId);
                compositeCrossSection.Context.Document.InitializeUsageCounts();
                DrawingViewHelper.ResetCrossSectionArrow(arrow, arrowView, arrow.CrossSectionView);
                arrow.Update();
                // When the new section's normal points opposite to the old one, the orientation
                // relationship of the section view's master detail source is flipped.
                if (sectionPlane.DirZ.IsOppositeTo(((IBasePlanarCrossSection)compositeCrossSection).SectionPlane.DirZ))
                {
                    IDrawingView masterDetailSource = arrow.CrossSectionView.MasterDetailSource;
                    if (masterDetailSource != null)
                    {
                        OrientationRelationshipHelper.TryFlipAuxViewRelationShip(masterDetailSource.Orientation);
                    }
                }
                // The original arrow end points are restored in a nested transaction that is
                // committed only if the restore succeeds. A failed restore does not stop the outer
                // commit.
                using (Transaction restoreTransaction = new Transaction())
                {
                    if (DrawingViewHelper.TryRestoreCompositeCrossSectionArrowEndPoints(arrow, leftArrowEnd, rightArrowEnd, leftPlane, rightPlane))
                    {
                        restoreTransaction.Commit();
                    }
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Picks the geometry a composite step should hang on from an old planar derivation: the
        /// axis for an offset plane through an axis, and the independent origin for the three other
        /// recognised kinds. Types are tried in order and the first match wins. A null context,
        /// null input or any other type gives null. The aligned path then uses a free point at the
        /// plane origin, and the offset path leaves the segment unchanged.
        /// </summary>
        public static IDerivedGeometry ConvertOldPlanarToCompositeStepGeometry(IEvalContext context, IDerivedPlanarGeometry input)
        {
            if (context == null || input == null)
            {
                return null;
            }
            OffsetPlaneThroughAxis offsetPlaneThroughAxis = input as OffsetPlaneThroughAxis;
            if (offsetPlaneThroughAxis != null)
            {
                return offsetPlaneThroughAxis.AxisGeometry;
            }
            OrthoDrawingDerivedGeometry orthoDrawingDerivedGeometry = input as OrthoDrawingDerivedGeometry;
            if (orthoDrawingDerivedGeometry != null)
            {
                return orthoDrawingDerivedGeometry.GetIndependentOrigin(context);
            }
            ViewPlaneGeometry viewPlaneGeometry = input as ViewPlaneGeometry;
            if (viewPlaneGeometry != null)
            {
                return viewPlaneGeometry.GetIndependentOrigin(context);
            }
            ThroughRefArrowDerivedGeometry throughRefArrowDerivedGeometry = input as ThroughRefArrowDerivedGeometry;
            if (throughRefArrowDerivedGeometry != null)
            {
                return throughRefArrowDerivedGeometry.GetIndependentOrigin(context);
            }
            return null;
        }

        /// <summary>
        /// Sends a composite section to the aligned or the offset addition. index selects the
        /// composite segment under the split, and address selects the section segment that is
        /// changed.
        /// </summary>
        private static bool TrySplitCompositeCrossSection(IDerivedGeometry breakReference, bool addAligned, ICrossSectionArrow arrow, ICompositeCrossSection compositeSection, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, int index, int address, double hitRadius, IDerivedGeometry derivedReference, Geometry.Point3D? pivotPoint, IDerivedGeometry alignedPivotReference, out ICollection<IDrawingView> createdViews)
        {
            createdViews = Collections.EmptyCollection<IDrawingView>.Default;
            if (!addAligned)
            {
                return TryAddOffsetToComposite(arrow, compositeSection, splitPoint, dragPoint, index, address, hitRadius, derivedReference);
            }
            return TryAddAlignedToComposite(breakReference, pivotPoint , arrow, compositeSection, splitPoint, dragPoint, index, address, hitRadius, derivedReference, alignedPivotReference, out createdViews);
        }

        /// <summary>
        /// Adds an aligned segment at one end of an existing composite section. Frozen sections and
        /// sections with slanted parts are refused. address must name the first or last section
        /// segment, for example 0 or 2 when there are three. Aligned views are made only for
        /// section chunks that appear after the change.
        /// </summary>
        private static bool TryAddAlignedToComposite(IDerivedGeometry breakReference, Geometry.Point3D? pivotPoint, ICrossSectionArrow arrow, ICompositeCrossSection compositeSection, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, int index, int address, double hitRadius, IDerivedGeometry derivedReference, IDerivedGeometry alignedPivotReference, out ICollection<IDrawingView> createdViews)
        {
            createdViews = Collections.EmptyCollection<IDrawingView>.Default;
            if (compositeSection == null || compositeSection.IsFrozen || arrow == null || compositeSection.HasSlantedSections)
            {
                return false;
            }
            IDrawingView arrowView = arrow.ArrowView;
            if (arrowView == null || arrowView.IsDeleted)
            {
                return false;
            }
            Matrix transformToSheet = arrowView.TransformToSheet;
            Matrix transformToModel = arrowView.TransformToModel;
            // The view's bounding box is taken in view space and carried to model space. An empty
            // box means there is nothing to cut.
            Box box = transformToModel * arrowView.GetBoundingBox(Matrix.Identity);
            if (box.IsEmpty)
            {
                return false;
            }
            IPlane sectionPlaneInSectionSpace;
            if (!arrow.TryGetSectionPlaneInSectionSpace(out sectionPlaneInSectionSpace)) 
            {
                return false;
            }
            compositeSection.Update();
            ISectionSegment[] segments = compositeSection.Segments;
            if (segments == null)
            {
                return false;
            }
            // address must first be a valid section segment index and then an end one. index is
            // checked separately below, against the composite segments, which is a different list.
            if (address < 0 || address > segments.Length - 1)
            {
                return false;
            }
            if (address != 0 && address != segments.Length - 1)
            {
                return false;
            }
            CompositeSegment[] compositeSegments = compositeSection.GetCompositeSegments(box, sectionPlaneInSectionSpace);
            if (compositeSegments == null || compositeSegments.Length < 1)
            {
                return false;
            }
            if (index < 0 || index > compositeSegments.Length - 1)
            {
                return false;
            }
            // Chunk keys are copied before the change so the keys added by it can be found
            // afterwards by difference.
            Collections.Set<int> set = new Collections.Set<int>(compositeSection.SectionChunksDictionary.Keys);
            IPlane profilePlane = compositeSection.ProfilePlane;
            if (profilePlane == null)
            {
                return false;
            }
            IPlane sectionPlane = ((IBasePlanarCrossSection)compositeSection).SectionPlane;
            if (sectionPlane == null)
            {
                return false;
            }
            ILine paramLine = compositeSection.ParamLine;
            if (paramLine == null)
            {
                return false;
            }
            IPlane iPlane = profilePlane.CreateTransformedCopy(transformToSheet);
            IPlane plane = Plane.PlaneXY;
            List<ITrimmedCurve> sheetCurves;
            List<int> sectionSegmentIndices;
            // The profile plane must map parallel to the sheet XY plane, so that projecting onto
            // it keeps the curves in the sheet.
            Direction direction = iPlane.DirZ;
            if (!direction.IsParallelTo(plane.DirZ))
            {
                return false;
            }
            sheetCurves = new List<ITrimmedCurve>();
            sectionSegmentIndices = new List<int>();
            // An entry may be null when a composite segment has no curve. sectionSegmentIndices records, for each
            // composite segment, the section segment it comes from.
            foreach (CompositeSegment item in compositeSegments)
            {
                ITrimmedCurve trimmedCurve = null;
                if (item.Curve != null)
                {
                    trimmedCurve = TrimmedCurve.Create(item.Curve, transformToSheet);
                    trimmedCurve = ProjectionHelper.ProjectTrimmedCurve(trimmedCurve, iPlane);
                }
                sheetCurves.Add(trimmedCurve);
                sectionSegmentIndices.Add(item.SectionSegmentIndex);
            }
            using (Transaction transaction = new Transaction())
            {
                CrossSectionArrowData data = arrow.Data;
                if (data == null)
                {
                    return false;
                }
                Geometry.Point3D leftArrowEnd = data.LeftArrowEnd;
                Geometry.Point3D rightArrowEnd = data.RightArrowEnd;
                IPlane leftPlane = data.LeftPlane;
                IPlane rightPlane = data.RightPlane;
                CompositeSegment compositeSegment = compositeSegments[index];
                ITrimmedCurve sheetCurve = sheetCurves[index];
                if (sheetCurve == null)
                {
                    return false;
                }
                // Only a composite segment whose curve is an ILine can take the aligned segment;
                // any other curve ends the attempt.
                ILine line = sheetCurve.GetCurve<ILine>();
                if (line == null)
                {
                    return false;
                }
                // The drag is measured against the whole line of the picked segment, not just its
                // trimmed span, after being flattened onto the profile plane.
                Geometry.Point3D point3D = iPlane.ProjectPoint(dragPoint).Point;
                Geometry.Point3D point3D2 = line.ProjectPoint(point3D).Point;
                if ((point3D - point3D2).Magnitude <= hitRadius)
                {
                    return false;
                }
                IDerivedPlanarGeometry derivedPlanarGeometry = compositeSection.PrincipalPlanarGeometry;
                ISectionSegment sectionSegment = compositeSection.Segments[address];
                double? value = null;
                Geometry.Point3D point3D4 = splitPoint;
                if (pivotPoint.HasValue)
                {
                    Geometry.Point3D point3D5 = iPlane.ProjectPoint(pivotPoint.Value).Point;
                    Geometry.Point3D point3D6 = iPlane.ProjectPoint(splitPoint).Point;
                    // As in the planar path, the pivot offset is the sheet distance over the view
                    // scale, and the fallback point moves to the pivot. Here both points are
                    // projected onto the profile plane rather than onto a line, so the distance is
                    // the full in-plane distance.
                    value = (point3D5 - point3D6).Magnitude / arrowView.Scale;
                    point3D4 = point3D5;
                }
                IDerivedGeometry derivedGeometry = null;       
                if (alignedPivotReference != null)
                {
                    derivedGeometry = alignedPivotReference;
                }
                else if (breakReference != null)
                {
                    derivedGeometry = breakReference;
                }
                else
                {
                    derivedGeometry = new FreePoint(arrowView.TransformToModel * point3D4);
                }
                List<ISectionSegment> newSegments = new List<ISectionSegment>(segments);
                // breakParams and lastSegments are kept in step with the segment list: each
                // insertion or append below adds a null to both at the matching position, keeping
                // all three the same length.
                List<double?> breakParams = CrossSectionArrow.GetBreakParams(compositeSection);
                List<Pair<Geometry.Point3D, Geometry.Point3D>?> lastSegments = CrossSectionArrow.GetLastSegments(compositeSection);
                // At the start, the aligned segment is inserted as e_Max with the offset negated.
                // At the end, the old last segment is copied as e_Max with the offset, and the
                // aligned segment is appended as Default with no offset.
                if (address == 0)
                {
                    newSegments.Insert(0, new AlignedSegment(SectionStepType.e_Max, 0.0, derivedGeometry, derivedReference, (value != null) ? (-value) : null));
                    breakParams.Insert(0, null);
                    lastSegments.Insert(0, null);
                }
                else
                {
                    newSegments[address] = newSegments[address].GetCopy(newSegments[address].BreakLocation, SectionStepType.e_Max, value);
                    newSegments.Add(new AlignedSegment(SectionStepType.Default, 0.0, derivedGeometry, derivedReference, null));
                    breakParams.Add(null);
                    lastSegments.Add(null);
                }
                // The section view is rebuilt from the new lists, then the arrow is reset and both
                // section and arrow are updated. SectionChunksDictionary is read only after
                // compositeSection.Update so that it reflects the change.
                DrawingViewFactory.ModifyCompositeCrossSectionView(arrow.CrossSectionView, null, newSegments.ToArray(), breakParams.ToArray(), lastSegments.ToArray());
                DrawingViewHelper.ResetCrossSectionArrow(arrow, arrowView, arrow.CrossSectionView);
                compositeSection.Update();
                arrow.Update();
                Collections.Set<int> addedKeys = new Collections.Set<int>();
                foreach (int key in compositeSection.SectionChunksDictionary.Keys)
                {
                    if (!set.Contains(key))
                    {
                        addedKeys.Add(key);
                    }
                }
                // Aligned views are created only for chunk keys absent before the change, in each
                // principal view showing the section, and a null from CreateAlignedView is
                // skipped. If no key is new, createdViews stays empty although the method still
                // returns true.
                if (addedKeys.Count > 0)
                {
                    Collections.LazyList<IDrawingView> lazyList = default(Collections.LazyList<IDrawingView>);
                    foreach (IDrawingView principalView in DrawingViewHelper.GetAllPrincipalViewsWithCrossSection(arrowView.Parent.Parent, compositeSection))
                    {
                        foreach (int addedKey in addedKeys)
                        {
                            IDrawingView drawingView = DrawingViewHelper.CreateAlignedView(addedKey, compositeSection, principalView);
                            if (drawingView != null)
                            {
                                lazyList.Add(drawingView);
                            }
                        }
                    }
                    createdViews = lazyList.List;
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Adds an offset step inside an existing composite section by splitting one straight
        /// composite segment and rebuilding the section segment list around it. Frozen and aligned
        /// sections are refused. The picked segment, its neighbours and the segments two away are
        /// read from sheet-space curves. The neighbours must be straight and perpendicular to the
        /// picked segment, and at least one must exist. The list is then rebuilt in three cases,
        /// for a first, last or middle segment. When the moved piece lands within hitRadius of a
        /// parallel segment two away, it is merged with that segment.
        /// </summary>
        private static bool TryAddOffsetToComposite(ICrossSectionArrow arrow, ICompositeCrossSection compositeSection, Geometry.Point3D splitPoint, Geometry.Point3D dragPoint, int index, int address, double hitRadius, IDerivedGeometry derivedReference)
        {
            if (compositeSection == null || compositeSection.IsFrozen || arrow == null || compositeSection.IsAligned)
            {
                return false;
            }
            IDrawingView arrowView = arrow.ArrowView;
            if (arrowView == null || arrowView.IsDeleted)
            {
                return false;
            }
            Matrix transformToSheet = arrowView.TransformToSheet;
            Matrix transformToModel = arrowView.TransformToModel;
            Box box = transformToModel * arrowView.GetBoundingBox(Matrix.Identity);
            if (box.IsEmpty)
            {
                return false;
            }
            IPlane sectionPlaneInSectionSpace;
            if (!arrow.TryGetSectionPlaneInSectionSpace(out sectionPlaneInSectionSpace))
            {
                return false;
            }
            compositeSection.Update();
            CompositeSegment[] compositeSegments = compositeSection.GetCompositeSegments(box, sectionPlaneInSectionSpace);
            if (compositeSegments == null || compositeSegments.Length < 1)
            {
                return false;
            }
            if (index < 0 || index > compositeSegments.Length - 1)
            {
                return false;
            }
            IPlane profilePlane = compositeSection.ProfilePlane;
            if (profilePlane == null)
            {
                return false;
            }
            IPlane sectionPlane = ((IBasePlanarCrossSection)compositeSection).SectionPlane;
            if (sectionPlane == null)
            {
                return false;
            }
            ILine paramLine = compositeSection.ParamLine;
            if (paramLine == null)
            {
                return false;
            }
            IPlane iPlane = profilePlane.CreateTransformedCopy(transformToSheet);
            IPlane plane = Plane.PlaneXY;
            List<ITrimmedCurve> sheetCurves;
            List<int> sectionSegmentIndices;
            Direction direction = iPlane.DirZ;
            if (!direction.IsParallelTo(plane.DirZ))
            {
                return false;
            }
            // Each composite curve is carried to the sheet and flattened onto the profile plane. A
            // null is kept for a segment without a curve, so positions in sheetCurves and
            // sectionSegmentIndices stay matched to index.
            sheetCurves = new List<ITrimmedCurve>();
            sectionSegmentIndices = new List<int>();
            foreach (CompositeSegment item in compositeSegments)
            {
                ITrimmedCurve trimmedCurve = null;
                if (item.Curve != null)
                {
                    trimmedCurve = TrimmedCurve.Create(item.Curve, transformToSheet);
                    trimmedCurve = ProjectionHelper.ProjectTrimmedCurve(trimmedCurve, iPlane);
                }
                sheetCurves.Add(trimmedCurve);
                sectionSegmentIndices.Add(item.SectionSegmentIndex);
            }
            using (Transaction outerTransaction = new Transaction())
            {
                CrossSectionArrowData data = arrow.Data;
                if (data == null)
                {
                    return false;
                }
                Geometry.Point3D leftArrowEnd = data.LeftArrowEnd;
                Geometry.Point3D rightArrowEnd = data.RightArrowEnd;
                IPlane leftPlane = data.LeftPlane;
                IPlane rightPlane = data.RightPlane;
                // Neighbour lookups: previousLine is the previous segment, nextLine the next. previousPreviousParallel and nextNextParallel
                // are set when the segment two before or two after is parallel to the one being
                // split, so the shifted piece might join it.
                CompositeSegment compositeSegment = compositeSegments[index];
                ITrimmedCurve previousCurve = null;
                ITrimmedCurve nextCurve = null;
                ILine previousLine = null;
                ILine nextLine = null;
                ILine splitLine = null;
                ITrimmedCurve splitCurve = null;
                bool nextNextParallel = false;
                bool previousPreviousParallel = false;
                splitCurve = sheetCurves[index];
                if (splitCurve == null)
                {
                    return false;
                }
                splitLine = splitCurve.GetCurve<ILine>();
                if (splitLine == null)
                {
                    return false;
                }
                // Each neighbour that exists must be a non-null straight curve or the whole split
                // fails. For example, with five curves and index 2, curves 1 and 3 are the
                // neighbours and 0 and 4 the ones two away. With index 0, only curves 1 and 2 are
                // read.
                if (index > 0)
                {
                    previousCurve = sheetCurves[index - 1];
                    if (previousCurve == null)
                    {
                        return false;
                    }
                    previousLine = previousCurve.GetCurve<ILine>();
                    if (previousLine == null)
                    {
                        return false;
                    }
                }
                if (index > 1)
                {
                    ITrimmedCurve previousPreviousCurve = sheetCurves[index - 2];
                    if (previousPreviousCurve == null)
                    {
                        return false;
                    }
                    ILine previousPreviousLine = previousPreviousCurve.GetCurve<ILine>();
                    if (previousPreviousLine == null)
                    {
                        return false;
                    }
                    Direction previousPreviousDirection = previousPreviousLine.Direction;
                    previousPreviousParallel = previousPreviousDirection.IsParallelTo(splitLine.Direction);
                }
                if (index < sheetCurves.Count - 2)
                {
                    ITrimmedCurve nextNextCurve = sheetCurves[index + 2];
                    if (nextNextCurve == null)
                    {
                        return false;
                    }
                    ILine nextNextLine = nextNextCurve.GetCurve<ILine>();
                    if (nextNextLine == null)
                    {
                        return false;
                    }
                    Direction nextNextDirection = nextNextLine.Direction;
                    nextNextParallel = nextNextDirection.IsParallelTo(splitLine.Direction);
                }
                if (index < sheetCurves.Count - 1)
                {
                    nextCurve = sheetCurves[index + 1];
                    if (nextCurve == null)
                    {
                        return false;
                    }
                    nextLine = nextCurve.GetCurve<ILine>();
                    if (nextLine == null)
                    {
                        return false;
                    }
                }
                // A segment with no neighbour on either side cannot take a step.
                if (previousCurve == null && nextCurve == null)
                {
                    return false;
                }
                // Every neighbour present must be perpendicular to the picked segment, so the
                // picked segment sits between steps.
                if (previousLine != null)
                {
                    Direction previousDirection = previousLine.Direction;
                    if (!previousDirection.IsPerpendicularTo(splitLine.Direction))
                    {
                        return false;
                    }
                }
                if (nextLine != null)
                {
                    Direction nextDirection = nextLine.Direction;
                    if (!nextDirection.IsPerpendicularTo(splitLine.Direction))
                    {
                        return false;
                    }
                }
                // The split runs on the profile plane in sheet space. result holds the three sheet
                // curves, and newSegmentIndex tells which of the two new section segments is the
                // moved one.
                if (!TrySplitLineSegment(hitRadius, splitCurve.StartPoint, splitCurve.EndPoint, splitPoint, dragPoint, iPlane, out IList<ITrimmedCurve> result, out int newSegmentIndex))
                {
                    return false;
                }
                List<ITrimmedCurve> profileCurves = new List<ITrimmedCurve>();
                foreach (ITrimmedCurve splitPiece in result)
                {
                    profileCurves.Add(TrimmedCurve.Create(splitPiece, transformToModel));
                }
                IDerivedPlanarGeometry derivedPlanarGeometry = compositeSection.PrincipalPlanarGeometry;
                if (derivedPlanarGeometry == null)
                {
                    return false;
                }
                // If the principal derivation no longer evaluates, a FreePlane on the current
                // section plane is used instead.
                if (derivedPlanarGeometry.GetDerivedGeometry(compositeSection.Context, false) == null)
                {
                    derivedPlanarGeometry = new FreePlane(sectionPlane);
                }
                if (!TryGetCompositeDerivedGeometry(arrow.Context, arrow.ArrowView, profileCurves.ToArray(), profilePlane, derivedPlanarGeometry, out ISectionSegment[] newSegments, out IMoniker<ITransformInstance> orientationMoniker))
                {
                    return false;
                }
                // The moved segment is anchored to derivedReference unless that is a FreePoint,
                // keeping its break location and arc radius.
                if (!(derivedReference is FreePoint))
                {
                    newSegments[newSegmentIndex] = new HorizontalSegment(SectionStepType.Default , newSegments[newSegmentIndex].BreakLocation, derivedReference, newSegments[newSegmentIndex].ArcRadius);
                }
                List<Pair<Geometry.Point3D, Geometry.Point3D>?> lastSegments = CrossSectionArrow.GetLastSegments(compositeSection);
                ISectionSegment sectionSegment = compositeSection.Segments[address];
                Pair<Geometry.Point3D, Geometry.Point3D>? lastSegment = lastSegments[address];
                // The unmoved segment reuses the original section segment. It is used as it is
                // when it comes second, and as a copy broken at the split point in model space
                // when it comes first.
                if (newSegmentIndex == 0)
                {
                    newSegments[1] = sectionSegment;
                }
                else
                {
                    ISectionSegment segmentCopyAtBreakLocation  = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(lastSegment, sectionSegment, transformToModel * splitPoint, compositeSection.Context, sectionPlane, profilePlane, paramLine, sectionSegment.StepType);
                    if (segmentCopyAtBreakLocation == null)
                    {
                        return false;
                    }
                    newSegments[0] = segmentCopyAtBreakLocation;
                }
                List<ISectionSegment> newSectionSegments = new List<ISectionSegment>();
                List<Pair<Geometry.Point3D, Geometry.Point3D>?> newLastSegments = new List<Pair<Geometry.Point3D, Geometry.Point3D>?>();
                // First segment: nothing precedes it, so the rebuilt list starts with the new
                // pieces and then copies the rest.
                if (previousCurve == null)
                {
                    int resumeIndex = 0;
                    int lastAddedSegment;
                    if (newSegmentIndex == 1)
                    {
                        // When the second piece moved, the gap from its end to the start of the
                        // curve two ahead decides whether they meet. With no such curve the gap is
                        // double.MaxValue, so the moved piece is always kept and broken at its
                        // end.
                        if (index + 2 < sheetCurves.Count && sheetCurves[index + 2] == null)
                        {
                            return false;
                        }
                        double magnitude = (index + 2 < sheetCurves.Count) ? (result[2].EndPoint - sheetCurves[index + 2].StartPoint).Magnitude : double.MaxValue;
                        newSectionSegments.Add(newSegments[0]);
                        newLastSegments.Add(lastSegment);
                        // Within hitRadius, a parallel segment two ahead continues the moved
                        // piece, so the piece is dropped and the copy loop resumes at that
                        // segment. A segment that is not parallel keeps the piece as computed.
                        if (magnitude <= hitRadius)
                        {
                            if (nextNextParallel)
                            {
                                resumeIndex = index + 2;
                            }
                            else
                            {
                                newSectionSegments.Add(newSegments[1]);
                                newLastSegments.Add(lastSegment);
                                resumeIndex = index + 2;
                            }
                        }
                        else
                        {
                            // Otherwise the moved piece is copied with its break at its own end,
                            // mapped from sheet back to model through the inverse sheet transform,
                            // and with no last segment.
                            ISectionSegment segmentCopyAtBreakLocation  = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(null, newSegments[1], transformToSheet.Inverse * result[2].EndPoint, compositeSection.Context, sectionPlane, profilePlane, paramLine, newSegments[1].StepType);
                            if (segmentCopyAtBreakLocation == null)
                            {
                                return false;
                            }
                            newSectionSegments.Add(segmentCopyAtBreakLocation);
                            newLastSegments.Add(lastSegment);
                            resumeIndex = index + 2;
                        }
                    }
                    else
                    {
                        // When the first piece moved, both it and the remainder are added. The
                        // remainder is broken at result[2].EndPoint using the original last
                        // segment.
                        newSectionSegments.Add(newSegments[0]);
                        newLastSegments.Add(lastSegment);
                        ISectionSegment segmentCopyAtBreakLocation  = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(lastSegment, newSegments[1], transformToSheet.Inverse * result[2].EndPoint, compositeSection.Context, sectionPlane, profilePlane, paramLine, newSegments[1].StepType);
                        if (segmentCopyAtBreakLocation == null)
                        {
                            return false;
                        }
                        newSectionSegments.Add(segmentCopyAtBreakLocation);
                        newLastSegments.Add(lastSegment);
                        resumeIndex = index + 2;
                    }
                    // resumeIndex is index + 2 on every branch above, so copying skips the picked
                    // segment and its step neighbour, whose shapes the new pieces now cover.
                    lastAddedSegment = -1;
                    // Consecutive composite segments that come from the same section segment are
                    // added once only. lastAddedSegment tracks the last index added.
                    for (int j = resumeIndex; j < sectionSegmentIndices.Count; j++)
                    {
                        // Example: indices 2, 2, 3 from resumeIndex add section segments 2 and 3
                        // once each, each with its own last segment.
                        if (sectionSegmentIndices[j] != lastAddedSegment)
                        {
                            newSectionSegments.Add(compositeSection.Segments[sectionSegmentIndices[j]]);
                            newLastSegments.Add(lastSegments[sectionSegmentIndices[j]]);
                            lastAddedSegment = sectionSegmentIndices[j];
                        }
                    }
                }
                else if (nextCurve == null)
                {
                    // Last segment: the loop copies section segments up to index − 2, stopping
                    // before the perpendicular neighbour at index − 1, and the new pieces close
                    // the list.
                    int lastAddedSegment = -1;
                    for (int k = 0; k <= index - 2; k++)
                    {
                        if (sectionSegmentIndices[k] != lastAddedSegment)
                        {
                            newSectionSegments.Add(compositeSection.Segments[sectionSegmentIndices[k]]);
                            newLastSegments.Add(lastSegments[sectionSegmentIndices[k]]);
                            lastAddedSegment = sectionSegmentIndices[k];
                        }
                    }
                    if (newSegmentIndex == 0)
                    {
                        if (sheetCurves[index - 1] == null)
                        {
                            return false;
                        }
                        // When the first piece moved, its start is compared with the start of the
                        // neighbour before it to see whether the moved piece reaches back to the
                        // segment two before.
                        if ((result[0].StartPoint - sheetCurves[index - 1].StartPoint).Magnitude <= hitRadius)
                        {
                            // previousPreviousParallel is true only when index > 1, so the loop
                            // above has run at least once and Count − 1 is a valid position to
                            // read.
                            if (previousPreviousParallel)
                            {
                                ISectionSegment segmentCopyAtBreakLocation = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(newLastSegments[newLastSegments.Count - 1], newSectionSegments[newSectionSegments.Count - 1], transformToSheet.Inverse * result[0].EndPoint, compositeSection.Context, sectionPlane, profilePlane, paramLine, newSectionSegments[newSectionSegments.Count - 1].StepType);
                                if (segmentCopyAtBreakLocation == null)
                                {
                                    return false;
                                }
                                // The previously added segment is replaced in place by a copy
                                // broken at the moved piece's end. One last-segment entry is added
                                // below for the single segment appended, so the two lists stay the
                                // same length.
                                newSectionSegments[newSectionSegments.Count - 1] = segmentCopyAtBreakLocation;
                                newSectionSegments.Add(newSegments[1]);
                                newLastSegments.Add(lastSegment);
                            }
                            else
                            {
                                newSectionSegments.Add(newSegments[0]);
                                newSectionSegments.Add(newSegments[1]);
                                newLastSegments.Add(lastSegment);
                                newLastSegments.Add(lastSegment);
                            }
                        }
                        else
                        {
                            newSectionSegments.Add(newSegments[0]);
                            newSectionSegments.Add(newSegments[1]);
                            newLastSegments.Add(lastSegment);
                            newLastSegments.Add(lastSegment);
                        }
                    }
                    else
                    {
                        newSectionSegments.Add(newSegments[0]);
                        newSectionSegments.Add(newSegments[1]);
                        newLastSegments.Add(lastSegment);
                        newLastSegments.Add(lastSegment);
                    }
                }
                else
                {
                    // Middle segment: the prefix up to index − 2 is copied as in the last-segment
                    // case. The new pieces are handled as in the first-segment case when the
                    // second piece moved, and as in the last-segment case when the first moved.
                    // The rest is then copied from resumeIndex.
                    int lastAddedSegment = -1;
                    int resumeIndex;
                    for (int l = 0; l <= index - 2; l++)
                    {
                        if (sectionSegmentIndices[l] != lastAddedSegment)
                        {
                            newSectionSegments.Add(compositeSection.Segments[sectionSegmentIndices[l]]);
                            newLastSegments.Add(lastSegments[sectionSegmentIndices[l]]);
                            lastAddedSegment = sectionSegmentIndices[l];
                        }
                    }
                    resumeIndex = 0;
                    if (newSegmentIndex == 1)
                    {
                        if (index + 2 < sheetCurves.Count && sheetCurves[index + 2] == null)
                        {
                            return false;
                        }
                        // Same gap test as for a first segment: the moved second piece against the
                        // start of the curve two ahead, or double.MaxValue when there is none.
                        double gapToNextNext = (index + 2 < sheetCurves.Count) ? (result[2].EndPoint - sheetCurves[index + 2].StartPoint).Magnitude : double.MaxValue;
                        newSectionSegments.Add(newSegments[0]);
                        newLastSegments.Add(lastSegment);
                        if (gapToNextNext <= hitRadius)
                        {
                            if (nextNextParallel)
                            {
                                resumeIndex = index + 2;
                            }
                            else
                            {
                                newSectionSegments.Add(newSegments[1]);
                                newLastSegments.Add(lastSegment);
                                resumeIndex = index + 2;
                            }
                        }
                        else
                        {
                            ISectionSegment segmentCopyAtBreakLocation = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(null, newSegments[1], transformToSheet.Inverse * result[2].EndPoint, compositeSection.Context, sectionPlane, profilePlane, paramLine, newSegments[1].StepType);
                            if (segmentCopyAtBreakLocation == null)
                            {
                                return false;
                            }
                            newSectionSegments.Add(segmentCopyAtBreakLocation);
                            newLastSegments.Add(lastSegment);
                            resumeIndex = index + 2;
                        }
                    }
                    else
                    {
                        if (sheetCurves[index - 1] == null)
                        {
                            return false;
                        }
                        // Same start-gap test as for a last segment: the moved first piece against
                        // the start of the neighbour before it.
                        if ((result[0].StartPoint - sheetCurves[index - 1].StartPoint).Magnitude <= hitRadius)
                        {
                            if (previousPreviousParallel)
                            {
                                ISectionSegment segmentCopyAtBreakLocation = CompositeSectionHelper.GetSegmentCopyAtBreakLocation(newLastSegments[newLastSegments.Count - 1], newSectionSegments[newSectionSegments.Count - 1], transformToSheet.Inverse * result[0].EndPoint, compositeSection.Context, sectionPlane, profilePlane, paramLine, newSectionSegments[newSectionSegments.Count - 1].StepType);
                                if (segmentCopyAtBreakLocation == null)
                                {
                                    return false;
                                }
                                newSectionSegments[newSectionSegments.Count - 1] = segmentCopyAtBreakLocation;
                                newSectionSegments.Add(newSegments[1]);
                                newLastSegments.Add(lastSegment);
                            }
                            else
                            {
                                newSectionSegments.Add(newSegments[0]);
                                newSectionSegments.Add(newSegments[1]);
                                newLastSegments.Add(lastSegment);
                                newLastSegments.Add(lastSegment);
                            }
                        }
                        else
                        {
                            newSectionSegments.Add(newSegments[0]);
                            newSectionSegments.Add(newSegments[1]);
                            newLastSegments.Add(lastSegment);
                            newLastSegments.Add(lastSegment);
                        }
                        // Every moved-first outcome resumes copying at index + 2, past the picked
                        // segment and its following step.
                        resumeIndex = index + 2;
                    }
                    for (int m = resumeIndex; m < sectionSegmentIndices.Count; m++)
                    {
                        // lastAddedSegment carries over from the first loop, so a section segment already
                        // added just before is not added twice.
                        if (lastAddedSegment != sectionSegmentIndices[m])
                        {
                            newSectionSegments.Add(compositeSection.Segments[sectionSegmentIndices[m]]);
                            newLastSegments.Add(lastSegments[sectionSegmentIndices[m]]);
                            lastAddedSegment = sectionSegmentIndices[m];
                        }
                    }
                }
                // Break parameters are passed as null here, unlike in the aligned path. The saved
                // arrow end points are then restored in a nested transaction that commits only on
                // success, and the outer commit follows either way.
                DrawingViewFactory.ModifyCompositeCrossSectionView(arrow.CrossSectionView, null, newSectionSegments.ToArray(), null, newLastSegments.ToArray());
                DrawingViewHelper.ResetCrossSectionArrow(arrow, arrowView, arrow.CrossSectionView);
                compositeSection.Update();
                arrow.Update();
                using (Transaction transaction = new Transaction())
                {
                    if (DrawingViewHelper.TryRestoreCompositeCrossSectionArrowEndPoints(arrow, leftArrowEnd, rightArrowEnd, leftPlane, rightPlane))
                    {
                        transaction.Commit();
                    }
                }
                outerTransaction.Commit();
            }
            return true;
        }
    }
}
