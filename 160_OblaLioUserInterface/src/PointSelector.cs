/*
 * Collects the point-like objects a pick box catches, for both in-plane (2D) and model (3D)
 * picking. Select2D and Select3D each fill a LazyList from private gatherers. Each gatherer walks
 * the part's children and tests each candidate point with PickBoxHelper.SelectPoint. Sheet metal
 * markers feed both paths: the 2D path keeps only markers on the pick plane, while the 3D path
 * passes a null plane and so takes any marker whose point is hit. A vertex selector, created only
 * under legacy behavior, adds vertex hits to both paths when present.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.SheetMetal;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class PointSelector : AbstractPickBoxSelector
    {
        /// <summary>
        /// Stays null unless the constructor's legacy check passes; both Select methods test it for
        /// null before adding its vertex hits.
        /// </summary>
        private VertexSelector vertexSelectorForLegacy;

        public PointSelector()
        {
            if (LegacyBehavior.IsLegacy(1.327))
                vertexSelectorForLegacy = new VertexSelector();
        }

        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            // Sketch curves or points are gathered only while the host window is in section mode.
            // In other modes the 2D result holds just legacy vertices and on-plane markers. The
            // pick filter is handed to the helper rather than tested here.
            if (((IHostWindow)pickBoxInfo.Window).SectionMode == SectionMode.Section)
                result.AddRange(PickBoxHelper.SelectSketchCurvesOrPoints2D(pickBoxInfo, pickBoxInfo.Context, pickBoxInfo.Part, pickBoxInfo.Filter, pickBoxInfo.AllSketchesInPlane, false, false));

            if (vertexSelectorForLegacy != null)
                result.AddRange(vertexSelectorForLegacy.Select2D(pickBoxInfo));

            // Passing the pick plane keeps only markers whose face lies in that plane.
            result.AddRange(SelectSheetMetalMarkers(pickBoxInfo, pickBoxInfo.Plane));

            return result.List;
        }

        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            // Nothing is gathered unless the filter admits points. Sources are appended in a fixed
            // order: legacy vertices, coordinate systems, pattern members, markers, datum points,
            // then sketch points.
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Point))
            {
                if (vertexSelectorForLegacy != null)
                    result.AddRange(vertexSelectorForLegacy.Select3D(pickBoxInfo));

                result.AddRange(SelectCoordinateSystems(pickBoxInfo));
                result.AddRange(SelectPointPatternMembers(pickBoxInfo));
                // A null plane skips the on-plane test, so every marker whose point falls in the
                // pick box is taken.
                result.AddRange(SelectSheetMetalMarkers(pickBoxInfo, null));
                result.AddRange(SelectDatumPoints(pickBoxInfo));
                result.AddRange(SelectSketchPoints(pickBoxInfo));
            }
            return result.List;
        }

        private ICollection<IEvaluation> SelectCoordinateSystems(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                foreach (ICoordinateSystem coordinateSystem in pickBoxInfo.Part.WalkChildren<ICoordinateSystem>(pickBoxInfo.Part))
                {
                    // Default coordinate systems are never picked. Any other must be visible under
                    // the window's visual override and have its origin inside the pick box.
                    if (!coordinateSystem.IsDefault && AppearanceHelper.IsVisible(coordinateSystem, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) && PickBoxHelper.SelectPoint(pickBoxInfo, coordinateSystem.Origin))
                        result.Add(coordinateSystem);
                }
            }
            // Hits pass through SelectionHelper.CompressSelection before being returned, as in the
            // other gatherers except SelectSketchPoints.
            return SelectionHelper.CompressSelection(result.List);
        }

        private ICollection<IEvaluation> SelectDatumPoints(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                foreach (IDatumPoint datumPoint in pickBoxInfo.Part.WalkChildren<IDatumPoint>(pickBoxInfo.Part))
                {
                    if (AppearanceHelper.IsVisible(datumPoint, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) && PickBoxHelper.SelectPoint(pickBoxInfo, datumPoint.Point))
                        result.Add(datumPoint);
                }
            }
            return SelectionHelper.CompressSelection(result.List);
        }

        private ICollection<IEvaluation> SelectPointPatternMembers(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();
            if (pickBoxInfo.Part != null)
            {
                foreach (IPointPattern pointPattern in pickBoxInfo.Part.WalkChildren<IPointPattern>(pickBoxInfo.Part))
                {
                    foreach (IPointPatternMember member in pointPattern.Members)
                    {
                        // Pattern members are tested by position alone, with no visibility check.
                        if (PickBoxHelper.SelectPoint(pickBoxInfo, member.Position))
                            result.Add(member);
                    }
                }
            }
            return SelectionHelper.CompressSelection(result.List);
        }

        /// <summary>
        /// Returns false when the marker has no face or when its face's surface is not a plane.
        /// Otherwise it asks whether that surface and the given plane are coincident. The cast
        /// requires the face to be an IDesignFace and throws for any other type.
        /// </summary>
        private static bool IsMarkerOnPlane(ISheetMetalMarker marker, IPlane plane)
        {
            INominalFace face = marker.Face;

            if (face == null)
                return false;

            IPlane surface = ((IDesignFace)face).ModelerFace.GetSurface<IPlane>();

            if (surface == null)
                return false;

            return GeometryComparisonHelper.CoincidentForms(surface, plane);
        }

        private ICollection<IEvaluation> SelectSheetMetalMarkers(PickBoxInfo pickBoxInfo, IPlane plane)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (pickBoxInfo.Part != null)
            {
                foreach (ISheetMetalMarker marker in pickBoxInfo.Part.WalkChildren<ISheetMetalMarker>(pickBoxInfo.Part))
                {
                    if ((plane == null || IsMarkerOnPlane(marker, plane)) && PickBoxHelper.SelectPoint(pickBoxInfo, marker.Point))
                        result.Add(marker);
                }
            }

            return SelectionHelper.CompressSelection(result.List);
        }

        /// <summary>
        /// Gathers sketch points from three sources: every sketch container under the part, tested
        /// against the area section plane; the paper-space sketch of a drawing sheet when the
        /// context is one; and the sketch attached to each datum. The LazyList itself is returned.
        /// </summary>
        private IEnumerable<IEvaluation> SelectSketchPoints(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (pickBoxInfo.Part != null)
            {
                IEnumerable<ISketchCurveContainer> sketches = pickBoxInfo.Part.WalkChildren<ISketchCurveContainer>(pickBoxInfo.Part);
                result.AddRange(PickBoxHelper.SelectSketchPoints(pickBoxInfo, sketches, pickBoxInfo.AreaSectionPlane));
            }

            if (pickBoxInfo.Context is IDrawingSheetContext ids &&
                ids.Object is IDrawingSheet sheet)
            {
                result.AddRange(PickBoxHelper.SelectSketchPoints(pickBoxInfo, Walk.Over<ISketchCurveContainer>(sheet.PaperSpaceSketch), null));
            }

            if (pickBoxInfo.Part != null)
            {
                foreach (IDatum datum in pickBoxInfo.Part.WalkChildren<IDatum>(pickBoxInfo.Part))
                {
                    // A datum is skipped only when it is hidden and its visible override equals
                    // false. A hidden datum whose override is not false still contributes its
                    // sketch points.
                    if (!AppearanceHelper.IsVisible(datum, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)) && AppearanceHelper.GetVisibleOverride(datum, null) == false)
                        continue;

                    ISketch sketch = SketchHelper.GetSketch(datum);
                    if (sketch != null)
                        result.AddRange(PickBoxHelper.SelectSketchPoints(pickBoxInfo, Walk.Over<ISketchCurveContainer>(sketch), null));
                }
            }

            return result;
        }
    }
}
