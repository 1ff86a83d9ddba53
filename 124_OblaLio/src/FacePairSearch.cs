/*
 * Defines the settings for searching face pairs related by an offset or a draft, two result types
 * that merge matching hits, and a per-face cache of loops and edges. FacePairSearchCriteria holds
 * an offset side plus either an exact distance, a low/high range, or neither, with optional angle
 * and overlap limits. Each result type starts with one hit and grows through Combine, which
 * returns false when the other result must stay a separate entry. FaceLoopData reads the faces'
 * edges and loops once in its constructor, and its getters then answer from those maps alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modeler = OblaLio.Modeler;
using OblaLio.Geometry;
#nullable enable

namespace OblaLio
{
    /// <summary>
    /// Which of distance, range or neither is set depends on the constructor used; the getters
    /// return null for the unset ones.
    /// </summary>
    public class FacePairSearchCriteria
    {
        readonly double? offsetRangeLow;
        readonly double? offsetRangeHigh;
        readonly double? offsetDistance;

        readonly FaceOffsetSide offsetSide = FaceOffsetSide.OppositeToNormal;
        /// <summary>
        /// Tolerance defaults to the fit tolerance for every constructor and can be changed later
        /// through OffsetDistanceTolerance.
        /// </summary>
        double offsetDistanceTolerance = Accuracy.FitTolerance;
        double? minPlanarOverlap;
        double? maxAngleDeviation;

        public FacePairSearchCriteria(FaceOffsetSide side)
        {
            offsetSide = side;
        }

        public FacePairSearchCriteria(FaceOffsetSide side, double dist)
        {
            offsetSide = side;
            // Only the magnitude is kept, so -2.5 and 2.5 give the same criteria; direction is
            // carried by offsetSide instead.
            offsetDistance = Math.Abs(dist);
            this.offsetDistanceTolerance = Accuracy.FitTolerance;
        }

        /// <summary>
        /// The bounds are stored as given, with no absolute value taken and no swap if low exceeds
        /// high.
        /// </summary>
        public FacePairSearchCriteria(FaceOffsetSide side, double low, double high)
        {
            offsetSide = side;
            offsetRangeHigh = high;
            offsetRangeLow = low;
        }

        public FaceOffsetSide OffsetSide => offsetSide;
        public double OffsetDistanceTolerance { get { return offsetDistanceTolerance; } set { offsetDistanceTolerance = value; } }

        public double? OffsetDistance => offsetDistance;
        public double? OffsetRangeLow => offsetRangeLow;
        public double? OffsetRangeHigh => offsetRangeHigh;
        public double? MaxAngleDeviation { get { return maxAngleDeviation; } set { maxAngleDeviation = value; } }
        public double? MinPlanarOverlap { get { return minPlanarOverlap; } set { minPlanarOverlap = value; } }

        /// <summary>
        /// Unknown on either side is permissive and returns true; otherwise both types must be
        /// Cylinder or ProceduralSurface, so Cylinder with ProceduralSurface gives true and any
        /// other type on either side gives false.
        /// </summary>
        public static bool CanHaveDraftRelation(SurfaceType firstSurfaceType, SurfaceType secondSurfaceType)
        {
            if (firstSurfaceType == SurfaceType.Unknown || secondSurfaceType == SurfaceType.Unknown)
            {
                return true;
            }
            return (firstSurfaceType == SurfaceType.Cylinder || firstSurfaceType == SurfaceType.ProceduralSurface) &&
                   (secondSurfaceType == SurfaceType.Cylinder || secondSurfaceType == SurfaceType.ProceduralSurface);
        }
    }

    /// <summary>
    /// Class for storing the offset results - for use with FindOffsets functions.
    /// </summary>
    public class OffsetSearchResult : IFacePairSearchResult
    {
        double offsetDistance;
        int hitCount;

        public OffsetSearchResult(double offsetDistance)
        {
            this.offsetDistance = offsetDistance;
            this.hitCount = 1;
        }

        public int HitCount => hitCount;
        public bool IsDraft => false;
        public double Angle => 0.0;
        public double MinimumOffset => offsetDistance;
        public double MaximumOffset => offsetDistance;
        public double AverageOffset => offsetDistance;

        public bool Combine(IFacePairSearchResult other)
        {
            // The other result is compared by its AverageOffset, so a draft result can merge here
            // through the midpoint of its offset range.
            if (FaceOffsets.AreEqualOffsets(offsetDistance, other.AverageOffset))
            {
                // This keeps a running pairwise mean rather than a mean over all hits: 1.0
                // combined with 1.02 gives 1.01, and a later hit counts as much as all earlier
                // ones together.
                offsetDistance = 0.5 * (offsetDistance + other.AverageOffset);
                ++hitCount;
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// Class for storing the offset results - for use with FindOffsets functions.
    /// </summary>
    public class DraftSearchResult : IFacePairSearchResult
    {
        double angle, minOffset, maxOffset;
        int hitCount;

        public DraftSearchResult(double angle, double minOffset, double maxOffset)
        {
            this.angle = angle;
            this.minOffset = minOffset;
            this.maxOffset = maxOffset;
            this.hitCount = 1;
        }

        public int HitCount => hitCount;
        public bool IsDraft => true;
        public double Angle => angle;
        public double MinimumOffset => minOffset;
        public double MaximumOffset => maxOffset;
        public double AverageOffset => 0.5 * (minOffset + maxOffset);

        public bool Combine(IFacePairSearchResult other)
        {
            // A non-draft result passes straight through to the range update and leaves the angle
            // unchanged.
            if (other.IsDraft)
            {
                if (Math.Abs(angle - other.Angle) > 0.035) // currently we treat 2 deg difference in draft as significant and do not combine these draftsearchresults
                {
                    return false;
                }
                // The merged result keeps the smaller of the two angles.
                angle = Math.Min(angle, other.Angle);
            }
            // The range widens to cover both: [1, 2] combined with [1.5, 3] becomes [1, 3], so
            // AverageOffset becomes 2.
            minOffset = Math.Min(minOffset, other.MinimumOffset);
            maxOffset = Math.Max(maxOffset, other.MaximumOffset);
            ++hitCount;
            return true;
        }
    }
    public class FaceLoopData
    {
        /// <summary>
        /// Each map is keyed by the faces passed to the constructor or by the loops found through
        /// their edges; nothing is added afterwards.
        /// </summary>
        IDictionary<Modeler.IFace, IList<Modeler::ILoop>> faceAdjLoops = new Dictionary<Modeler.IFace, IList<Modeler::ILoop>>();
        IDictionary<Modeler::ILoop, Modeler.IFace> loopToFaceMap = new Dictionary<Modeler::ILoop, Modeler.IFace>();
        IDictionary<Modeler::ILoop, bool> loopToIsOuterMap = new Dictionary<Modeler::ILoop, bool>();
        IDictionary<Modeler.IFace, int> faceToLoopCountMap = new Dictionary<Modeler.IFace, int>();
        IDictionary<Modeler.IFace, ICollection<Modeler::IEdge>> faceToEdgesMap = new Dictionary<Modeler.IFace, ICollection<Modeler.IEdge>>();
        public FaceLoopData(ICollection<Modeler.IFace> faces)
        {
            foreach (Modeler.IFace face in faces)
            {
                IList<Modeler.ILoop> loopList = new List<Modeler::ILoop>();
                foreach (Modeler.IEdge e in face.Edges)
                {
                    // Edges with no adjacent loop are skipped, and a loop reached through several
                    // edges of this face is added once per edge.
                    Modeler.ILoop loop = face.GetAdjacentLoop(e);
                    if (loop != null)
                    {
                        Modeler.IFace loopFace = loop.Face;
                        loopToFaceMap[loop] = loopFace;
                        loopList.Add(loop);
                        loopToIsOuterMap[loop] = loop.IsOuter;
                    }
                }
                faceAdjLoops[face] = loopList;
                // This is the face's own loop count, separate from the adjacent loops collected
                // above.
                faceToLoopCountMap[face] = face.Loops.Count;
                faceToEdgesMap[face] = face.Edges;
            }
        }
        ~FaceLoopData()
        {
            faceAdjLoops.Clear();
            faceAdjLoops = null;

            loopToFaceMap.Clear();
            loopToFaceMap = null;

            faceToLoopCountMap.Clear();
            faceToLoopCountMap = null;

            loopToIsOuterMap.Clear();
            loopToIsOuterMap = null;

            faceToEdgesMap.Clear();
            faceToEdgesMap = null;
        }
        /// <summary>
        /// A face that was not passed to the constructor yields 0.
        /// </summary>
        public int GetLoopCount(Modeler.IFace face)
        {
            int result;
            faceToLoopCountMap.TryGetValue(face, out result);
            return result;
        }
        /// <summary>
        /// Returns null for an unknown face and an empty list for a face whose edges had no
        /// adjacent loop.
        /// </summary>
        public IList<Modeler.ILoop> GetAdjLoops(Modeler.IFace face)
        {
            IList<Modeler.ILoop> result;
            faceAdjLoops.TryGetValue(face, out result);
            return result;
        }
        /// <summary>
        /// Gives the face recorded from loop.Face, or null for a loop not reached in the
        /// constructor.
        /// </summary>
        public Modeler.IFace GetFace(Modeler::ILoop loop)
        {
            Modeler.IFace result;
            loopToFaceMap.TryGetValue(loop, out result);
            return result;
        }
        /// <summary>
        /// An unknown loop yields false, the same answer as an inner loop.
        /// </summary>
        public bool IsOuter(Modeler::ILoop loop)
        {
            bool result;
            loopToIsOuterMap.TryGetValue(loop, out result);
            return result;
        }
        /// <summary>
        /// Returns the Edges collection captured in the constructor, or null for an unknown face.
        /// </summary>
        public ICollection<Modeler.IEdge> GetEdges(Modeler.IFace face)
        {
            ICollection<Modeler.IEdge> result;
            faceToEdgesMap.TryGetValue(face, out result);
            return result;
        }
    }
}
