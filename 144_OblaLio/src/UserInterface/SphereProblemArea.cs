using System.Linq;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    /// <summary>
    /// Problem area shown as a screen-sized spot when its extent is small on screen, and otherwise
    /// as its evaluations drawn with a circle style.
    /// </summary>
    public class SphereProblemArea<TEval> : ProblemArea<TEval>
        where TEval : class, IEvaluation
    {
        private List<Point3D[]> polylines;
        private int minSphereRadiusPixels = SphereProblemAreaHelper.MinSphereRadiusPixels;
        private int maxSphereRadiusPixels = SphereProblemAreaHelper.MaxSphereRadiusPixels;

        /// <summary>
        /// Initializes a new instance of the <see cref="SphereProblemArea"/> class.
        /// </summary>
        /// <param name="parent">The parent of the sphere problem area.</param>
        /// <param name="evals">The elements to include as part of the sphere problem zone.</param>
        /// <param name="selectionController">Responds when its state has been changed.</param>
        ///
        public SphereProblemArea(UIObject parent, ICollection<TEval> evals,
            IControlProblemAreaSelection selectionController)
            : base(parent, evals, selectionController)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SphereProblemArea"/> class.
        /// </summary>
        /// <param name="parent">The parent of the sphere problem area.</param>
        /// <param name="evals">The elements to include as part of the sphere problem zone.</param>
        /// <param name="selectionController">Responds when its state has been changed.</param>
        /// <param name="minSphereRadiusPixels">Specifies the minimum radius for the sphere.</param>
        /// <param name="maxSphereRadiusPixels">Specifies the maximum radius for the sphere.</param>
        ///
        public SphereProblemArea(UIObject parent, ICollection<TEval> evals,
            IControlProblemAreaSelection selectionController, int minSphereRadiusPixels,
            int maxSphereRadiusPixels)
            : base(parent, evals, selectionController)
        {
            this.minSphereRadiusPixels = minSphereRadiusPixels;
            this.maxSphereRadiusPixels = maxSphereRadiusPixels;
        }

        /// <summary>
        /// Returns the first hit for this entity.
        /// </summary>
        /// <param name="graphics">Tracks the world space position in the graphics pipeline.</param>
        /// <param name="cursorRay">A ray cast from the cursor when a selection is made.</param>
        ///
        public override SelectionHit GetFirstHit(OblaLio.IGraphics graphics, ICursorRay cursorRay)
        {
            if (!this.IsAlive)
                return SelectionHit.Empty;

            if (!this.CanSelect)
                return SelectionHit.Empty;

            // While a spot is showing, only the spot can be hit; the polylines are tested only
            // when no spot is drawn.
            if (this.ShowSpot(graphics, out SpotInfo spot))
            {
                var box = this.BoundingBox;
                Point3D centre = box.Center;
                if (CursorRay.IsSelectSphere(cursorRay, centre, spot.Radius))
                    return new SelectionHit(this, centre, cursorRay.Ray);
            }
            else
            {
                foreach (Point3D[] polyline in this.Polylines)
                {
                    if (CursorRay.IsSelectPolyline(cursorRay, polyline, out var selectPoint))
                        return new SelectionHit(this, selectPoint, cursorRay.Ray);
                }
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// Built once and cached; it is not cleared on session updates, so the polylines keep their
        /// first geometry.
        /// </summary>
        private List<Point3D[]> Polylines
        {
            get
            {
                if (this.polylines == null)
                {
                    this.polylines = new List<Point3D[]>();
                    // The check is on the type argument, not on each item; for any other type,
                    // only INominalEdge evaluations give polylines.
                    if (typeof(TEval) == typeof(IMeshPoint))
                    {
                        foreach (IMeshPoint meshPoint in this.Evals)
                        {
                            this.polylines.Add(meshPoint.WalkPositions(true).ToArray());
                        }
                    }
                    else
                    {
                        foreach (INominalEdge nomEdge in OblaLio.Collections.Walk.Filter<INominalEdge>(this.Evals))
                        {
                            this.polylines.Add(
                                nomEdge.ModelerEdge.GetPolyline(
                                    GraphicsSceneContext.TessellationQuality));
                        }
                    }
                }

                return this.polylines;
            }
        }

        /// <summary>
        /// Shows the spot.
        /// </summary>
        /// <param name="graphics">The graphics for the render.</param>
        /// <param name="spot">The spot that was created.</param>
        /// <returns>Whether the spot exists.</returns>
        ///
        protected virtual bool ShowSpot(OblaLio.IGraphics graphics, out SpotInfo spot)
        {
            var box = this.BoundingBox;
            spot = new SpotInfo();

            if (box.IsEmpty)
                return false;

            // The radius is half of Box.Diameter, in model units; pixelSize converts it to screen
            // pixels.
            double radius = box.Diameter / 2;
            spot.Radius = radius;

            double pixelSize = graphics.GetPixelSize(box.Center);
            spot.RadiusPixels = (float)(radius / pixelSize);

            // Too large on screen for a spot to help, so no spot is shown.
            if (spot.RadiusPixels > this.maxSphereRadiusPixels)
                return false;

            // Tiny areas are raised to the minimum pixel radius, and Radius is recomputed in model
            // units so hit testing matches the drawn size; e.g. with a minimum of 5 and pixelSize
            // 0.2, Radius is 1.0.
            if (spot.RadiusPixels < this.minSphereRadiusPixels)
            {
                spot.Radius = this.minSphereRadiusPixels * pixelSize;
                spot.RadiusPixels = this.minSphereRadiusPixels;
                return true;
            }

            var body_box = this.BodyBoundingBox;
            if (box.IsEmpty || body_box.IsEmpty)
                return false;

            // Between the limits, a spot is shown only if the area is less than half the size of
            // its body.
            return (box.Diameter * 2) < body_box.Diameter;
        }

        /// <summary>
        /// Draws the spot on the screen.
        /// </summary>
        /// <param name="graphics">The graphics to be rendered.</param>
        /// <param name="point">The spot's location.</param>
        /// <param name="radiusInPixels">The spot's radius in pixels.</param>
        /// <param name="highlight">Whether it should be drawn highlighted.</param>
        ///
        protected void DrawSpot(OblaLio.IGraphics graphics, Point3D point, float radiusInPixels, bool highlight)
        {
            System.Drawing.Color color = this.Selected || highlight
                ? this.SelectedProblemColor
                : this.ProblemColor;
            graphics.DrawSpot(point, radiusInPixels, color);
        }

        /// <summary>
        /// Renders the shape to the screen.
        /// </summary>
        /// <param name="graphics">The graphic to render.</param>
        /// <param name="pixelSize">The size that the pixel is currently being shaded.</param>
        /// <param name="highlight">If highlighting is needed during drawing.</param>
        /// <returns>Specifies if the render action was successful.</returns>
        ///
        public override bool Render(OblaLio.IGraphics graphics, double pixelSize, bool highlight)
        {
            if (!this.CanRender)
                return true;

            if (!this.IsAlive)
                return true;

            if (this.ShowSpot(graphics, out SpotInfo spot))
            {
                this.DrawSpot(graphics, this.BoundingBox.Center, spot.RadiusPixels, highlight);
                return true;
            }

            // Spots are still drawn when there is no scene; only the per-evaluation overlay needs
            // one.
            if (!(GraphicsScene.GetScene(graphics) is GraphicsScene scene))
                return true;

            System.Drawing.Color color = this.Selected || highlight
                ? this.SelectedProblemColor
                : this.ProblemColor;
            SelectionStyle style = new SelectionStyle(SelectionType.Custom, color);

            // Deleted evaluations are skipped so no stale geometry is drawn.
            foreach (IEvaluation eval in this.Evals)
            {
                if (!eval.IsDeleted)
                    scene.DrawObject(eval, style);
            }

            return true;
        }

        public override IProblemArea Clone()
        {
            // Keeps the selection controller but drops any custom min and max spot radii, so the
            // clone uses the defaults.
            return new SphereProblemArea<TEval>(null, this.TypedEvals, this.SelectionController);
        }

        /// <summary>
        /// Represents a spot's information.
        /// </summary>
        ///
        protected struct SpotInfo
        {
            /// <summary>
            /// Gets or sets the radius of the spot.
            /// </summary>
            ///
            internal double Radius;

            /// <summary>
            /// Gets or sets the radius of the spot in pixels.
            /// </summary>
            ///
            internal float RadiusPixels;
        }
    }
}
