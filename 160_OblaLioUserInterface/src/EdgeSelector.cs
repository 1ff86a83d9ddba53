/*
 * Picks model edges and related points with the pick box. In 3D, when the Edge filter allows it,
 * each visible unconcealed body of the part gets a coarse screen-space overlap test against the
 * projected box, then a test edge by edge, and the result is compressed. In 2D, picking happens
 * only while the host window is in section mode. There, edges are chosen by where they cross the
 * section, and endpoints of generated sketch curves in the section plane are chosen when the Two_D
 * filter allows. Each 2D source is gated by its own filter, so one pick can return results from
 * both.
 */
using System.Collections.Generic;
using System.Linq;
using DxWrapper;
using OblaLio.Collections;
using OblaLio.Display;
using OblaLio.Drawing;
using OblaLio.Geometry;
using Box = OblaLio.Geometry.Box;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class EdgeSelector : AbstractPickBoxSelector
    {
        #region ISelector Members

        public override ICollection<IEvaluation> Select2D(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            // Outside section mode the 2D pick returns an empty list, even when the filters would
            // allow sections or sketch points.
            if (((IHostWindow)pickBoxInfo.Window).SectionMode == SectionMode.Section)
            {
                if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Section) && pickBoxInfo.Part != null)
                    result.AddRange(SelectEdgeCrossSections(pickBoxInfo));

                //this method only works for non-finalized geometry (ie. still in space of sketches birth)
                if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Two_D))
                {
                    foreach (ISketch sketch in pickBoxInfo.AllSketchesInPlane.Filter<ISketch>())
                    {
                        foreach (ISketchCurve curve in sketch.SketchCurves)
                        {
                            // Only generated curves contribute endpoints; an endpoint is added
                            // when it lies in the box and its curve is visible in the window.
                            if (!curve.IsGeneratedCurve)
                                continue;

                            foreach (ICurvePoint curvePoint in curve.GetEndPoints())
                            {
                                if (PickBoxHelper.SelectPoint(pickBoxInfo, curvePoint.Point) && PickBoxHelper.IsSketchCurveVisible(curve, pickBoxInfo.Window))
                                    result.Add(curvePoint);
                            }
                        }
                    }
                }
            }

            return result.List;
        }

        public override ICollection<IEvaluation> Select3D(PickBoxInfo pickBoxInfo)
        {
            if (IsAllowed(pickBoxInfo.Filter, PickBoxFilter.Edge))
                return SelectEdges(pickBoxInfo);
            else
                return EmptyCollection<IEvaluation>.Default;
        }

        public ICollection<IEvaluation> SelectEdges(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (pickBoxInfo.Part != null)
            {
                Transform4 vpsTransform = pickBoxInfo.View.TransformViewProjScreen;
                // The pick box and each body are compared in the screen space given by the
                // view-projection-screen transform, so a body wholly outside the box is skipped
                // without testing its edges.
                Box boxProj = pickBoxInfo.PickBox.GetPickBox(vpsTransform);
                IHasVisualOverride visualOverride = PickBoxHelper.GetVisualOverride(pickBoxInfo.Window);

                foreach (INominalBody nomBody in pickBoxInfo.Part.WalkUnConcealedBodies)
                {
                    //ignore sheet metal bodies unless we are in a sheet metal doc.
                    if (pickBoxInfo.Part.Type != PartType.SheetMetalFolded && nomBody.Parent.Type == PartType.SheetMetalFolded)
                        continue;

                    // When the SpecialResultsTab option is on, bodies carrying an enclosure aspect
                    // are left out of edge picking.
                    if (OblaLio.IncubatorOptions.SpecialResultsTab &&
                        nomBody.GetChildren<IEnclosureBodyAspect>().Any())
                        continue;

                    if (GraphicsSceneContext.IsBodyVisible(nomBody, visualOverride) && PickBoxHelper.Overlaps2D(boxProj, nomBody, vpsTransform))
                        result.AddRange(SelectEdges(nomBody, pickBoxInfo));
                }
            }

            return SelectionHelper.CompressSelection(result.List);
        }

        private List<IEvaluation> SelectEdges(INominalBody nomBody, PickBoxInfo pickBoxInfo)
        {
            List<IEvaluation> result = new List<IEvaluation>();
            foreach (INominalEdge edge in nomBody.Edges)
            {
                // The test uses the modeler edge curve but adds the nominal edge, so callers
                // receive the nominal edge as the selection.
                if (PickBoxHelper.SelectTrimmedCurve(pickBoxInfo, edge.ModelerEdge))
                    result.Add(edge);
            }
            return result;
        }

        private static ICollection<IEvaluation> SelectEdgeCrossSections(PickBoxInfo pickBoxInfo)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            if (pickBoxInfo.Part != null)
            {
                foreach (var nominalBody in pickBoxInfo.Part.WalkUnConcealedBodies)
                {
                    // Unlike the 3D path there is no screen-space overlap pre-check here; every
                    // visible body has all of its edges tested.
                    if (GraphicsSceneContext.IsBodyVisible(nominalBody, PickBoxHelper.GetVisualOverride(pickBoxInfo.Window)))
                        result.AddRange(SelectEdgeCrossSections(pickBoxInfo, nominalBody));
                }
            }

            return result.List;
        }

        private static ICollection<IEvaluation> SelectEdgeCrossSections(PickBoxInfo pickBoxInfo, INominalBody nomBody)
        {
            LazyList<IEvaluation> result = new LazyList<IEvaluation>();

            foreach (INominalEdge edge in nomBody.Edges)
            {
                Point3D pointSection;
                // An edge counts only when a cross-section point exists for it in this context;
                // edges that yield no such point are never selected.
                if (ToolHelper.TryGetCrossSectionPoint(pickBoxInfo.Context, edge, out pointSection))
                {
                    if (PickBoxHelper.SelectPoint(pickBoxInfo, pointSection))
                        result.Add(edge);
                }
            }

            return result.List;
        }

        #endregion
    }
}
