/*
 * Provides the central move handle of a special-results handle group: a circle in the group
 * frame's X/Y plane around the given origin, drawn as a sphere whose size is measured from the
 * pixel size at that origin. A left-button release that does not end a drag flips the group's
 * Pinned flag. That flag, highlight and the group's zone state then choose the sphere's color and
 * whether a gray halo is drawn. Rendering and picking are both suppressed while Shift is held or
 * the group hides persistent handles. RenderHandle and IsHit are static, so the translate handle
 * reuses them to draw and pick this sphere at its own center during a Shift drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Disco.Handles
{
    internal class SpecialResultsMoveHandle : TranslateHandleOnPlane, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
    {
        private SpecialResultsHandleGroup handleGroup;

        public SpecialResultsHandleGroup HandleGroup
        {
            get { return handleGroup; }
        }

        public SpecialResultsMoveHandle(SpecialResultsHandleGroup handleGroup, IInteractionWindow window, Point3D origin, double length)
            : base(window, new Circle(origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY, length), HandleAxis.Z)
        {
            this.handleGroup = handleGroup;
            // The length is kept here because RenderHandle and GetLineChain size the sphere and
            // its hit radius from it; the base constructor receives it only as the circle radius.
            this.length = length;
        }

        public bool MouseInHandle { get; set; }

        #region Preselection
        /// <summary>
        /// This is a settable backing field, unlike the on-plane and translate handles, whose
        /// AllowPreselection always returns false.
        /// </summary>
        private bool allowPreSelection;

        public bool AllowPreselection
        {
            get
            {
                return allowPreSelection;
            }
            set
            {
                allowPreSelection = value;
            }
        }

        #endregion   // Preselection

        /// <summary>
        /// The track is a degenerate curve made of only the circle origin, not the circle itself.
        /// </summary>
        public override ITrimmedCurve Track
        {
            get
            {
                return TrimmedCurve.Create(new PointGeometryCurve(Circle.Origin));
            }
        }

        public event EventHandler MouseUp;

        /// <summary>
        /// IsDragging is checked before the base handler runs, so only a left release with no drag
        /// in progress toggles pinning. The MouseUp event is raised last, after base processing,
        /// for any button.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (!IsDragging && eventArgs.Button == MouseButtons.Left)
            {
              TogglePinned();
            }

            base.OnMouseUp(eventArgs, cursorRay);

            if (this.MouseUp != null)
            {
                this.MouseUp(this, eventArgs);
            }
        }

        /// <summary>
        /// A drag starts only when the cursor ray meets the handle plane; on a miss nothing is
        /// reset and DragStarted is not raised. The plane parameter of the hit becomes the drag
        /// reference.
        /// </summary>
        public override void MouseDown(ILine cursorRay)
        {
            ParamUV param;

            if (!this.TryGetParamOnPlane(cursorRay, out param))
            {
                return;
            }

            ResetDragVariables(param);

            OnDragStarted(EventArgs.Empty);
        }

        double length;

        private void TogglePinned()
        {
            HandleGroup.Pinned = !HandleGroup.Pinned;
        }

        /// <summary>
        /// This is the scale passed to GetLineLength for the sphere size and the hit radius. The
        /// float literal widens to a double close to, but not exactly, 1.85.
        /// </summary>
        protected override double DefaultLineChainScale
        {
            get
            {
                return 1.85f;
            }
        }

        /// <summary>
        /// Returns false and draws nothing while Shift is held or persistent handles are hidden.
        /// Otherwise it returns true, even when the minimal move widget setting skips drawing the
        /// sphere. The pixelSize argument is replaced by the size measured at the transformed
        /// origin.
        /// </summary>
        public override bool Render(IGraphics render, double pixelSize, bool highLight)
        {
          if (ModifierKeyHelper.IsPressed(Keys.Shift) || !HandleGroup.RenderPersistentHandles)
          {
            return false;
          }

          Point3D tail = this.Transformation * this.Circle.Origin;

          pixelSize = render.GetPixelSize(tail);

          if (!GraphicsSceneContext.MinimalMoveWidgetForSr)
          {
            RenderHandle(render, tail, pixelSize, this, isDragging, highLight);
          }

          return true;
        }

      /// <summary>
      /// The base radius is 0.05 of the scaled line length. For example, a line length of 20 with
      /// OverallScale 1 gives a base radius of 1.
      /// </summary>
      internal static void RenderHandle(IGraphics render, Point3D location, double pixelSize, SpecialResultsMoveHandle moveHandle, bool isDragging, bool highLight)
      {
        //move sphere
        double location_sphere_radius = 0.05 * TranslateHandle.GetLineLength(moveHandle.length, render, pixelSize, moveHandle.DefaultLineChainScale) * SpecialResultsHandleHelper.OverallScale;
        var handleGroup = moveHandle.HandleGroup;
        var color = System.Drawing.Color.DarkCyan;
        // Dragging and pinning are passed to GetHandleColor as one combined active flag.
        color = ToolHelper.GetHandleColor(color, isDragging || handleGroup.Pinned, highLight);
        // Opacity is clamped to at least 200 out of 255: a group opacity of 120 draws at 200,
        // while 230 stays 230.
        int opacity = handleGroup.HandleOpacity < 200 ? 200 : handleGroup.HandleOpacity;
        color = System.Drawing.Color.FromArgb(opacity, color);
        const double space_circle_default = 0.45;
        const double space_circle_hover = 0.5;
        double space_circle = 2 * location_sphere_radius;
        // Doubling the base radius and then scaling it gives exactly the base radius when
        // highlighted (2 × 0.5). Otherwise it gives 0.9 of it (2 × 0.45), so 1.0 versus 0.9 in the
        // example above.
        double location_sphere_radius_final = highLight ? (space_circle * space_circle_hover) : (space_circle * space_circle_default);
        bool DepthTest = true;
        // A resting handle (not pinned, not highlighted, group not in zone) gets a gray halo 1.25
        // times the final radius, that is 1.125 of the base radius, at half opacity (alpha 100 for
        // opacity 200). The main sphere's depth-test argument is then passed as false.
        if (!handleGroup.Pinned && !highLight && !handleGroup.IsInZone)
        {
            double location_sphere_radius_Offset = location_sphere_radius_final * 1.25;
            Color color_sphere_hover = Color.FromArgb((int)(opacity * 0.5), Color.Gray);
            render.DrawSphere(location, location_sphere_radius_Offset, color_sphere_hover, DepthBuffer.Disabled, true, true, true);
            DepthTest = false;
        }
        render.DrawSphere(location, location_sphere_radius_final, color, DepthBuffer.Disabled, DepthTest, true, true);
      }

      /// <summary>
      /// This uses the same condition as Render, so the sphere cannot be picked while it is not
      /// drawn.
      /// </summary>
      protected override bool SuppressHandleSelection(bool primaryView)
      {
        return ModifierKeyHelper.IsPressed(Keys.Shift) || !HandleGroup.RenderPersistentHandles;
      }

      /// <summary>
      /// When a hit is found, the reported hit point is the sphere center rather than where the ray
      /// passed, because IsHit overwrites it.
      /// </summary>
      public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
      {
        if (SuppressHandleSelection(renderer.IsPrimaryView))
        {
          return SelectionHit.Empty;
        }

        Point3D hitPoint;
        double? radius;

        if (IsHit(renderer, cursorRay, this, out radius, out hitPoint))
        {
          return new SelectionHit(this, hitPoint, cursorRay.Ray);
        }

        return SelectionHit.Empty;
      }

      /// <summary>
      /// The chain is a single point at the transformed origin, so the ray is tested against that
      /// point with the sphere-sized radius. The ray's own HitRadius is used only when no radius
      /// comes back. A null chain, produced by a zero radius, means no hit.
      /// </summary>
      internal static bool IsHit(IGraphics renderer, ICursorRay cursorRay, SpecialResultsMoveHandle moveHandle, out double? radius, out Point3D hitPoint)
      {
        radius = null;
        hitPoint = Point3D.UnDefined;

        var chain = moveHandle.GetLineChain(renderer, renderer.PixelSize, moveHandle.DefaultLineChainScale, out radius);
        if (chain == null)
        {
          return false;
        }

        if (chain.Curve.TryIntersectLine(chain.Interval, cursorRay.Ray, radius ?? cursorRay.HitRadius, out hitPoint))
        {
          hitPoint = chain.StartPoint;
          return true;
        }

        return false;
      }

      /// <summary>
      /// The incoming pixelSize is ignored and recomputed at the transformed origin. The hit radius
      /// uses the same formula as RenderHandle's base radius. It therefore equals the highlighted
      /// sphere radius and is slightly larger than the resting 0.9 one.
      /// </summary>
      protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
      {
        Point3D tail = this.Transformation * this.Circle.Origin;

        pixelSize = render.GetPixelSize(tail);

        hitRadius = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale;

        // A radius of zero yields null, which IsHit treats as a miss.
        if (Accuracy.EqualDoubles(hitRadius.Value, 0))
        {
          return null;
        }

        ITrimmedCurve chain = TrimmedCurve.Create(new PointGeometryCurve(tail));

        return chain;
      }

        #region IClickInteractionHandler Members

        public void StartClick(ILine cursorRay)
        {
            // Acknowledge the current (handle) selection.
            ((IHostWindow)Window).HandleSelection();
        }

        /// <summary>
        /// Click has no effect; the pinning toggle on a plain click happens in OnMouseUp instead.
        /// </summary>
        public void Click(ILine cursorRay)
        {
        }

        #endregion

        #region IMultipleClickInteractionHandler Members
        /// <summary>
        /// Always reports not clicked.
        /// </summary>
        public bool IsClicked
        {
            get { return false; }
        }
        #endregion

        void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
          if (handleGroup.IsDragging)
            for (int i = e.Hitlist.Count - 1; i >= 0; i--)
              if (!(e.Hitlist[i].TargetEvaluation is IPhysicsConditionDisplay))
              {
                e.Hitlist.Remove(e.Hitlist[i]);
              }
        }


    }
}
