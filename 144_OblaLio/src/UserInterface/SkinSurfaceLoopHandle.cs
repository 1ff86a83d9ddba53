/*
 * Draws a set of loop curves, each paired with the mesh that constrains it, and lets the user
 * choose one of them by clicking. GetFirstHit tests the cursor against each curve's coarse
 * polyline and remembers the curve under it. MouseDown then makes that curve the selection, which
 * raises Changed. Render highlights the hovered curve or, when no curve is hovered, the selected
 * one. Disposing the handle removes it from the owning tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    internal class SkinSurfaceLoopHandle : UIObject
    {
        private readonly SkinSurfaceTool tool;

        public readonly Dictionary<ITrimmedCurve, IMesh> Curves;
        /// <summary>
        /// Set by GetFirstHit to the curve under the cursor, or to null when there is none;
        /// MouseDown and Render read it, so it reflects the last hit test.
        /// </summary>
        private KeyValuePair<ITrimmedCurve, IMesh>? MousedOverCurve;
        /// <summary>
        /// Stays at the default pair, with a null curve and mesh, while nothing is selected, and
        /// Curve and Constraint then return null.
        /// </summary>
        private KeyValuePair<ITrimmedCurve, IMesh> _Selection;

        private const int SelectedHandleSize = 2;
        private const int SelectedCurveSize = 3;
        private const int UnselectedHandleSize = 1;

        private readonly Color CurveColor;
        private readonly Color SelectedHighlightCurveColor;

        public event EventHandler Changed;

        /// <summary>
        /// A closed edge as the one loop curve, constrained by the mesh it lies on, selected.
        /// </summary>
        public SkinSurfaceLoopHandle(SkinSurfaceTool tool, INominalEdge edge, IMesh mesh)
            : this(tool, null, edge, new Dictionary<ITrimmedCurve, IMesh> { { edge.TrimmedCurve, mesh } }, edge.TrimmedCurve)
        {
        }

        /// <summary>
        /// Rebuilds a loop handle from its saved state; the selected curve is looked up among the
        /// curves (none selected when it is not one of them).
        /// </summary>
        public SkinSurfaceLoopHandle(SkinSurfaceTool tool, IDatum plane, INominalEdge edge,
                                     Dictionary<ITrimmedCurve, IMesh> curves, ITrimmedCurve selected)
            : base(tool.Window.RootUIObject)
        {
            this.tool = tool;
            Plane = plane;
            Edge = edge;
            // Copies the given dictionary, so later changes to the caller's instance do not alter
            // this handle's curves.
            Curves = new Dictionary<ITrimmedCurve, IMesh>(curves);
            // The same colours as the skin surface curve handles.
            CurveColor = Color.DarkRed;
            SelectedHighlightCurveColor = Color.Yellow;
            IMesh constraint;
            // If the selected curve is not a key of Curves, the selection stays at its default and
            // nothing is selected.
            if (selected != null && Curves.TryGetValue(selected, out constraint))
                _Selection = new KeyValuePair<ITrimmedCurve, IMesh>(selected, constraint);
        }

        /// <summary>
        /// The loop curve of a picked mesh loop point, constrained by its mesh, selected.
        /// </summary>
        public SkinSurfaceLoopHandle(SkinSurfaceTool tool, IMeshPoint meshPoint)
            : this(tool, null, null, new Dictionary<ITrimmedCurve, IMesh> { { meshPoint.HitPointCurve, meshPoint.Parent } }, meshPoint.HitPointCurve)
        {
        }

        /// <summary>
        /// A datum plane as the loop, with no curves yet.
        /// </summary>
        public SkinSurfaceLoopHandle(SkinSurfaceTool tool, IDatum plane)
            : this(tool, plane, null, new Dictionary<ITrimmedCurve, IMesh>(), null)
        {
        }

        public IDatum Plane { get; private set; }
        public INominalEdge Edge { get; private set; }

        KeyValuePair<ITrimmedCurve, IMesh> Selection
        {
            get { return _Selection; }
            set
            {
                // Every assignment raises Changed with null event arguments, even when the same
                // pair is assigned again.
                _Selection = value;
                if (Changed != null) Changed(this, null);
            }
        }

        public ITrimmedCurve Curve => Selection.Key;
        public IMesh Constraint => Selection.Value;
        public bool IsMouseOver => MousedOverCurve.HasValue;

        public override bool AbortMouseOperation()
        {
            OnMouseOperationAborted(EventArgs.Empty);
            return true;
        }

        public override MouseOperation MouseOperation => MouseOperation.LeftMouse;

        public override void MouseDown(ILine cursorRay)
        {
            // A click away from every curve keeps the current selection.
            if (MousedOverCurve.HasValue)
            {
                Selection = MousedOverCurve.Value;
            }
        }

        public override bool MouseMoved(ILine cursorRay)
        {
            return true;
        }

        public override void EndDrag(ILine cursorRay)
        {
        }

        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
            // Curves are tested in dictionary order and the first hit wins, so where curves
            // overlap on screen only the earlier one can be hovered.
            foreach (var kvp in Curves)
            {
                Point3D onLine;
                if (CursorRay.IsSelectPolyline(
                    cursorRay,
                    kvp.Key.GetPolyline(PolylineAccuracy.Low),
                    out onLine))
                {
                    MousedOverCurve = kvp;
                    return new SelectionHit(this, onLine, cursorRay.Ray);
                }
            }

            MousedOverCurve = null;
            return SelectionHit.Empty;
        }

        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            foreach(var curve in Curves)
            {
                // A highlight is drawn only when both a width and a colour are set. While the
                // cursor is over some curve, that curve gets a yellow stroke of width 3, and every
                // other curve gets a width but no colour and so no highlight. For example, with
                // curves A and B and the cursor over B, A gets only its dark red stroke, while B
                // gets the yellow stroke and then the dark red one.
                double? mouseOverStrokeWidth = null;
                Color? mouseOverColor = null;
                if (MousedOverCurve.HasValue)
                {
                    mouseOverStrokeWidth = MousedOverCurve.Value.Key == curve.Key
                                            ? SelectedCurveSize
                                            : UnselectedHandleSize;
                    mouseOverColor = MousedOverCurve.Value.Key == curve.Key
                                            ? SelectedHighlightCurveColor
                                            : (Color?) null;
                }
                else if (Curve == curve.Key)
                {
                    // When nothing is selected, Curve is null and matches no key, because
                    // dictionary keys cannot be null.
                    mouseOverColor = SelectedHighlightCurveColor;
                    mouseOverStrokeWidth = SelectedCurveSize;

                }
                var underlyingPolyline = curve.Key.GetPolyline(PolylineAccuracy.Low);
                if (mouseOverStrokeWidth.HasValue && mouseOverColor.HasValue)
                {
                    render.DrawPolyline(underlyingPolyline, false, mouseOverColor.Value, (float) mouseOverStrokeWidth.Value);
                }
                // Every curve gets its dark red stroke of width 1, drawn after any highlight.
                render.DrawPolyline(underlyingPolyline, false, CurveColor, UnselectedHandleSize);
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the handle from the tool before the base disposal runs.
            tool.RemoveHandle(this);
            base.Dispose(disposing);
        }

        bool IsOtherLoopHandle(IInteractionHandler h)
        {
            // True only for a loop handle that is not this instance; here == compares references.
            return h is SkinSurfaceLoopHandle && !(h == this);
        }

    }
}
