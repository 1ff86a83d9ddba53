using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents a problem area associated with interference between solid bodes.
    /// </summary>
    partial class InterferenceProblemArea : ProblemArea<INominalBody>
    {
        /// <summary>
        /// Owned by this area and disposed with it; clones share the same collection, so disposing
        /// one area disposes the bodies seen by its clones.
        /// </summary>
        private readonly ICollection<ISolidBody> bodies;
        private readonly ICollection<BodyDisplayTmp> displays;
        private readonly Dictionary<ISolidBody, BodyDisplay> bodiesToDisplays;


        public InterferenceProblemArea(UIObject parent, ICollection<ISolidBody> bodies, ICollection<INominalBody> evals)
            : base(parent, evals, null)
        {
            this.bodies = bodies;
            displays = new List<BodyDisplayTmp>();
            bodiesToDisplays = new Dictionary<ISolidBody, BodyDisplay>();
            foreach (ISolidBody body in bodies)
            {
                var display = new BodyDisplayTmp(body);
                displays.Add(display);
                bodiesToDisplays.Add(body, display);
            }
        }

        /// <summary>
        /// Disposes the resources associated with this problem area.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Owned bodies and displays are released only on an explicit dispose, never from a
            // finalizer.
            if (disposing)
            {
                foreach (ISolidBody body in bodies)
                    body.Dispose();

                foreach (BodyDisplayTmp display in displays)
                    display.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Gets the bounding box enclosing the problem area.
        /// </summary>
        public override Box ZoomBoundingBox
        {
            get
            {
                // Starts empty and grows by union, so with no displays the zoom box stays empty.
                Box box = Box.Empty;
                foreach (BodyDisplay display in bodiesToDisplays.Values)
                {
                    box += display.GetBoundingBox(Matrix.Identity);
                }
                return box;
            }
        }

        /// <summary>
        /// Gets the first hit from a given cursor ray.
        /// </summary>
        /// <param name="graphics">The associated graphics context.</param>
        /// <param name="cursorRay">The cursor ray to test against.</param>
        /// <returns>The first hit encountered, or an empty hit if none.</returns>
        public override SelectionHit GetFirstHit(IGraphics graphics, ICursorRay cursorRay)
        {
            // A dead area reports no hit rather than testing displays that may already be
            // disposed.
            if (!IsAlive)
                return SelectionHit.Empty;

            foreach (BodyDisplayTmp display in displays)
            {
                // The hit is re-issued with this area as the owner, so picking selects the problem
                // area instead of the single body display.
                SelectionHit hit = ((ISelectable)display).GetFirstHit(graphics, cursorRay);
                if (!hit.IsEmpty)
                    return new SelectionHit(this, hit.ApproximatePoint, hit.DistanceAlong);
            }

            return SelectionHit.Empty;
        }

        /// <summary>
        /// Renders the problem area in the specified graphics context.
        /// </summary>
        /// <param name="graphics">The graphics context to render in.</param>
        /// <param name="pixelSize">The size of a pixel relative to the model.</param>
        /// <param name="highlight">Indicates whether to highlight the rendering.</param>
        /// <returns>True if rendering was successful; otherwise, false.</returns>
        public override bool Render(IGraphics graphics, double pixelSize, bool highlight)
        {
            GraphicsScene scene = GraphicsScene.GetScene(graphics);
            // With no scene there is nothing to draw, and true is still returned.
            if (scene == null)
                return true;

            // Excluded interferences are drawn green, active ones red.
            System.Drawing.Color color = IsExcluded ? System.Drawing.Color.Green : System.Drawing.Color.Red;
            scene.DrawFindFixVolumeInterference(bodiesToDisplays, color, highlight, false);
            return true;
        }

        /// <summary>
        /// Clones the current problem area.
        /// </summary>
        /// <returns>A new instance of IProblemArea that is a clone of this one.</returns>
        public override IProblemArea Clone()
        {
            // The bodies collection is passed as is, not copied, so the clone and this area share
            // it.
            return new InterferenceProblemArea(null, bodies, TypedEvals);
        }
    }
}
