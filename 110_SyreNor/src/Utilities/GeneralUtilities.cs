/*
 * Helpers that map design faces to their modeler shapes and test whether a transform mirrors.
 */
using System.Collections.Generic;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Modeler;
using OblaLio.Collections;

namespace SyreNor.Utilities
{
    public static class GeneralUtilities
    {
        public static ICollection<Face> GetModelerFaces(ICollection<DesignFace> desFaces)
        {
            return desFaces.ConvertAll(desFace => desFace.Shape);
        }

        /// <summary>
        /// Maps the three axes and compares the mapped Z with the cross product of mapped X and Y.
        /// For example, a scale of -1 on X sends X to -X, the cross product gives -Z, and the dot
        /// product with Z is -1, so the result is true.
        /// </summary>
        public static bool IsMirror(OblaLio.Api.V23.Geometry.Matrix m)
        {
            // cos(theta) > 0  ->  same bases, occ transform. cos(theta) < 0  -> different bases
            return Vector.Dot((m * Direction.DirZ).UnitVector, Vector.Cross((m * Direction.DirX).UnitVector, (m * Direction.DirY).UnitVector)) < 0;
        }
    }
}
