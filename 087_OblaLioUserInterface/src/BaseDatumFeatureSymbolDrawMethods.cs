/*
 * Abstract IDrawMethods base that leaves drawing and selection hits to subclasses, never
 * quick-rejects children and always reports rendering as unclipped.
 */
namespace OblaLio.UserInterface
{
    public abstract class BaseDatumFeatureSymbolDrawMethods : IDrawMethods
    {
        public abstract void Draw(DrawMethodsParams data);

        public abstract SelectionHit GetSelectionHit(IEvaluation subject, ICursorRay cursorRay);

        public bool QuickRejectChildren(IEvaluation subject, ICursorRay cursorRay)
        {
            // Returning false means child evaluations are never skipped during hit testing; the
            // member is not virtual, so subclasses cannot change it.
            return false;
        }

        public bool RenderingIsClipped
        {
            get { return false; }
        }
    }
}
