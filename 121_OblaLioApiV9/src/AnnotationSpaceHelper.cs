/*
 * Converts between the internal cosmetic space type and the external annotation space in both
 * directions: Screen corresponds to View, and every other value corresponds to Model.
 */
using OblaLio.Annotations;

namespace OblaLio.Api.V9
{
    internal static class AnnotationSpaceHelper
    {
        public static AnnotationSpace ToExternal(this CosmeticSpaceType type)
        {
            return type == CosmeticSpaceType.Screen
                ? AnnotationSpace.View
                : AnnotationSpace.Model;
        }

        public static CosmeticSpaceType ToInternal(this AnnotationSpace space)
        {
            switch (space)
            {
                case AnnotationSpace.Model:
                    return CosmeticSpaceType.Model;
                case AnnotationSpace.View:
                    return CosmeticSpaceType.Screen;
            }

            // Any external value other than Model or View also falls back to Model.
            return CosmeticSpaceType.Model;
        }
    }
}
