using System;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;

namespace OblaLio.Live.Handles
{
    internal class SpecialResultsScaleHandle : TranslateHandleOnPlane, ISpecialResultsHandle, IHasHandleGroup, IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
     {
        #region HandleGroup

        private ISpecialResultsHandleGroup handleGroup;

        public SpecialResultsScaleHandle(ISpecialResultsHandleGroup handleGroup, IInteractionWindow window, Point3D origin, double length)
            : base(window, new Circle(origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY, length), OblaLio.UserInterface.HandleAxis.Z)
        {
            this.handleGroup = handleGroup;
            this.length = length;
        }

         public ISpecialResultsHandleGroup HandleGroup
         {
            get { return handleGroup; }
         }

         #endregion

         #region MouseInHandle

         /// <summary>
         /// This property is not being used for the handle since no special interaction is needed besides that which is provided through the
         /// standard drag interface.  We keep this property for consistency.
         /// </summary>
         public bool MouseInHandle { get; set; }
         #endregion

         #region AllowPreselection

         public bool AllowPreselection => false;

         #endregion

         #region ParamOnTrack

         public override double ProjectOnTrack(Point3D point)
         {
             // Parameter along the current outline curve, so tc must have been built by a render
             // or hit test before this is called.
             return tc.ProjectPoint(point).Param;
         }

         #endregion

         #region MouseUp event

         /// <summary>
         /// Occurs when the mouse button is released.
         /// </summary>
         public event EventHandler MouseUp;

         public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
         {
             base.OnMouseUp(eventArgs, cursorRay);
             this.MouseUp?.Invoke(this, eventArgs);
         }

         #endregion

         #region MouseDown


         /// <summary>
         /// Determines whether the mouse was clicked within the handle by projecting the cursor ray onto the handle's plane.
         /// If it was not, nothing happens; otherwise the drag variables are reset and the starting point on the outline is stored.
         /// </summary>
         public override void MouseDown(ILine cursorRay)
         {
             // A ray that does not meet the handle's plane starts no drag, leaving the previous
             // start values in place.
             if (TryGetParamOnPlane(cursorRay, out ParamUV uv) == false) { return; }

             ResetDragVariables(uv);
             // The start point is snapped onto the outline so StartVector, startRadius and
             // DragVector are measured from the curve, not from wherever the ray met the plane.
             startPoint = tc.ProjectPoint(StartLocation).Point;
             startVector = startPoint - Circle.Origin;
             startRadius = startVector.Magnitude;
             base.OnDragStarted(EventArgs.Empty);

         }

         /// <summary>
         /// Gets a vector point from the center of the circle to the current mouse position.
         /// </summary>
         public Vector AbsoluteDragVector
         {
             get { return base.DragLocation - Circle.Origin; }
         }

         /// <summary>
         /// Gets the distance from the center of the circle to the current mouse position.
         /// </summary>
         public double AbsoluteRadius { get { return AbsoluteDragVector.Magnitude;} }

         /// <summary>
         /// Gets the drag vector in the plane in terms of X and Y as an array, and does not consider the direction.
         /// This is used when computing the delta for a 2nd order tensor.
         /// </summary>
         public double[] DeltaInPlane
         {
             get
             {
                 double[] tensorDeltas = new double[2];
                 ParamUV uv = ProjectOnPlane(startPoint);
                 ParamUV drag = ProjectOnPlane(base.DragLocation);
                 // Deltas are plane coordinates of the current drag location minus those of the
                 // start point, unsigned by GetSigns.
                 tensorDeltas[0] = drag.U - uv.U;
                 tensorDeltas[1] = drag.V - uv.V;

                 return tensorDeltas;
             }
         }

         /// <summary>
         /// Gets an array containing the direction of deltas by sign, which is used for computing tensor dot products.
         /// </summary>
         public int[] GetSigns()
         {
             int[] signs = new int[2];

             ParamUV uv = ProjectOnPlane(startPoint);
             // Each sign is -1, 0 or 1, taken from where the start point lies in the plane
             // relative to its U and V origin, within Accuracy's tolerance.
             signs[0] = Accuracy.CompareDoubles(uv.U, 0);
             signs[1] = Accuracy.CompareDoubles(uv.V, 0);
             return signs;
         }

         /// <summary>
         /// Determines whether the current drag is considered to be inside or outside of the circle, based on radius.
         /// </summary>
         /// <returns>Returns the sign of the change in radius since the drag began.</returns>
         private int GetSign()
         {
             // Positive when the cursor is now farther from the center than the drag's starting
             // radius, negative when closer, zero within tolerance.
             int sign = Accuracy.CompareDoubles(AbsoluteDragVector.Magnitude - startRadius, 0);

             return sign;
         }

         /// <summary>
         /// The starting vector between the center of the circle and the mouse position when a drag begins.
         /// </summary>
         public Vector StartVector
         {
             get { return startPoint - Circle.Origin; }
         }

         /// <summary>
         /// The current drag vector between the current mouse position and when the drag begins.
         /// </summary>
         public Vector DragVector
         {
             get { return this.DragLocation - startPoint;}
         }

         /// <summary>
         /// Value being dragged, which is based on distance from start, and considers whether it is smaller or larger.
         /// </summary>
         public override double DragValue => this.GetSign() * this.DragVector.Magnitude;

         #endregion

         #region DefaultLineChainScale

         /// <summary>
         /// Used to compute the hit detection for the line.
         /// </summary>
         protected override double DefaultLineChainScale => 1.85f;

         #endregion

         #region UpdateTrimmedCurve

         private void UpdateTrimmedCurve()
         {
             if (handleGroup.Proxy is IStreamlineToolProxy sp)
             {
                 double majorRadius;
                 double minorRadius;
                 // The ellipse's major axis must be the larger radius, so when YRadius exceeds
                 // XRadius the radii and the frame axes are swapped together. For example, XRadius
                 // 1 and YRadius 3 give a major radius of 3 along DirY and a minor radius of 1
                 // along DirX.
                 bool swapAxes = sp.XRadius < sp.YRadius;
                 if (!swapAxes)
                 {
                     majorRadius = sp.XRadius;
                     minorRadius = sp.YRadius;
                 }
                 else
                 {
                     majorRadius = sp.YRadius;
                     minorRadius = sp.XRadius;
                 }
                 Ellipse ellipse = new Ellipse(handleGroup.Frame.Origin, !swapAxes ? handleGroup.Frame.DirX : handleGroup.Frame.DirY,
                     !swapAxes ? handleGroup.Frame.DirY : handleGroup.Frame.DirX, majorRadius, minorRadius);

                 tc = TrimmedCurve.Create(ellipse);
             }
             // These checks are separate ifs, not else-ifs; a proxy matching several interfaces
             // leaves tc set by the last match. A proxy matching none keeps the previous curve.
             if (handleGroup.Proxy is IParticleToolProxy pp)
             {
                 Circle circle = new Circle(handleGroup.Frame.Origin, handleGroup.Frame.DirX, handleGroup.Frame.DirY,
                     pp.EmitterRadius);

                 tc = TrimmedCurve.Create(circle);
             }
             if (handleGroup.Proxy is ILICToolProxy lp)
             {
                 Direction x = handleGroup.Frame.DirX;
                 Direction y = handleGroup.Frame.DirY;
                 // ScaleX and ScaleY are full side lengths, so the corners sit half a side from
                 // the origin. For example, ScaleX 4 puts the left and right edges at -2 and +2
                 // along DirX.
                 double hx = lp.ScaleX / 2.0;
                 double hy = lp.ScaleY / 2.0;
                 // Corners run top-left, top-right, bottom-right, bottom-left so consecutive edges
                 // join into one closed loop.
                 var corners = new Point3D[4];
                 corners[0] = handleGroup.Frame.Origin - hx * x + hy * y;
                 corners[1] = handleGroup.Frame.Origin + hx * x + hy * y;
                 corners[2] = handleGroup.Frame.Origin + hx * x - hy * y;
                 corners[3] = handleGroup.Frame.Origin - hx * x - hy * y;

                 var l01 = Line.Create(corners[0], x);
                 var l12 = Line.Create(corners[1], y);
                 var l23 = Line.Create(corners[2], x);
                 var l30 = Line.Create(corners[3], y);

                 // Each edge line is trimmed between the parameters of its two corners; Min and
                 // Max keep the interval ordered for edges that run against their line's
                 // direction.
                 double p = l01.ProjectPoint(corners[0]).Param;
                 double q = l01.ProjectPoint(corners[1]).Param;
                 ITrimmedCurve tc01 = TrimmedCurve.Create(l01, new Interval(Math.Min(p, q), Math.Max(p, q)));

                 p = l12.ProjectPoint(corners[1]).Param;
                 q = l12.ProjectPoint(corners[2]).Param;
                 ITrimmedCurve tc12 = TrimmedCurve.Create(l12, new Interval(Math.Min(p, q), Math.Max(p, q)));

                 p = l23.ProjectPoint(corners[2]).Param;
                 q = l23.ProjectPoint(corners[3]).Param;
                 ITrimmedCurve tc23 = TrimmedCurve.Create(l23, new Interval(Math.Min(p, q), Math.Max(p, q)));

                 p = l30.ProjectPoint(corners[3]).Param;
                 q = l30.ProjectPoint(corners[0]).Param;
                 ITrimmedCurve tc30 = TrimmedCurve.Create(l30, new Interval(Math.Min(p, q), Math.Max(p, q)));

                 tc = BaseCompositeCurveHelper<CompositeCurve>.CreateSingleTrimmedCurve(
                     new[] { tc01, tc12, tc23, tc30 }, true);
             }
         }

         #endregion

         #region Render

         public override bool Render(IGraphics render, double pixelSize, bool highLight)
         {
             if (HandleGroup.Visible == false) { return false; }
             // The LIC rectangle is drawn only while the group's handles are expanded; returning
             // false reports nothing rendered.
             if (HandleGroup.Proxy is ILICToolProxy && HandleGroup.ExpandHandles == false) { return false; }
             // In the minimal move-widget mode the handle reports itself rendered but draws
             // nothing.
             if (GraphicsSceneContext.MinimalMoveWidgetForSr) { return true; }

             var origin = Transformation * Circle.Origin;
             pixelSize = render.GetPixelSize(origin);

             Color color = highLight || HandleGroup.Proxy.IsPreselected ? Color.LightGoldenrodYellow : Color.DarkOrange;

             // The curve is rebuilt on every draw so it follows radius or scale changes made on
             // the proxy since the last frame.
             UpdateTrimmedCurve();

             if (tc != null)
             {
                 render.DrawPolyline(tc.GetPolyline(), false, color,
                         (float)(pixelSize * 2));
             }
             
             return true;
         }
        #endregion

        protected override bool SuppressHandleSelection(bool primaryView)
        {            
            // A collapsed LIC handle returns false here, so selection is not suppressed even
            // though nothing is drawn; otherwise selection follows group visibility alone.
            if (HandleGroup.Proxy is ILICToolProxy && HandleGroup.ExpandHandles == false)
                return false;
            return !HandleGroup.Visible;
        }

         #region GetFirstHit

         public override SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay)
         {
             if (SuppressHandleSelection(renderer.IsPrimaryView)) { return SelectionHit.Empty; }

             // Any other handle in the group that the ray hits takes priority, so this outline
             // yields an empty hit rather than stealing a grab from a handle drawn over it.
             foreach (TransformHandle childrenHandle in ((SpecialResultsHandleGroup)HandleGroup).ChildrenHandles)
             {
                 if (childrenHandle != this)
                 {
                     var hit = childrenHandle.GetFirstHit(renderer, cursorRay);
                     if (hit != null && !hit.IsEmpty)
                     {
                         return SelectionHit.Empty;
                     }
                 }
             }

            var lineChain = GetLineChain(renderer, renderer.PixelSize, DefaultLineChainScale, out double? hitRadius);

             if (lineChain == null) { return SelectionHit.Empty; }

             // A composite curve such as the LIC rectangle is tested side by side through its
             // sub-curves; a single ellipse or circle has none and is tested as one curve.
             if (lineChain.SubCurves.Any())
             {
                 foreach (var curve in lineChain.SubCurves)
                 {
                     if (curve.Curve.TryIntersectLine(curve.Interval, cursorRay.Ray, cursorRay.HitRadius, out Point3D hit))
                     {
                         return new SelectionHit(this, hit, cursorRay.Ray);
                     }
                 }
             }
             else if (lineChain.Curve.TryIntersectLine(lineChain.Interval, cursorRay.Ray, cursorRay.HitRadius, out Point3D hit2))
             {
                 return new SelectionHit(this, hit2, cursorRay.Ray);
             }
             return SelectionHit.Empty;
         }

         #endregion

         #region GetLineChain

         /// <summary>
         /// This is don separately from rendering because in order to compute the appropriate size for the handles,
         /// you need to know ahead of time, what scale it is going to be drawn at.
         /// </summary>
         protected override ITrimmedCurve GetLineChain(IGraphics render, double pixelSize, double scale, out double? hitRadius)
         {
             var origin = Transformation * Circle.Origin;
             pixelSize = render.GetPixelSize(origin);
             // The hit radius is 5% of the scaled on-screen line length, also multiplied by the
             // viewer-wide handle scale.
             hitRadius = 0.05 * TranslateHandle.GetLineLength(length, render, pixelSize, scale) * SpecialResultsHandleHelper.OverallScale;
             // A zero hit radius means the handle has no usable screen size, so no curve is
             // offered for hit testing.
             if (Accuracy.EqualDoubles(hitRadius.Value, 0)) { return null; }

             UpdateTrimmedCurve();
             return tc;
        }

        #endregion

        #region StartClick

        public void StartClick(OblaLio.Geometry.ILine cursorRay)
        {
            // Clicking the outline preselects the owning proxy, which also switches the handle to
            // its highlight color on the next render.
            HandleGroup.Proxy.SetPreselection();
            this.Window.HandleSelection();
        }

        #endregion

        #region Click

        public void Click(OblaLio.Geometry.ILine cursorRay)
        {
        }

        #endregion

        #region IsClicked

        public bool IsClicked => false;

        #endregion

        #region Private Variables

         /// <summary>
         /// Never changed here, so hit size depends only on how GetLineLength treats this value and
         /// the scale.
         /// </summary>
         private double length = 0;

         /// <summary>
         /// Initial 3D point the mouse interacted with.
         /// </summary>
         private Point3D startPoint;

         /// <summary>
         /// Initial vector between the starting point and the circle orgin.
         /// </summary>
         private Vector startVector;

         /// <summary>
         /// Magnitude of the initial vector.
         /// </summary>
         private double startRadius;

         #endregion
        private ITrimmedCurve tc;
    }
}
