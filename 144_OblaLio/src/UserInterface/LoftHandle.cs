/*
 * Lets the user drag rail points of a loft's section loops along their profile curves. OnMouseDown
 * picks a rail point hit with the left button. MouseMoved snaps it to a nearby section point or to
 * the closest spot on a profile curve and writes the result into that point. EndDrag commits the
 * shape through the aggregator, while StartClick and Click only request a preview. Render draws
 * sprites for rail points, the prehighlighted point and the live drag target; GetFirstHit and the
 * hit-list methods report a point under the cursor to the selection system and set the
 * prehighlight.
 */
using System;
using System.Windows.Forms;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    using OblaLio.Annotations;
    using OblaLio.Commands;
    using OblaLio.Core;

    internal class LoftHandle : AbstractMouseInteractionHandler, ICustomRender, ISelectable
    {
        /// <summary>
        /// The rail point being dragged and its loop; both are set by OnMouseDown and cleared by
        /// EndDrag.
        /// </summary>
        private BlendPoint selectedPoint;
        private LoftSectionLoop selectedSectionLoop;
        private readonly LoftAggregator loftAggr;
        private Geometry.Point3D? projectedPoint;
        private BlendPoint prehilitedPoint;
        private bool snappedToVertex;

        public LoftHandle(IInteractionWindow window, LoftAggregator aggr) : base(window) 
        {
            this.loftAggr = aggr;
            this.IsEnabled = true;
        }

        /// <summary>
        /// Finds the drag target. Section points within hitRadius of the ray win first, with vertex
        /// points preferred over the nearest point of any type; the dragged rail point itself is
        /// skipped. Otherwise each profile curve is tried: the polyline segment closest to the ray
        /// gives a point, which is projected onto the curve. A curve wins only if its ray distance
        /// beats the best point distance so far, and the result is a new rail point at that curve
        /// index and parameter. If no curve is closer, the closest point is returned.
        /// </summary>
        private static BlendPoint SnapDragTargetToSection(LoftSectionLoop section, BlendPoint selectedPoint, Geometry.ILine ray, double hitRadius, out bool existing)
        {
            BlendPoint closestPoint = null;
            BlendPoint closestVertexPoint = null;

            Geometry.Direction dir = ray.Direction;
            Geometry.Point3D rayOrigin = ray.Origin;

            double minDist = double.MaxValue;
            double minVertexDist = double.MaxValue;
            foreach (BlendPoint pt in section.Points)
            {
                if (pt != selectedPoint || selectedPoint.Type != BlendPointType.Rail)
                {
                    Geometry.Point3D point = pt.Point;
                    double dist = (Geometry.Line.ProjectPoint(rayOrigin, dir, point) - point).Magnitude;
                    if (pt.Type == BlendPointType.Vertex && dist < minVertexDist)
                    {
                        minVertexDist = dist;
                        closestVertexPoint = pt;
                    }
                    if (dist < minDist)
                    {
                        minDist = dist;
                        closestPoint = pt;
                    }
                }
            }
            existing = (minVertexDist < hitRadius) || (minDist < hitRadius);
            // Example: hitRadius 3, a vertex at distance 2 and a rail point at distance 1 gives
            // the vertex, because vertices are checked first.
            if (minVertexDist < hitRadius)
                return closestVertexPoint;
            if (minDist < hitRadius)
                return closestPoint;

            // Test curves
            int closestIndex = -1;
            double closestParam = 0.0;
            Geometry.Point3D point2 = selectedPoint.Point;
            for (int i = 0; i < section.Profile.Count; i++)
            {
                Geometry.ITrimmedCurve curve = section.Profile[i];
                Geometry.Point3D point;
                Geometry.CurveHelper.SelectClosestSegmentFromPolyline(curve.GetPolyline(), ray, out point);
                Geometry.ICurveEvaluation evald = curve.ProjectPoint(point);
                point = evald.Point;
                double dist = (ray.ProjectPoint(point).Point - point).Magnitude;
                if (dist < minDist)
                {
                    minDist = dist;
                    closestIndex = i;
                    closestParam = evald.Param;
                    point2 = evald.Point;
                }
            }

            existing = (closestIndex == -1);

            if (closestIndex == -1)
                return closestPoint;
            return new BlendPoint(closestIndex, closestParam, point2, BlendPointType.Rail, true);
        }

        public override bool MouseMoved(Geometry.ILine cursorRay)
        {
            // Moves are handled only while a drag that started on a rail point is active.
            if (this.selectedSectionLoop == null)
                return false;

            // Project cursor onto selected rail
            double hitRadius = this.CurrentContext.ActiveGraphics.CalculateHitRadius(cursorRay);
            // snappedToVertex is written on every move and read by Render to choose the selected
            // point's sprite.
            BlendPoint dragTarget = SnapDragTargetToSection(this.selectedSectionLoop, this.selectedPoint, cursorRay, hitRadius, out this.snappedToVertex);

            this.projectedPoint = dragTarget.Point;

            // The target's values are copied into the existing point, so the section loop keeps
            // the same instance and it is marked as user-modified.
            this.selectedPoint.Param = dragTarget.Param;
            this.selectedPoint.Point = dragTarget.Point;
            this.selectedPoint.CurveIndex = dragTarget.CurveIndex;
            this.selectedPoint.UserModified = true;

            return true;
        }

        public override void EndDrag(Geometry.ILine cursorRay)
        {
            this.projectedPoint = null;

            // The shape is committed only when a point was being dragged; clearing the selection
            // afterwards makes MouseMoved do nothing until the next pick.
            if (this.selectedPoint != null)
                this.loftAggr.AdjustShape(LoftHelper.ChangeType.Commit);
            this.selectedSectionLoop = null;
            this.selectedPoint = null;
        }

        public override void StartClick(Geometry.ILine cursorRay)
        {
            this.loftAggr.AdjustShape(LoftHelper.ChangeType.Preview);
        }

        public override void Click(Geometry.ILine cursorRay)
        {
            this.loftAggr.AdjustShape(LoftHelper.ChangeType.Preview);
        }

        public bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (this.projectedPoint != null)
            {
                SnapAnnotation.RenderSprite(graphics, "OblaLio.Resources.BallLargeDotColoredHighlit.png", this.projectedPoint.Value);
            }
            foreach (LoftSectionLoop loop in this.loftAggr.AllSectionLoops)
            {
                foreach (BlendPoint bpt in loop.Points)
                {
                    string imgRes;
                    // Sprite choice: the prehighlighted rail point is drawn large while no drag is
                    // active. The selected point is drawn small and white when it has snapped to a
                    // vertex, and so is every other rail point. Other points, including the
                    // dragged point when not snapped, are skipped; the projected-point sprite
                    // above marks the drag.
                    if (bpt.Equals(this.prehilitedPoint) && this.selectedSectionLoop == null && this.prehilitedPoint.Type == BlendPointType.Rail)
                    {
                        imgRes = "OblaLio.Resources.BallLargeColoredHighlit.png";
                    }
                    else if (bpt.Equals(this.selectedPoint) && this.snappedToVertex)
                    {
                        imgRes = "OblaLio.Resources.BallSmallWhite.png";
                    }
                    else if (bpt.Type == BlendPointType.Rail && !bpt.Equals(this.selectedPoint))
                    {
                        imgRes = "OblaLio.Resources.BallSmallWhite.png";
                    }
                    else
                    {
                        continue;
                    }
                    SnapAnnotation.RenderSprite(graphics, imgRes, bpt.Point);
                }
            }
            return true;
        }

        private bool HandleIsHit(ICursorRay cursorRay, ref BlendPoint selBlendPt, ref LoftSectionLoop selBlendSec)
        {
            foreach (LoftSectionLoop blsec in this.loftAggr.AllSectionLoops)
            {
                foreach (BlendPoint blpt in blsec.Points)
                {
                    // The first point within the 1.4 tolerance wins, so loop order decides between
                    // overlapping points.
                    if (CursorRay.IsSelectSpecialPoint(cursorRay, blpt.Point, 1.4))
                    {
                        selBlendSec = blsec;
                        selBlendPt = blpt;
                        return true;
                    }
                }
            }
            return false;
        }

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            LoftSectionLoop block = null;
            // The prehighlight is cleared on every query, so it disappears once the cursor leaves
            // all points.
            this.prehilitedPoint = null;
            if (this.HandleIsHit(cursorRay, ref this.prehilitedPoint, ref block))
            {
                // The hit's parameter is the point's projection parameter along the cursor ray.
                return new SelectionHit(this, this.prehilitedPoint.Point, cursorRay.Ray.ProjectPoint(this.prehilitedPoint.Point).Param);
            }

            return SelectionHit.Empty;
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            // Always returns an empty hit; the hit is not refined after the first test.
            return SelectionHit.Empty;
        }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            return this.GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            SelectionHitList list = new SelectionHitList();
            SelectionHit firstHit = this.GetFirstHit(renderer, cursorRay);
            // The list holds at most one hit, from GetFirstHit.
            if ((firstHit != null) && (firstHit.IsEmpty == false))
            {
                SelectionHitList.AddHit(ref list, firstHit);
            }
            return list;
        }

        public override void OnMouseDown(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            MouseButtons button = eventArgs.Button;
            
            BlendPoint blendPt = null;
            LoftSectionLoop loopSec = null;
            // Only a left-button hit on a rail point starts a drag; vertex and other points cannot
            // be picked here.
            if ((button == MouseButtons.Left) && this.HandleIsHit(cursorRay, ref blendPt, ref loopSec) && blendPt.Type == BlendPointType.Rail)
            {
                this.selectedPoint = blendPt;
                this.selectedSectionLoop = loopSec;
            }
        }
    }
}
