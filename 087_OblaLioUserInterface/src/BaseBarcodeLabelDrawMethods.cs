using OblaLio.Geometry;
using Color = System.Drawing.Color;

/// \cond no_csharpcode
namespace OblaLio.UserInterface
{
    /// <summary>
    /// Base class for DrawMethods for BarcodeLabel
    /// </summary>
    public abstract class BaseBarcodeLabelDrawMethods : IDrawMethods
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
            // Label drawing is never clipped, so the label stays visible when it lies outside a
            // clip region.
            get { return false; }
        }
    }
}
/// \endcond
