using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    public static class SheetMetalBendHelper
    {
        /// <summary>
        /// True when a face of the bend lies on a cone, or on a modeler surface that is conical.
        /// A conical bend is also a cylindrical one, so callers test this first.
        /// </summary>
        public static bool IsConical(ISheetMetalJunction junction)
        {
            if (junction == null)
                return false;
            foreach (INominalFace face in junction.Faces)
            {
                if (face.IsDeleted)
                    continue;
                if (face.ModelerFace.SurfaceType == SurfaceType.Cone || SheetMetalGeometry.IsConicalModelerSurface(face.ModelerFace))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The two bend faces (the inner and the outer one) of a bend junction of the sheet metal
        /// part: the faces of the junction whose surface can be unfolded (cylinder or cone).
        /// False unless there are exactly two.
        /// </summary>
        public static bool TryGetBendFaces(ISheetMetalBehavior behavior, ISheetMetalJunction junction, out INominalFace bendFace1, out INominalFace bendFace2)
        {
            bendFace1 = null;
            bendFace2 = null;
            if (behavior == null || junction == null || junction.Type != SheetMetalJunctionType.Bend)
                return false;
            List<INominalFace> bendFaces = new List<INominalFace>();
            foreach (INominalFace face in junction.Faces)
            {
                if (!face.IsDeleted && SheetMetalGeometry.IsUnfoldableSurface(face.ModelerFace))
                    bendFaces.Add(face);
            }
            return CollectionHelper.TryGetMembers(bendFaces, out bendFace1, out bendFace2);
        }
    }
}
