using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Finds the junctions of sheet metal edges.
    /// </summary>
    public static class SheetMetalJunctionHelper
    {
        /// <summary>
        /// The flange junction of an end edge (found on the edge or on the other end edge of its
        /// sheet); null when the edge has no junction or its junction is not a flange.
        /// </summary>
        public static ISheetMetalJunction GetFlangeJunction(INominalEdge endEdge)
        {
            ISheetMetalJunction junction = SheetMetalHelper.GetJunctionFromGivenOrOtherEndEdge(endEdge);
            return junction != null && junction.IsFlangeJunction() ? junction : null;
        }

        /// <summary>
        /// Whether a bend junction is a fold between two flanges: each of its two edges lies between two faces of
        /// one body and all four faces are planar (no bend face between the sheets). The body and the faces (two
        /// at the first edge, two at the second) are handed out when it is.
        /// </summary>
        public static bool CheckIfFlangeJunction(ISheetMetalJunction junction, out INominalBody body, out INominalFace face1, out INominalFace face2, out INominalFace face3, out INominalFace face4)
        {
            body = null;
            face1 = face2 = face3 = face4 = null;
            if (junction == null || junction.FirstEdge == null || junction.SecondEdge == null)
                return false;
            List<INominalFace> first = junction.FirstEdge.Faces.ToList();
            List<INominalFace> second = junction.SecondEdge.Faces.ToList();
            if (first.Count != 2 || second.Count != 2)
                return false;
            var faces = new List<INominalFace>(first.Concat(second));
            if (faces.Any(face => face.GetGeometry<IPlane>() == null) || !NominalHelper.TryGetCommonNominalBody(faces, out body))
            {
                body = null;
                return false;
            }
            face1 = first[0];
            face2 = first[1];
            face3 = second[0];
            face4 = second[1];
            return true;
        }
    }
}
