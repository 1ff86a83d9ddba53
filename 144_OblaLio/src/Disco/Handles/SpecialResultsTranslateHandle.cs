/*
 * Provides an axis translate handle for a special-results handle group: an arrow along a linear
 * track, plus a translucent ray while it is dragged, highlighted or selected. Normally it is drawn
 * and pickable only when the group expands and renders hover handles. A Z-axis handle with Shift
 * held instead takes over the group's move sphere, drawing it at its own center and picking it
 * through SpecialResultsMoveHandle.IsHit. With the minimal move widget setting on, drawing,
 * picking and clicks go through the scene's move gizmo instead. A click on the gizmo's measure,
 * flip or cursor part runs a named UI command.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Disco.Handles
{
    internal class SpecialResultsTranslateHandle : TranslateHandle, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
    {
        private SpecialResultsHandleGroup handleGroup;

        public SpecialResultsTranslateHandle(SpecialResultsHandleGroup handleGroup,
            IInteractionWindow interactionWindow, IPlane snapPlane,
            Point3D center, ILine linearTrack, double length, HandleAxis handleAxis): base(interactionWindow, snapPlane, center, linearTrack, length, handleAxis)
        {
          // The length is kept for the arrow and line-chain lengths computed below.
          this.length = length;
          this.handleGroup = handleGroup;
        }

        public SpecialResultsHandleGroup HandleGroup
        {
            get { return handleGroup; }
        }

        public bool MouseInHandle { get; set; }

      public bool AllowPreselection
      {
        get { return false; }
      }

      double length;


        /// <summary>
        /// True only for the Z-axis handle while Shift is pressed, whether or not a drag is in
        /// progress. It bypasses the group visibility check and reroutes drawing and picking to the
        /// move sphere.
        /// </summary>
        private bool ShiftDrag
        {
            get { return HandleAxis == HandleAxis.Z && ModifierKeyHelper.IsPressed(Keys.Shift); }
        }

        /// <summary>
        /// Returns true only when the Shift path draws the move sphere and the group's handles are
        /// collapsed. It returns false when hidden and after any other drawing.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
            if (!ShiftDrag)
            {
                if (!HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles)
                {
                    return false;
                }
            }

            // The snap manager is drawn only during a drag that is currently snapped.
            if (IsDragging && Snapped)
            {
                render.DrawSnapManager();
            }

            //--- Render an arrow pointing in the appropriate direction ---
            // The transformation takes zero displacement to zero displacement, so it can be used 
            // to transform a direction as if it were a vector.
            Matrix localToWorld = this.Transformation;
            Point3D localSphereCenter = localToWorld * this.Location;
            Direction worldDir = localToWorld * this.Track.ProjectPoint(this.Location).Tangent;

            // The pixelSize argument is replaced by the size measured at the transformed sphere
            // center.
            pixelSize = render.GetPixelSize(localSphereCenter);            

            bool HandleSelected = this.IsHandleSelected;

      // For the minimal widget, the perpendicular direction given to the gizmo is the frame's Y
      // for the X axis and the frame's X for any other axis. The hovered part is None unless the
      // window's current hit carries a path.
      if(GraphicsSceneContext.MinimalMoveWidgetForSr)
      {
        Direction localOpptDir;
        if (HandleAxis == HandleAxis.Z)
        {
          localOpptDir = localToWorld * this.handleGroup.Frame.DirX;
        }
        else if (HandleAxis == HandleAxis.X)
        {
          localOpptDir = localToWorld * this.handleGroup.Frame.DirY;
        }
        else // HandleAxis == y
          localOpptDir = localToWorld * this.handleGroup.Frame.DirX;

        HandleSelectionHitWithPath handleHit = ((IHostWindow)Window).HandleHit as HandleSelectionHitWithPath;
        HandleHitTest hoveredHitTest = handleHit == null ? HandleHitTest.None : handleHit.HitTest;
        ((GraphicsScene)render.OriginalScene).DrawMoveGizmo(MinimalMoveGizmoMode.Translating, highLight, HandleSelected, hoveredHitTest, localSphereCenter,
          worldDir, localOpptDir, SpecialResultsHandleHelper.MiniamlWidgetScale, forceDisableDepth: true);
      }
      else
      {
        // The Shift path draws the group's first move sphere at this arrow's center. With handles
        // collapsed it stops there; otherwise the ray and arrow follow. With no move handle in the
        // group, it falls through to normal drawing.
        if (ShiftDrag)
        {
          var rotateLineChainHandle = HandleGroup.ChildrenHandles.OfType<SpecialResultsMoveHandle>().FirstOrDefault();
          if (rotateLineChainHandle != null)
          {
            SpecialResultsMoveHandle.RenderHandle(render, localSphereCenter, pixelSize, rotateLineChainHandle, isDragging, highLight);

            if (!HandleGroup.ExpandHandles)
            {
              return true;
            }
          }
        }
        if (this.IsDragging || highLight || HandleSelected)
        {
          bool enableState = this.IsHandleEnabled;

          double? hitRadius;
          // A scale of 3 is used here instead of DefaultLineChainScale, so the ray is longer than
          // the arrow.
          ITrimmedCurve segment = this.GetLineChain(render, pixelSize, 3, out hitRadius);

          // Points used to draw ray highlighter
          Vector moveVector = (segment.EndPoint - segment.StartPoint) * SpecialResultsHandleHelper.OverallScale;
          // OverallScale is applied twice here, once in GetLineChain and once above. With a line
          // length L of 20 and OverallScale 1, the chain runs from the center to 10 ahead, and the
          // start point is pulled 5 behind the center. A point-curve chain makes both points
          // coincide.
          Point3D[] points = new Point3D[] { segment.StartPoint - ((moveVector.Direction * moveVector.Magnitude) / 2), segment.EndPoint };

          // Draw translucent line
          ColorHls lineColor = (ColorHls)TransformToolHelper.GetColor(HandleAxis, IsDragging, highLight || HandleSelected, enableState, IsEffectivelyLocked);
          const float lightChannel1 = 0.85f;
          const float lightChannel2 = 0.15f;
          const int alpha1 = 60;
          const int alpha2 = 30;
          const int thickness1 = 4;
          const int thickness2 = 2;

          // The same ColorHls is relit between the two draws: first a lighter, wider, round-capped
          // line at alpha 60, then a darker, thin line at alpha 30 over the same points.
          lineColor.Light = lightChannel1;
          render.DrawLine(points, new LineAppearance(Color.FromArgb(alpha1, lineColor), thickness1, -1, 1, DisplayStyle.RoundCap));
          lineColor.Light = lightChannel2;
          render.DrawLine(points, new LineAppearance(Color.FromArgb(alpha2, lineColor), thickness2, -1, 1, DisplayStyle.Plain));
        }

        // The arrow is drawn in every visible non-minimal case, including after the Shift sphere
        // when handles are expanded.
        this.RenderSrTranslateArrow(render, pixelSize, highLight, localSphereCenter, worldDir, false);
      }

      return false;
    }

    /// <summary>
    /// The arrow runs from the current location forward by half the scaled line length, for example
    /// 10 for a length of 20. The cone radius is 0.02 of the length when highlighted or when
    /// selected and enabled, and 0.018 otherwise (0.4 versus 0.36 for 20).
    /// </summary>
    private void RenderSrTranslateArrow(IGraphics render, double pixelSize, bool highLight, Point3D currentLocation, Direction currentDir, bool ghost)
    {
        // Hovering effect
        bool handleSelected = this.IsHandleSelected;

        bool enableState = this.IsHandleEnabled;

        double lineLength = TranslateHandle.GetLineLength(this.length, render, pixelSize, this.DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
        Point3D arrowHead = currentLocation + lineLength * 0.5 * currentDir;

        Color arrowColor = TransformToolHelper.GetColor(this.HandleAxis, this.IsDragging, highLight || handleSelected, enableState, this.IsEffectivelyLocked);

        if (ghost)
        {
            arrowColor = TransformToolHelper.GetGhostColor(arrowColor);
        }

        // The disabled color is applied last, so it overrides both the axis color and the ghost
        // color.
        if (!this.IsEnabled)
        {
            arrowColor = TransformToolHelper.GetDisableColor();
        }

        double coneRadius = highLight || (this.IsHandleSelected && this.IsHandleEnabled) ? lineLength * 0.02 : lineLength * 0.018;
        render.DrawArrow(currentLocation, arrowHead, coneRadius, arrowColor, ghost, true);
    }
    
    /// <summary>
    /// The chain starts at the sphere center and runs half the scaled line length forward along the
    /// track tangent, rather than being centered on it. The hit radius comes from
    /// SpecificHitRadius, not from the length. A zero length gives a point curve, never null, so
    /// Render can always read its end points.
    /// </summary>
    protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
        {
            Matrix localToWorld = this.Transformation;
            Point3D localSphereCenter = localToWorld * this.Location;
            Direction worldDir = localToWorld * this.Track.ProjectPoint(this.Location).Tangent;
            pixelSize = render.GetPixelSize(localSphereCenter);

            Vector halfVector = TranslateHandle.GetLineLength(this.length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale / 2 * worldDir;

            hitRadius = this.SpecificHitRadius;

            if (!halfVector.IsLength(0))
            {
                // Create the track
                ITrimmedCurve chain = new LineSegment(localSphereCenter, localSphereCenter + halfVector);

                return chain;
            }
            else
            {
                return TrimmedCurve.Create(new PointGeometryCurve(localSphereCenter));
            }
        }

        /// <summary>
        /// The Shift case bypasses the group visibility check, so the move sphere can be picked
        /// even when hover handles are hidden.
        /// </summary>
        protected override bool SuppressHandleSelection(bool primaryView)
        {
            return !ShiftDrag && (!HandleGroup.ExpandHandles || !HandleGroup.RenderHoverHandles);
        }

        /// <summary>
        /// The checks run in this order: suppression, the minimal gizmo, the Shift sphere, then the
        /// base arrow test. Under Shift the result is either a hit owned by this handle at the
        /// sphere center or an empty hit, never an arrow hit.
        /// </summary>
        public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
        {
          if (SuppressHandleSelection(renderer.IsPrimaryView))
          {
            return SelectionHit.Empty;
          }

          if (GraphicsSceneContext.MinimalMoveWidgetForSr)
          {
            Matrix localToWorld = this.Transformation;

            Direction localOpptDir;
            if (HandleAxis == HandleAxis.Z)
            {
              localOpptDir = localToWorld * this.handleGroup.Frame.DirX;
            }
            else if (HandleAxis == HandleAxis.X)
            {
              localOpptDir = localToWorld * this.handleGroup.Frame.DirY;
            }
            else // HandleAxis == y
              localOpptDir = localToWorld * this.handleGroup.Frame.DirX;

            Point3D localSphereCenter = localToWorld * this.Location;
            Direction worldDir = localToWorld * this.Track.ProjectPoint(this.Location).Tangent;
            bool HandleSelected = this.IsHandleSelected;

            HandleHitTest hitTest = ((GraphicsScene)renderer.OriginalScene).HitTestMoveGizmo(
              cursorRay.CursorPoint, MinimalMoveGizmoMode.Translating, HandleSelected,
              localSphereCenter, worldDir, localOpptDir, out var hitPoint, SpecialResultsHandleHelper.MiniamlWidgetScale);
            if (hitTest != HandleHitTest.None)
            {
              // The hit records which gizmo part was struck, together with the hit point.
              return new HandleSelectionHit(this, hitPoint, hitTest, cursorRay.Ray);
            }

            return SelectionHit.Empty;
          }

          if (ShiftDrag)
          {
            var moveHandle = HandleGroup.ChildrenHandles.OfType<SpecialResultsMoveHandle>().FirstOrDefault();
            if (moveHandle != null)
            {
              double? radius;
              Point3D hitPoint;
              if (SpecialResultsMoveHandle.IsHit(renderer, cursorRay, moveHandle, out radius, out hitPoint))
              {
                return new SelectionHit(this, hitPoint, cursorRay.Ray);
              }
            }

            return SelectionHit.Empty;
          }
          else
          {
            return base.GetFirstHit(renderer, cursorRay);
          }
        }

    #region IClickInteractionHandler Members
    /// <summary>
    /// Acts only with the minimal widget. It repeats the gizmo hit test at the cursor and maps the
    /// measure, flip and cursor parts to named UI commands; any other part or a miss does nothing.
    /// </summary>
    public void Click(ICursorRay cursorRay, IGraphics renderer)
    {
      if (GraphicsSceneContext.MinimalMoveWidgetForSr)
      {
        Matrix localToWorld = this.Transformation;
        Point3D localSphereCenter = localToWorld * this.Location;
        Direction worldDir = localToWorld * this.Track.ProjectPoint(this.Location).Tangent;

        Direction localOpptDir;
        if (HandleAxis == HandleAxis.Z)
        {
          localOpptDir = localToWorld * this.handleGroup.Frame.DirX;
        }
        else if (HandleAxis == HandleAxis.X)
        {
          localOpptDir = localToWorld * this.handleGroup.Frame.DirY;
        }
        else // HandleAxis == y
          localOpptDir = localToWorld * this.handleGroup.Frame.DirX;

        bool HandleSelected = this.IsHandleSelected;
        HandleHitTest hitTest = ((GraphicsScene)renderer.OriginalScene).HitTestMoveGizmo(
          cursorRay.CursorPoint, MinimalMoveGizmoMode.Translating, HandleSelected,
          localSphereCenter, worldDir, localOpptDir, out _, SpecialResultsHandleHelper.MiniamlWidgetScale);
        if (hitTest == HandleHitTest.MeasureHandle)
        {
          UICommandManager.Instance.ExecuteUICommand("CreateRulerDimension");
        }
        else if (hitTest == HandleHitTest.FlipHandle)
        {
          UICommandManager.Instance.ExecuteUICommand("MoveToolMoveSymmetric");
        }
        else if (hitTest == HandleHitTest.CursorHandle)
        {
            UICommandManager.Instance.ExecuteUICommand("ToolGuideUpTo");
        }
      }
    }

    #endregion

    #region IClickInteractionHandler Members
    /// <summary>
    /// StartClick and the single-ray Click do nothing for this handle.
    /// </summary>
    public void StartClick(ILine cursorRay)
        {
        }

        public void Click(ILine cursorRay)
        {
        }
        #endregion

        #region IMultipleClickInteractionHandler Members
        /// <summary>
        /// Double and triple clicks report true without taking any action, and IsClicked is always
        /// false.
        /// </summary>
        public bool DoubleClick(MouseEventArgs e)
        {
            return true;
        }

        public bool TripleClick(MouseEventArgs e)
        {
            return true;
        }

        public bool IsClicked
        {
            get { return false; }
        }
        #endregion   // IMultipleClickInteractionHandler Members


    }
}
