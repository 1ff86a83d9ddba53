using OblaLio.Geometry;
using Color = System.Drawing.Color;

/// \cond no_csharpcode
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for Block and Block Point DrawMethods
    /// </summary>
    public abstract class BlockPointDrawMethods : IDrawMethods
    {
        /// <inheritDoc />
        public abstract void Draw(DrawMethodsParams data);

        /// <inheritDoc />
        public abstract SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay);

        /// <inheritDoc />
        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            // Children are never skipped early; each one is tested for a hit.
            return false;
        }

        /// <inheritDoc />
        public bool RenderingIsClipped
        {
            // Block drawing is never clipped, so blocks stay visible when they lie outside a clip
            // region.
            get { return false; }
        }
    }
}
/// \endcond
