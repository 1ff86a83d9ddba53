using System.Collections.Generic;
using OblaLio.SheetMetal;

namespace OblaLio.Commands.SheetMetal
{
    /// <summary>
    /// Finds what meets at a corner point of a sheet: the faces at the point's vertex and the
    /// bends they belong to.
    /// </summary>
    public static class SheetMetalCornerGeometry
    {
        /// <summary>
        /// True when the point is a corner of the sheet where two or more bends meet, so the
        /// corner is closed (water tight); the corner is given out. False with no behavior.
        /// </summary>
        public static bool TryGetWaterTightCorner(ISheetMetalBehavior behavior, IEdgePoint point, out SheetMetalWaterTightCorner waterTightCorner)
        {
            waterTightCorner = null;
            if (behavior == null || point == null || point.IsDeleted)
                return false;
            ICollection<INominalFace> faces = GetCornerFaces(point);
            ICollection<ISheetMetalJunction> bends = GetCornerBends(faces);
            if (bends.Count < 2)
                return false;
            waterTightCorner = new SheetMetalWaterTightCorner(point, bends, faces);
            return true;
        }

        /// <summary>
        /// The faces at the point's vertex: those of the point's edge and of the edges meeting it.
        /// </summary>
        internal static ICollection<INominalFace> GetCornerFaces(IEdgePoint point)
        {
            List<INominalFace> faces = new List<INominalFace>();
            List<IDesignEdge> edges = new List<IDesignEdge>();
            edges.Add(point.Parent);
            edges.AddRange(point.AdjacentEdges);
            foreach (IDesignEdge designEdge in edges)
            {
                INominalEdge edge = designEdge as INominalEdge;
                if (edge == null || edge.IsDeleted)
                    continue;
                foreach (INominalFace face in edge.Faces)
                {
                    if (!faces.Contains(face))
                        faces.Add(face);
                }
            }
            return faces;
        }

        /// <summary>
        /// The bends the faces belong to, each once.
        /// </summary>
        internal static ICollection<ISheetMetalJunction> GetCornerBends(ICollection<INominalFace> faces)
        {
            List<ISheetMetalJunction> bends = new List<ISheetMetalJunction>();
            foreach (INominalFace face in faces)
            {
                ISheetMetalJunction bend;
                if (SheetMetalHelper.TryGetBendJunction(face, out bend) && !bends.Contains(bend))
                    bends.Add(bend);
            }
            return bends;
        }
    }
}
