/*
 * Interaction handle for a note's shoulder points. It registers itself with the handle site when
 * enabled, tracks a dragging flag through its protected event raisers, and draws two small sprite
 * markers beyond the shoulder ends. The mouse, hit-testing and rubberband-rendering members return
 * empty or neutral results, so the handle reports no hits and no line geometry; only Render draws
 * anything. Render needs the note to have an attached leader curve and all three shoulder points,
 * and otherwise draws nothing and returns false.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;

namespace OblaLio
{
    public class NoteShoulderPointsHandle : IInteractionHandler, IDrag, ISelectable, ICustomRender
    {
        readonly IInteractionContext currentContext;
        readonly IHandleSite handleSite;
        readonly Annotations.INote note;

        bool enabled;
        bool dragging;

        public NoteShoulderPointsHandle(IHandleSite handleSite, IInteractionContext currentContext, Annotations.INote note)
        {
            this.currentContext = currentContext;
            this.handleSite = handleSite;
            this.note = note;
        }

        public INote Note
        {
            get { return note; }
        }

        public bool IsEnabled
        {
            get
            {
                return enabled;
            }
            set
            {
                // Ignoring an unchanged value keeps the handle from being added to or removed from
                // the site twice in a row.
                if (value == enabled)
                    return;

                enabled = value;
                if (value)
                    handleSite.AddHandle(this);
                else
                    handleSite.RemoveHandle(this);
            }
        }

        public void MouseDown(ILine cursorRay) { }

        public bool MouseMoved(ILine cursorRay)
        {
            return false;
        }

        public void EndDrag(ILine cursorRay) { }

        public void GetDragThresholdParameters(ref int pixels, ref int milliseconds) { }

        public bool AbortMouseOperation()
        {
            return false;
        }

        /// <summary>
        /// This reports a drag only while the flag set by OnDragStarted or OnDragged is still set.
        /// Completion, abort or the IsDragging setter clears it.
        /// </summary>
        public MouseOperation MouseOperation => dragging ? MouseOperation.Drag : MouseOperation.None;

        public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize)
        {
            return Collections.EmptyCollection<Point3D[]>.Default;
        }

        public ICollection<Point3D[]> GetRendering(IGraphics render, double pixelSize, out LineAppearance renderingType)
        {
            renderingType = LineAppearance.RubberbandLine;
            return Collections.EmptyCollection<Point3D[]>.Default;
        }

        public Box GetRenderingBoundBox(Matrix trans)
        {
            return Box.Empty;
        }

        public IInteractionContext CurrentContext => currentContext;

        public IInteractionHandler GetSurvivor()
        {
            return null;
        }

        public bool UsesSnapManager => true;

        public event EventHandler DragStarted;

        protected virtual void OnDragStarted(EventArgs e)
        {
            // The flag is set before subscribers run, so a handler that reads MouseOperation or
            // IsDragging already sees a drag.
            dragging = true;

            if (DragStarted != null)
                DragStarted(this, e);
        }

        public event DragEventHandler Dragged;

        protected virtual void OnDragged(DragEventArgs e)
        {
            dragging = true;

            if (Dragged != null)
                Dragged(this, e);
        }

        public event EventHandler MouseOperationCompleted;

        protected virtual void OnMouseOperationCompleted(EventArgs e)
        {
            // The flag is cleared before subscribers run, so MouseOperation already reads None
            // inside the handlers.
            dragging = false;

            if (MouseOperationCompleted != null)
                MouseOperationCompleted(this, e);
        }

        public event EventHandler MouseOperationAborted;

        protected virtual void OnMouseOperationAborted(EventArgs e)
        {
            dragging = false;

            if (MouseOperationAborted != null)
                MouseOperationAborted(this, e);
        }

        public bool IsDragging
        {
            get { return dragging; }
            set { dragging = value; }
        }

        public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay)
        {
            return SelectionHit.Empty;
        }

        public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay)
        {
            // GetHitListOrNull always returns null here, so this always yields a new empty list
            // rather than null.
            return GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
        }

        public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay)
        {
            return null;
        }

        public bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            IDimensionPresentation presentation;
            if (!DimensionTextHelper.TryGetAttachedLeaderCurve(note, out presentation))
                return false;

            IDetailSettings settings = DetailSettingsHelper.GetSettings(presentation);
            // The marker offset is the cursor hit radius scaled by the settings factor. For
            // example, a hit radius of 2 and a factor of 1.5 give an offset of 3.
            double hitRadius = render.CalculateHitRadius(render.CursorLine) * settings.ShoulderHandlesOffsetFactorHitRadius;
            Point3D? edgePoint, end1, end2;
            // The out parameters come in the order end1, edge point, end2. The edge point is the
            // origin of both directions computed below.
            PlanarDimensionDisplayHelper.GetShoulderPoints(note, out end1, out edgePoint, out end2);

            if(edgePoint == null || end1 == null || end2 == null)
                return false;

            // These are directions from the edge point toward each end. Adding them to the ends
            // pushes each marker past its end, away from the edge point.
            var dir1 = (end1.Value - edgePoint.Value).Direction;
            var dir2 = (end2.Value - edgePoint.Value).Direction;

            var pt1TopEdge = end1.Value + dir1 * hitRadius;
            var pt2TopEdge = end2.Value + dir2 * hitRadius;

            // Both markers use the same embedded sprite resource. Returning true reports that
            // something was drawn.
            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallWhite.png", pt1TopEdge);
            SnapAnnotation.RenderSprite(render, "OblaLio.Resources.BallSmallWhite.png", pt2TopEdge);

            return true;
        }
    }
}
