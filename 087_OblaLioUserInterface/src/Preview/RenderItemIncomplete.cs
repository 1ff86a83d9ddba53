/*
 * Holds one parsed or built render item: a part with its component path, dimmed flag, transform
 * and bodies, plus references to other documents placed by a transform. RenderList later turns it
 * into drawable items. The array fields start as shared empty arrays, while subItems stays null
 * until set, which RenderList checks for.
 */
using OblaLio;

namespace Preview
{
    internal class RenderItemIncomplete
    {
        internal ObjectId partId;
        internal ObjectId[] compPath = EmptyArray<ObjectId>.Default;
        internal bool isDimmed;
        internal OblaLio.Geometry.Matrix transform;
        internal RenderSubItemIncomplete[] subItems;
        internal ExternalComponent[] externalComponents = EmptyArray<ExternalComponent>.Default;

        internal RenderItemIncomplete()
        {
        }

        /// <summary>
        /// Shallow copy: the arrays are shared with other, not duplicated.
        /// </summary>
        internal RenderItemIncomplete(RenderItemIncomplete other)
        {
            this.partId = other.partId;
            this.compPath = other.compPath;
            this.isDimmed = other.isDimmed;
            this.transform = other.transform;
            this.subItems = other.subItems;
            this.externalComponents = other.externalComponents;
        }
    }

    internal class ExternalComponent
    {
        internal OblaLio.Geometry.Matrix transform;
        internal IDocument doc;

        internal ExternalComponent(IDocument doc, OblaLio.Geometry.Matrix transform)
        {
            this.doc = doc;
            this.transform = transform;
        }
    }
}
