/*
 * Shows a read-only reference dimension for a sketch curve and keeps it in step with the curve.
 * OnSessionUpdated picks the dimension geometry and target point from the curve's kind and the
 * diameter flag. The constructor runs it once before Initialize and subscribes it to the window's
 * view projection changes, and Dispose unsubscribes it. Once the curve is deleted, the dimension
 * removes itself from the UI tree.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.UserInterface
{
    internal class SketchCurveReferenceDimension : UIDimension
    {
        /// <summary>
        /// The length of a line, the angle of an arc, or (<paramref name="isDiameter"/>) the radius
        /// of a circle or arc, laid out from the curve now and again at each view projection change.
        /// </summary>
        public SketchCurveReferenceDimension(UIObject parent, ISketchCurve curve, bool isDiameter)
            : base(parent, new ShortestDistanceUIDimensionGeometry(curve.TrimmedCurve.StartPoint), false)
        {
            this.curve = curve;
            this.isDiameter = isDiameter;
            // Geometry and target are set before Initialize, so Initialize sees the curve's actual
            // shape rather than only the start-point geometry passed to the base constructor.
            OnSessionUpdated(this, EventArgs.Empty);
            Initialize();
            this.Window.ActiveViewProjectionChanged += this.OnSessionUpdated;
        }

        #region Private Methods (1) 

        private void OnSessionUpdated(object sender, EventArgs e)
        {
            while (true)
            {
                if (this.curve.IsDeleted)
                {
                    this.RootUIObject.Remove(this);
                    return;
                }
                // Length mode: a line measures from start to end, and an arc or circle measures
                // the angle about its origin from the start direction to the end point. Any other
                // curve kind, in either mode, leaves the previous geometry and target unchanged.
                if (!isDiameter)
                {
                    if (curve.TrimmedCurve.IsGeometry<ILine>())
                    {
                        Geometry = new ShortestDistanceUIDimensionGeometry(curve.TrimmedCurve.StartPoint);
                        TargetPoint = curve.TrimmedCurve.EndPoint;
                    }
                    else if (curve.TrimmedCurve.IsGeometry<ICircle>())
                    {
                        ICircle circle = (ICircle) curve.TrimmedCurve.Curve;
                        Geometry = new AngleUIDimensionGeometry(circle.Origin, 
                            (curve.StartPoint - circle.Origin).Direction, true, false, true, circle.DirZ);
                        TargetPoint = this.curve.EndPoint;
                    }
                }
                else
                {
                    // Radius mode: the ray through the view's centre pixel, for example (400, 300)
                    // in an 800×600 view, is intersected with the circle's plane. The point of the
                    // trimmed curve nearest that hit becomes the target, so the label follows the
                    // view.
                    if (curve.TrimmedCurve.IsGeometry<ICircle>())
                    {
                        ICircle circle = (ICircle)curve.TrimmedCurve.Curve;
                        GraphicsScene scene = this.Window.ActiveView;
                        CursorRay ray = new CursorRay(scene, scene.Width / 2, scene.Height / 2, true);
                        Point3D middleScreenPoint;
                        circle.Plane.TryGetPointInPlane(ray.Ray, out middleScreenPoint);
                        ITrimmedCurve scretchedCurve = this.curve.TrimmedCurve;
                        Point3D closestPoint = scretchedCurve.ProjectPoint(middleScreenPoint).Point;
                        // When the projection falls off the trimmed arc, the parameter is clamped
                        // to the interval bounds so the target stays on it.
                        if (!scretchedCurve.ContainsPoint(closestPoint))
                        {
                            double param = scretchedCurve.ProjectPoint(middleScreenPoint).Param;
                            if(param > scretchedCurve.Interval.End)
                            {
                                param = scretchedCurve.Interval.End;
                            }
                            if(param < scretchedCurve.Interval.Start)
                            {
                                param = scretchedCurve.Interval.Start;
                            }
                            closestPoint = scretchedCurve.Evaluate(param).Point;
                        }
                        // The dimension runs from the circle's origin to that point, which gives
                        // the radius.
                        Geometry = new ShortestDistanceUIDimensionGeometry(circle.Origin);
                        TargetPoint = closestPoint;
                    }
                }

                return;
            }
        }

        #endregion Private Methods 


        #region Overridden Properties (1) 

        /// <summary>
        /// Returns the curve's native context, resolved from the window's root context.
        /// </summary>
        public override IInteractionContext CurrentContext
        {
            get
            {
                return NativeContextHelper.GetNativeContext(Window.RootContext, curve);
            }
        }

        #endregion Overridden Properties 


        #region Private Fields (2) 

        private readonly ISketchCurve curve;
        private readonly bool isDiameter;

        #endregion Private Fields 


        #region Public Properties (3) 

        /// <summary>
        /// Reanchoring is refused, and IsInformational marks the dimension as informational.
        /// </summary>
        public override bool AllowReanchoring
        {
            get { return false; }
        }

       

        public override bool IsInformational
        {
            get
            {
                return true;
            }
        }

        public ISketchCurve Curve
        {
            get
            {
                return this.curve;
            }
        }

        #endregion Public Properties 


        #region Protected Methods (1) 

        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Unsubscribing ends the updates started in the constructor, so a disposed
                // dimension is not recomputed on later view changes.
                this.Window.ActiveViewProjectionChanged -= this.OnSessionUpdated;
            }
            base.Dispose(disposing);
        }

        #endregion Protected Methods 
    }
}
