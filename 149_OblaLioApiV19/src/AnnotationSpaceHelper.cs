/*
 * Converts between the internal CosmeticSpaceType and the public AnnotationSpace through two
 * extension methods; Model maps to Model and View to View, and any other value falls back to Model
 * in either direction.
 */
using OblaLio.Annotations;

namespace OblaLio.Api.V19 {
    internal static class AnnotationSpaceHelper {
        public static AnnotationSpace ToExternal(this CosmeticSpaceType type) {
            switch (type) {
                case CosmeticSpaceType.Model:
                    return AnnotationSpace.Model;

                case CosmeticSpaceType.View:
                    return AnnotationSpace.View;

                default:
                    return AnnotationSpace.Model;
            }
        }

        public static CosmeticSpaceType ToInternal(this AnnotationSpace space) {
            switch (space) {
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
