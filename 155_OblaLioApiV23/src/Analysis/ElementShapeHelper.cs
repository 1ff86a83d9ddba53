using BriveVik.MeshModeler;

namespace OblaLio.Api.V23.Analysis
{
    internal static class ElementShapeHelper
    {
        /// <summary>Converts ElementShapeType to OblaLio.Api.V23.Analysis.ElementShape</summary>
        /// <param name="elementType">Element shape type to convert.</param>
        /// <returns>New ElementShape with the same value.</returns>
        public static ElementShape? ToExternal(this ElementShapeType? elementType)
        {
            // A null input gives null.
            if (elementType != null)
            {
                switch (elementType)
                {
                    case ElementShapeType.AllQuad: return ElementShape.AllQuad;
                    case ElementShapeType.QuadDominant: return ElementShape.QuadDominant;
                    case ElementShapeType.Triangle: return ElementShape.Triangle;
                    case ElementShapeType.Tetrahedral: return ElementShape.Tetrahedral;
                    case ElementShapeType.Hexahedral: return ElementShape.Hexahedral;
                }
            }
            // Also reached by any shape type outside the five listed, so unmapped types read as
            // null instead of throwing.
            return null;
        }

        /// <summary>Converts OblaLio.Api.V23.Analysis.ElementShape to ElementShapeType</summary>
        /// <param name="elementShape">Element Shape to convert.</param>
        /// <returns>New ElementShapeType with the same value.</returns>
        public static ElementShapeType? ToInternal(this ElementShape? elementShape)
        {
            // Exact inverse of ToExternal for the five shapes, each to the internal member of the
            // same name.
            if (elementShape != null)
            {
                switch (elementShape)
                {
                    case ElementShape.AllQuad: return ElementShapeType.AllQuad;
                    case ElementShape.QuadDominant: return ElementShapeType.QuadDominant;
                    case ElementShape.Triangle: return ElementShapeType.Triangle;
                    case ElementShape.Tetrahedral: return ElementShapeType.Tetrahedral;
                    case ElementShape.Hexahedral: return ElementShapeType.Hexahedral;
                }
            }
            // Unlisted shapes convert to null, the same as a null input.
            return null;
        }
    }
}
