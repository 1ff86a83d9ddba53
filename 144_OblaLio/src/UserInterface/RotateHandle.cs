/*
 * Drags a rotation angle along a circular track built from the given circle, and draws it as a
 * quarter-circle torus that follows the current Transformation. While dragging, Snap calls
 * SnapImpl, which turns the snap plane by the current angle and intersects it with the scene's
 * solids. Snap then keeps the snapped angle only if it continues the drag's direction, and records
 * the result in Snapped for DoRender. GetCircle gives the scene-sized circle that DoRender draws
 * and GetLineChain hit-tests, both over the same 0 to π/2 span. A double click moves the value a
 * quarter turn, and Shift reverses the direction.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.UserInterface.Snap;
using System.Drawing;
namespace OblaLio.UserInterface
{
	/// <summary>
	/// RotateHandle is a handle used in the rotate, scale, and shear tools for
	/// editing the rotation angle about a given axis (X, Y, or Z) about a given
	/// center
	/// </summary>
	internal class RotateHandle : TransformBaseHandle, IMultipleClickInteractionHandler, IInteractionHandler, IDrag, IRotateHandle
	{
		/// <summary>
		/// Plane that SnapImpl turns with the drag and intersects with solids; when it is null,
		/// SnapImpl never snaps.
		/// </summary>
		private readonly IPlane snapPlane;
        /// <summary>
        /// Cached label rectangle, measured only while empty; nothing here clears it, so its size
        /// comes from the value at the first request.
        /// </summary>
        protected Rectangle textBoundingBox = Rectangle.Empty;

		protected RotateHandle(string handleName, IInteractionWindow window, ICircle circle, IPlane snapPlane, HandleAxis handleAxis)
			: base(handleName, window, circle.Origin, handleAxis)
		{
			// The track is the whole circle, and the Circle property reads its geometry back from
			// this track.
			this.SetTrack(TrimmedCurve.Create(circle), true);
			this.snapPlane = snapPlane;
            this.Snapped = false;
		}

		/// <summary>
		/// The enum concatenation appends the axis name, so HandleAxis.X gives the name
		/// "RotateHandleX".
		/// </summary>
		public RotateHandle(IInteractionWindow window, ICircle circle, IPlane snapPlane, HandleAxis handleAxis)
			: this("RotateHandle" + handleAxis, window, circle, snapPlane, handleAxis)
		{
		}

		public override ValueInfo<double> DimensionType
		{
			get
			{
				return AngleValueInfo.Instance;
			}
		}

		public ICircle Circle
		{
			get
			{
				// Returns null without a track, so Axis, which dereferences Circle, needs a track
				// to be set first.
				if (this.Track == null)
				{
					return null;
				}
				return this.Track.GetGeometry<ICircle>();
			}
		}

		public ILine Axis
		{
			get
			{
				return this.Circle.Axis;
			}
		}

		/// <summary>
		/// Snap to things in the scene
		/// </summary>
		/// <param name="cursorRay">The cursor ray.</param>
		protected override SnapInstance Snap(ILine cursorRay, ref double dragAngle)
		{
			// Reset on every call so that a rejected or missing snap clears the state DoRender
			// reads.
			this.Snapped = false;
			// A working copy keeps dragAngle unchanged when the snap is rejected below.
			double tempAngle = dragAngle;
			SnapInstance result = this.SnapImpl(cursorRay, ref tempAngle);
			if (result != null)
			{
				this.Snapped = true;
				// A snap is kept only if it pushes further in the direction the drag has moved
				// from UnSnappedDragValue. With unsnapped 0.2 and drag 0.5, a snap to 0.6 is kept,
				// but a snap to 0.4 is rejected and returns null.
				if ((tempAngle > dragAngle) != (dragAngle > this.UnSnappedDragValue))
				{
					this.Snapped = false;
					return null;
				}
				dragAngle = tempAngle;
			}
			return result;
		}

		/// <summary>
		/// Snaps to a planar perpendicular cross-section of the scene's solids at the selected
		/// center point.  Does not snap along the linear span of the handle.
		/// If the rotate plane is planar with one of the solid faces, new intersections
		/// can be generated (the old intersections would all be colinear with the handle).
		/// </summary>
		/// <param name="cursorRay">The ray describing the cursor position.</param>
		/// <param name="location">Drag angle of the handle; updated to the snapped angle</param>
		/// <returns>The snap instance or null if no snaps where found</returns>
		protected virtual SnapInstance SnapImpl(ILine cursorRay, ref double location)
		{
			// Plane snapping is skipped when there is no snap plane or when angular snapping is
			// enabled.
			if (this.snapPlane == null || this.CurrentContext.SnapManager.IsSnapAngularEnabled)
			{
				return null;
			}
			// Turns the snap plane to the handle's current position by rotating it about the axis
			// by the drag value mapped along the track.
			Matrix transform = Matrix.CreateRotationAboutAxis(Axis, GetDragValueAlongTrack(location));
			IPlane testPlane = this.snapPlane.CreateTransformedCopy(transform);
			// Set before the parallel test, so it stays set even when no snap results.
			this.CurrentContext.SnapManager.ReferenceAxis = Axis;
			// When the plane's normal is parallel to the axis, rotating about that axis leaves the
			// plane's orientation unchanged, so no angle can be derived from it.
			if (testPlane.DirZ.IsParallelTo(Axis.Direction))
			{
				return null;
			}
			SnapInstance rotateSnapInstance = this.CurrentContext.SnapManager.SnapSolid(cursorRay, testPlane, SnapIgnoreList);
			if (rotateSnapInstance == null)
			{
				//No snap
				return null;
			}
			Point3D snapPoint = rotateSnapInstance.SnapPoint;
			var snapFace = rotateSnapInstance.SnapObject as SnapFaceCandidate;
			// A face whose midpoint coincides with the snap plane's origin gives no snap.
			if (snapFace != null && snapFace.MidPoint == snapPlane.Origin)
			{
				return null;
			}
			double angle;
			// Uses a nonzero value supplied by the snap; otherwise it derives the angle from the
			// snap point's geometry.
			if (rotateSnapInstance.SnapValue != 0)
			{
				angle = rotateSnapInstance.SnapValue;
			}
			else
			{
				// The cross product of the radius vector and the circle's direction is the track's
				// tangent at the snap point; it is zero when the point lies on the axis, so that
				// case gives no snap.
				Direction perpToTorusPlane = Vector.Cross(snapPoint - Circle.Origin, Circle.Direction).Direction;
				if (perpToTorusPlane.IsZero)
				{
					return null;
				}
				// The angle comes from the triple product of the plane normal, the tangent and the
				// circle direction, and its sign is flipped when the tangent points away from the
				// normal.
				angle = AngleHelper.Asin(Vector.Tripple(testPlane.DirZ, perpToTorusPlane, Circle.Direction));
				if (Vector.Dot(perpToTorusPlane, testPlane.DirZ) < 0)
				{
					angle = -angle;
				}
			}
			// A magnitude beyond the π/2 span is folded; for example, 2.0 becomes π − 2.0 ≈ 1.14.
			if (Math.Abs(angle) > TransformToolHelper.RotateHandleSpan)
			{
				angle = Math.PI - angle;
			}
			// The snap angle is an offset added to the current drag value.
			double newVal = location + angle;
            // Only Support Snapping for the location value.
			location = newVal;
			// Snaps again at the new angle, so the returned instance describes the final position
			// rather than the trial one.
			transform = Matrix.CreateRotationAboutAxis(Axis, GetDragValueAlongTrack(newVal));
			testPlane = this.snapPlane.CreateTransformedCopy(transform);
			return this.CurrentContext.SnapManager.SnapSolid(cursorRay, testPlane, SnapIgnoreList);
		}

		public override void RenderPreview(IGraphics render, double pixelSize)
		{
            // The cast yields null unless the single selection is a nominal face; the selected
            // reference images are previewed separately below.
            var face = ((IHasSelection)CurrentContext).SingleSelection as INominalFace;
            ToolHelper.RenderRotatePreview(render, face, Transformation, Axis);
            render.RenderPreview(((IHasSelection)this.CurrentContext).FilterSelection<IRefImage>(), Transformation);
        }

		/// <summary>
		/// Renders the rotate mesh torus, which give direction to the rotate handle, and the
		/// circle representing the track for the rotate handle.
		/// </summary>
		/// <param name="highLight">true to highlight the handle.</param>
		/// <param name="forceHighlight">If set to true, then the circle and arrow will be rendered.</param>
		protected bool DoRender(IGraphics render, double pixelSize, bool highLight, bool forceHighlight)
		{
			// The snap display is drawn only during a drag with an accepted snap.
			if (base.IsDragging)
			{
				if (this.Snapped)
				{
					render.DrawSnapManager();
				}
			}
			// Holding Alt passes the handle to GetColor as not enabled.
			bool suppressHandle = ModifierKeyHelper.IsPressed(Keys.Alt);
            var translateHandle = this.SelectedHandle as TranslateHandleOnPlane;
            // The handle also looks enabled when the selected handle is a planar translate handle
            // on the same axis.
            bool handleIsEnabled = this.IsHandleEnabled ||
                (translateHandle != null && this.HandleAxis == translateHandle.HandleAxis);
            bool isSelected = this.IsHandleSelected;
			Matrix currentTransform = this.Transformation;
            // Replaces the caller's pixel size with the one at the transformed origin, so the
            // handle's size follows its on-screen position.
            pixelSize = render.GetPixelSize(currentTransform * Circle.Origin);
			ICircle circle = GetCircle(render, pixelSize);
			Direction torusNormal = currentTransform * circle.DirZ;
			Direction handleDir = currentTransform * circle.DirX;
			Point3D origin = currentTransform * circle.Origin;
            // In minimal widget mode under the transform tool, a move gizmo is drawn in place of
            // the torus.
            if (GraphicsSceneContext.MinimalMoveWidget && this.Window.ActiveTool is TransformTool)
            {
                var mode = MinimalMoveGizmoMode.Selected;
                ((GraphicsScene)render.OriginalScene).DrawMoveGizmo(mode, highLight, isSelected, HandleHitTest.None, origin, torusNormal, handleDir, 1, false);
            }
            else
            {
                // A locked handle gets the locked color; otherwise X, Y and Z get red, green and
                // blue, and a disabled handle below overrides all of these.
                Color color = TransformToolHelper.GetColor(this.HandleAxis, base.IsDragging, highLight || isSelected, handleIsEnabled && !suppressHandle, this.IsEffectivelyLocked);
                if (!this.IsEnabled)
                {
                    color = TransformToolHelper.GetDisableColor();
                }
                double minorRadius;
                // The tube is thicker when highlighted or selected and enabled: with radius 10,
                // the minor radius is 0.57 instead of 0.45.
                if ((highLight || isSelected) && handleIsEnabled)
                {
                    minorRadius = circle.Radius * TransformToolHelper.RotateHandleMinorRadiusRationHighlighted;
                }
                else
                {
                    minorRadius = circle.Radius * TransformToolHelper.RotateHandleMinorRadiusRatio;
                }
                // The torus sweeps from DirX through RotateHandleSpan, a quarter turn.
                render.DrawTorus(origin, handleDir, torusNormal, circle.Radius, minorRadius, 0, TransformToolHelper.RotateHandleSpan,
                    color, DepthBuffer.LessThanOrEqual, true, true);

                if (base.IsDragging || highLight || isSelected || forceHighlight)
                {
                    Interval domain = new Interval(0, TransformToolHelper.RotateHandleSpan);
                    Point3D[] polyline = circle.GetPolyline(domain, PolylineAccuracy.Render);
                    // Projects the last point of the quarter arc back onto the circle to get an
                    // exact point and tangent for the arrow.
                    ICurveEvaluation query = circle.ProjectPoint(polyline[polyline.Length - 1]);
                    Point3D tipDrawingSpace = currentTransform * query.Point;
                    Direction axis;
                    double angle;
                    currentTransform.TryGetRotation(out axis, out angle);
                    // The full circle is sampled finely and then moved point by point into drawing
                    // space.
                    polyline = circle.GetPolyline(new Interval(0, Math.PI * 2), PolylineAccuracy.Fine);
                    for (int i = 0; i < polyline.Length; i++)
                    {
                        polyline[i] = currentTransform * polyline[i];
                    }
                    // Draws two passes: a light, wide translucent line (alpha 60, width 4), then a
                    // dark, thin one (alpha 30, width 2).
                    ColorHls hls = (ColorHls)color;
                    hls.Light = .85F;
                    render.DrawLine(polyline, new LineAppearance(Color.FromArgb(60, (Color)hls), 4, -1, 1, DisplayStyle.Transparent));
                    hls.Light = .15F;
                    render.DrawLine(polyline, new LineAppearance(Color.FromArgb(30, (Color)hls), 2, -1, 1));
                    // The arrow's length is ten times the tube's minor radius, along the
                    // transformed tangent at the arc's end.
                    render.DrawArrow(tipDrawingSpace, tipDrawingSpace + minorRadius * 10 * (currentTransform * query.Tangent), minorRadius, color, false, false);
                }
            }
			return false;              
        }

        public override bool ShowInGraphics(IGraphics graphics)
        {
            // In fly-through, the handle is hidden when a camera proxy is selected or when its
            // origin does not project to the screen.
            if (graphics.FlyThrough)
            {
                if (((IHasSelection)CurrentContext).SingleSelection is ICameraProxy)
                {
                    return false;
                }
                Point3D origin = this.Transformation * this.Location;
                if (!graphics.TryGetScreenPoint(ref origin))
                {
                    return false;
                }
            }
            return base.ShowInGraphics(graphics);
        }

		public override bool Render(IGraphics render, double pixelSize, bool highLight)
		{
			return this.DoRender(render, pixelSize, highLight, false);
		}

		protected virtual ICircle GetCircle(IGraphics view, double pixelSize)
		{		
			// Size the rotate handle based on the size of the scene.	
			double maxLength = TransformToolHelper.CircleRadiusRatio * TransformToolHelper.GetMaxLength(view, pixelSize, this.Circle.Radius);
			// Keeps the origin and orientation and replaces the radius with 0.55 times the length
			// from GetMaxLength.
			return new Circle(this.Circle.Origin, this.Circle.DirX, this.Circle.DirY, maxLength);
		}

		protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
		{
			hitRadius = null;
			pixelSize = render.GetPixelSize(this.Circle.Origin);
			// Hit-testing uses the resized, transformed circle trimmed to the same 0 to π/2 span
			// the torus draws; hitRadius is left null.
			return TrimmedCurve.Create(this.GetCircle(render, pixelSize).CreateTransformedCopy(this.Transformation), new Interval(0, Math.PI/2));

		}

		protected override Rectangle GetTextRectangle(IGraphics renderer, Matrix transformToWindow, String text)
		{
			if (this.textBoundingBox.IsEmpty)
			{
				//do render a dummy text to calculate its size.
                this.textBoundingBox = SnapAnnotation.RenderAngle(renderer, true, this.Units, this.Value, Circle.Origin);
			}
            return textBoundingBox;
		}

		protected override bool AllowEdit
		{
			get
			{
                // Value editing is allowed only while dragging, highlighted or selected.
                return IsDragging || IsHighlighted || IsHandleSelected;
			}
		}

		public override void GoToValueInDrag(double value)
		{
            this.GoToRelativeValue(value);
		}

		public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
		{
			if (SuppressHandleSelection(renderer.IsPrimaryView))
				return SelectionHit.Empty;
            if (GraphicsSceneContext.MinimalMoveWidget && this.Window.ActiveTool is TransformTool)
            {
                var pixelSize = renderer.GetPixelSize(this.Circle.Origin);
                // In minimal mode, the full circle at 210 pixels' radius is hit-tested, instead of
                // the quarter arc.
                var torus = new Circle(Circle.Origin, Circle.DirX, Circle.DirY, pixelSize * 100 * 2.1).CreateTransformedCopy(Transformation);
                var trimmedTorus = TrimmedCurve.Create(torus);
                Point3D hit;
                if (trimmedTorus.Curve.TryIntersectLine(trimmedTorus.Interval, cursorRay.Ray, cursorRay.HitRadius, out hit))
                    return new SelectionHit(this, hit, cursorRay.Ray);
                return SelectionHit.Empty;
            }
            return base.GetFirstHit(renderer, cursorRay);
		}

        bool IMultipleClickInteractionHandler.DoubleClick(MouseEventArgs e)
        {
            // A pending preselection from an earlier click makes this double click be ignored.
            if (!this.Window.PreviousClickPreselection.IsEmpty)
                return false;   // some double clicks are really a third click

            if (!((this.Window != null ? this.Window.ActiveTool as TransformTool : null) != null ||
                 this is ISpecialResultsHandle))
                return false;   // double click only on transform tools (or manipulators in results)

            // A double click steps the value a quarter turn, backwards with Shift.
            if (ModifierKeyHelper.IsPressed(Keys.Shift))
            {
                this.GoToRelativeValue(-TransformToolHelper.RotateHandleSpan);
            }
            else
            {
                this.GoToRelativeValue(TransformToolHelper.RotateHandleSpan);
            }
            return true;
        }

        bool IMultipleClickInteractionHandler.TripleClick(MouseEventArgs e)
        {
            // Triple clicks are never handled.
            return false;
        }
	}
}
