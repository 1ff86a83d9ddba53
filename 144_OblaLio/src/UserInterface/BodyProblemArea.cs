using System.Linq;

namespace OblaLio.UserInterface
{
    using System.Collections.Generic;
    using System.Runtime;
    using OblaLio;
    using OblaLio.Geometry;

    /// <summary>
    /// Problem area over whole bodies; hits are tested against each body's own display, and the
    /// body is drawn in fixed red overlay colours.
    /// </summary>
    public class BodyProblemArea : SphereProblemArea<INominalBody>
    {
        private static ColorValue bodyColor;
        private static ColorValue edgeColor;
        private static ColorValue bodyColorHighlight;
        private static ColorValue edgeColorHighlight;
        private readonly ICollection<INominalBody> nomBodies;

        /// <summary>
        /// Initializes a new instance of the <see cref="BodyProblemArea"/> class.
        /// </summary>
        /// <param name="parent">The parent of the body problem area.</param>
        /// <param name="nomBodies">The list of bodies highlighted in this problem area.</param>
        ///
        public BodyProblemArea(UIObject parent, ICollection<INominalBody> nomBodies)
            : base(parent, nomBodies, null)
        {
            this.nomBodies = nomBodies;
        }

        /// <summary>
        /// Gets the first hit for this problem area.
        /// </summary>
        /// <param name="graphics">Tracks the world space position in the graphics pipeline.</param>
        /// <param name="cursorRay">A ray cast from the cursor when a selection is made.</param>
        ///
        public override SelectionHit GetFirstHit(OblaLio.IGraphics graphics, ICursorRay cursorRay)
        {
            // As in the base class, CanSelect is checked here, so bodies are not pickable while
            // the selection controller refuses selection.
            if (!this.IsAlive || !this.CanSelect)
                return SelectionHit.Empty;

            foreach (INominalBody nomBody in this.nomBodies)
            {
                if (!AppearanceHelper.IsVisible(nomBody, this.Window.VisualOverrides))
                    continue;

                // Display lookup uses the master body; the ray is moved into master space below.
                if (!GraphicsSceneContext
                      .TryGetPrimaryBodyDisplay(nomBody.GetMaster(), out var bodyDisplay))
                    continue;

                ICursorRay transformedRay = cursorRay;
                Matrix transform = Matrix.Identity;
                if (nomBody is ITransformOcc trbody)
                {
                    Matrix transformation = trbody.TransformFromMaster;
                    // Inverting only when the transform is not identity saves a matrix inverse on
                    // the usual untransformed bodies.
                    if (!transformation.IsIdentity)
                    {
                        transform = transformation;
                        transformedRay = transformedRay.CreateTransformedCopy(transformation.Inverse);
                    }
                }

                var hit = bodyDisplay.GetFirstHit(graphics, transformedRay);
                if (!hit.IsEmpty)
                {
                    // The hit is mapped back to model space with the forward transform, undoing
                    // the inverse applied to the ray.
                    return new SelectionHit(this, transform * hit.ApproximatePoint, transform * hit.DistanceAlong);
                }
            }

            return SelectionHit.Empty;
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
            if (!this.IsAlive || !this.CanRender)
                return true;

            if (this.ShowSpot(graphics, out SpotInfo spot))
                this.DrawSpot(graphics, this.BoundingBox.Center, spot.RadiusPixels, highlight);

            // The cast may give null if the scene is not a GraphicsScene; the base class checks
            // for this, but here it is used without a check.
            GraphicsScene scene = graphics.OriginalScene as GraphicsScene;

            ColorValue bodyColor;
            ColorValue edgeColor;

            if (highlight || this.Selected)
            {
                bodyColor = BodyProblemArea.bodyColorHighlight;
                edgeColor = BodyProblemArea.edgeColorHighlight;
            }
            else
            {
                bodyColor = BodyProblemArea.bodyColor;
                edgeColor = BodyProblemArea.edgeColor;
            }

            scene.DrawBodyProblemArea(this.nomBodies, bodyColor, edgeColor);
            return true;
        }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>A clone of this instance.</returns>
        ///
        public override IProblemArea Clone()
        {
            // The clone has no parent and no selection controller, so it can always select and
            // render.
            return new BodyProblemArea(null, this.nomBodies);
        }

        /// <summary>
        /// Alpha 100 normally and 150 or 240 when highlighted, so a selected body stands out more
        /// strongly.
        /// </summary>
        static BodyProblemArea()
        {
            BodyProblemArea.bodyColor = ColorValue.FromArgb(100, 255, 60, 60);
            BodyProblemArea.edgeColor = ColorValue.FromArgb(100, 221, 53, 53);
            BodyProblemArea.bodyColorHighlight = ColorValue.FromArgb(150, 255, 60, 60);
            BodyProblemArea.edgeColorHighlight = ColorValue.FromArgb(240, 102, 24, 24);
        }
    }
}
