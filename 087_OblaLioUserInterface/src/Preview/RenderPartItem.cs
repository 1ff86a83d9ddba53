/*
 * Carries one part's drawing data for RenderList. The root part, document, part and component path
 * come from the constructor; the caller fills in the transform and its non-identity flag
 * afterwards.
 */
using OblaLio;
using OblaLio.Geometry;

namespace Preview
{
    public class RenderPartItem
    {
        internal IPart rootPart;
        internal IDocument doc;
        internal IPart part;
        internal IComponent[] path;
        internal Matrix transform;
        internal bool isTransformed;

        internal RenderPartItem(IPart rootPart, IDocument doc, IPart part, IComponent[] path)
        {
            this.doc = doc;
            this.rootPart = rootPart;
            this.part = part;
            this.path = path;
        }
    }
}
