/*
 * Extension methods translate between the internal cosmetic space type and the public annotation
 * space, mapping Model to Model and View to View.
 */
using OblaLio.Api.V23;
using OblaLio.Annotations;

namespace OblaLio.Api.V23
{
    internal static class AnnotationSpaceHelper
    {
        public static AnnotationSpace ToExternal(this CosmeticSpaceType type)
        {
            switch (type)
            {
                case CosmeticSpaceType.Model:
                    return AnnotationSpace.Model;
                case CosmeticSpaceType.View:
                    return AnnotationSpace.View;
                // Any value other than Model or View falls back to Model, and ToInternal below
                // does the same in the other direction.
                default:
                    return AnnotationSpace.Model;
            }
        }

        public static CosmeticSpaceType ToInternal(this AnnotationSpace space)
        {
            switch (space)
            {
                case AnnotationSpace.Model:
                    return CosmeticSpaceType.Model;
                case AnnotationSpace.View:
                    return CosmeticSpaceType.View;
                default:
                    return CosmeticSpaceType.Model;
            }
        }
    }
}
