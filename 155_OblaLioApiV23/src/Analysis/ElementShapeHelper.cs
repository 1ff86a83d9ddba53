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
                    case ElementShapeType.Mapped: return ElementShape.AllQuad;
                    case ElementShapeType.Free: return ElementShape.QuadDominant;
                    case ElementShapeType.FreeTriangles: return ElementShape.Triangle;
                    case ElementShapeType.FreeTetrahedrons: return ElementShape.Tetrahedral;
                    case ElementShapeType.MappedHexa: return ElementShape.Hexahedral;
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
            // Exact inverse of ToExternal for the five shapes, e.g. AllQuad goes to Mapped and
            // Hexahedral to MappedHexa.
            if (elementShape != null)
            {
                switch (elementShape)
                {
                    case ElementShape.AllQuad: return ElementShapeType.Mapped;
                    case ElementShape.QuadDominant: return ElementShapeType.Free;
                    case ElementShape.Triangle: return ElementShapeType.FreeTriangles;
                    case ElementShape.Tetrahedral: return ElementShapeType.FreeTetrahedrons;
                    case ElementShape.Hexahedral: return ElementShapeType.MappedHexa;
                }
            }
            // Unlisted shapes convert to null, the same as a null input.
            return null;
        }
    }
}
