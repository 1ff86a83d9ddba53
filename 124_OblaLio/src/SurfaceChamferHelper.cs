using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Reads, creates and removes the surface chamfer record that holds the left and right setbacks
    /// of a nominal edge; the record lives in the master part's edge attributes.
    /// </summary>
    public class SurfaceChamferHelper
    {
        /// <summary>
        /// Gets the setback information for this edge, if any, and null if there is not any setback associated with
        /// that nominal edge
        /// </summary>
        /// <param name="nomEdge">nominal edge on the design edge</param>
        public static ISurfaceChamferInfo GetChamferInfo(INominalEdge nomEdge)
        {
            return (GetSurfaceChamferInfo(nomEdge, false));
        }

        /// <summary>
        /// Returns null for a null or deleted edge, a deleted body, or an edge with two faces. An
        /// edge with two faces also has any stale record removed, so only edges with other face
        /// counts carry setbacks.
        /// </summary>
        private static ISurfaceChamferInfo GetSurfaceChamferInfo(INominalEdge nomEdge, bool create)
        {
            if (nomEdge == null)
            {
                return null;
            }
            if (nomEdge.IsDeleted) { return null; }

            INominalBody nomBody = nomEdge.Parent;
            if (nomBody.IsDeleted) { return null; }
            if (nomEdge.Faces.Count == 2)
            {
                // Side effect of a read: a lookup on a two-faced edge removes its record, so even
                // GetChamferInfo can change the part.
                RemoveChamferInfo(Occurrence.GetMaster<IPart>(nomBody.Parent), Occurrence.GetMaster<INominalEdge>(nomEdge));
                return null;
            }

            IPart part = Occurrence.GetMaster<IPart>(nomBody.Parent);
            // Looks up the master edge so that every occurrence of the edge shares one record.
            // Only the first attribute value is looked at; if it is not a chamfer record, null is
            // returned and no record is created, even when create is true.
            foreach (IEvaluation eval in part.EdgeAttributes.GetValues(Occurrence.GetMaster<INominalEdge>(nomEdge)))
            {
                return (eval as ISurfaceChamferInfo);
            }

            if (create)
            {
                // The new record is stored under the master edge, the same key that lookups use.
                INominalEdge masterEdge = Occurrence.GetMaster<INominalEdge>(nomEdge);
                ISurfaceChamferInfo info = SurfaceChamferInfo.Create(part, masterEdge);
                part.EdgeAttributes.Add(masterEdge, info);
                return info;
            }
            return null;
        }

        public static bool IsSurfaceChamfer(INominalEdge nomEdge)
        {
            return (GetSurfaceChamferInfo(nomEdge, false) != null);
        }

        /// <summary>
        /// Gets the setback for this edge, if any, and null if there is not any setback associated with
        /// that nominal edge
        /// </summary>
        /// <param name="nomEdge">nominal edge on the design edge</param>
        /// <param name="distance">setback distance if any, undefined if the method returns false</param>
        /// <returns>true on success</returns>
        public static bool GetLeftSetback(INominalEdge nomEdge, out double distance)
        {
            // Zeroed because an out parameter must be assigned; callers should read it only when
            // the method returns true.
            distance = 0;
            ISurfaceChamferInfo info = GetSurfaceChamferInfo(nomEdge, false);
            if (info == null)
            {
                return false;
            }

            distance = info.LeftSetback;
            return true;
        }

        /// <summary>
        /// Gets the setback for this edge, if any, and null if there is not any setback associated with
        /// that nominal edge
        /// </summary>
        /// <param name="nomEdge">nominal edge to a edge on a nominal body</param>
        /// <param name="distance">setback distance if any, undefined if the method returns false</param>
        /// <returns>true on success</returns>
        public static bool GetRightSetback(INominalEdge nomEdge, out double distance)
        {
            distance = 0;
            ISurfaceChamferInfo info = GetSurfaceChamferInfo(nomEdge, false);
            if (info == null)
            {
                return false;
            }

            distance = info.RightSetback;
            return true;
        }

        /// <summary>
        /// Sets the setback distance for ths nominal edge. This may force the set up of the data structure
        /// </summary>
        /// <param name="nomEdge">nominal edge to a edge in a nominal body</param>
        /// <param name="distance">setback distance</param>
        /// <returns>true on success</returns>
        public static bool SetLeftSetback(INominalEdge nomEdge, double distance)
        {
            // Creates the record on demand, so setting either side on a new edge also creates the
            // other side with whatever default SurfaceChamferInfo.Create gives it.
            ISurfaceChamferInfo info = GetSurfaceChamferInfo(nomEdge, true);
            if (info != null)
            {
                info.LeftSetback = distance;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the setback distance for ths nominal edge. This may force the set up of the data structure
        /// </summary>
        /// <param name="nomEdge">nominal edge to a edge in a nominal body</param>
        /// <param name="distance">setback distance</param>
        /// <returns>true on success</returns>
        public static bool SetRightSetback(INominalEdge nomEdge, double distance)
        {
            ISurfaceChamferInfo info = GetSurfaceChamferInfo(nomEdge, true);
            if (info != null)
            {
                info.RightSetback = distance;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Keys on the edge exactly as given, with no master lookup. The first chamfer record found
        /// is detached from the part and then deleted unless it is already deleted. Returns false
        /// when the part is null or deleted, the edge is null, or there is no record.
        /// </summary>
        public static bool RemoveChamferInfo(IPart part, INominalEdge nomEdge)
        {
            if (part == null || part.IsDeleted || nomEdge == null)
            {
                return false;
            }

            ISurfaceChamferInfo info = null;
            foreach (IEvaluation eval in part.EdgeAttributes.GetValues(nomEdge))
            {
                info = eval as ISurfaceChamferInfo;
                if (info != null)
                {
                    break;
                }
            }
            if (info != null)
            {
                part.EdgeAttributes.Remove(nomEdge, info);
                if (!info.IsDeleted)
                {
                    info.Delete();
                }
                return true;
            }
            return false;
        }
    }
}
