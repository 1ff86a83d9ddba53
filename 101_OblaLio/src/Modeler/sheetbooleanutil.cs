/*
 * Holds option flags for a sheet-extension step and, per volume, the faces that bound it plus a
 * record of which side of each face the volume uses. BodyVolume takes its volume and double face
 * sets from the caller, starts its edge and face category sets empty for callers to fill, and
 * builds the face-side table only once AddFaceSide is first called. The instance methods and the
 * static list check read that table to find faces that two volumes share on the same side, or that
 * a list of volumes uses in both orientations.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Modeler
{
    public class SheetExtendOptions
    {
        private bool debugOperation;
        /// <summary>
        /// Natural extensions start enabled, while every other flag starts false.
        /// </summary>
        private bool naturalExtensions = true;
        private bool simplifyEdgesRepresentation;
        private bool simplifyEdgesGeometry;

        public bool DebugOperation
        {
            get { return this.debugOperation; }
            set { this.debugOperation = value; }
        }

        public bool SimplifyEdgesRepresentation
        {
            get { return this.simplifyEdgesRepresentation; }
            set { this.simplifyEdgesRepresentation = value; }
        }

        public bool SimplifyEdgesGeometry
        {
            get { return this.simplifyEdgesGeometry; }
            set { this.simplifyEdgesGeometry = value; }
        }

        public bool NaturalExtensions
        {
            get { return this.naturalExtensions; }
            set { this.naturalExtensions = value; }
        }
    }

    public class BodyVolume
    {
        /// <summary>
        /// These two sets are the caller's own instances, stored by reference, so later changes to
        /// them by the caller show here; null is not rejected.
        /// </summary>
        private readonly Set<IFace> volumeFaces;
        private readonly Set<IFace> doubleFaces;
        private readonly Set<IEdge> laminarEdges = new Set<IEdge>();
        private readonly Set<IEdge> generalEdges = new Set<IEdge>();
        private readonly Set<IFace> laminarFaces = new Set<IFace>();
        private readonly Set<IFace> generalFaces= new Set<IFace>();
        private IList<ManifoldConnectedGroup> manifoldGroups;
        private bool hasLaminarEdges;
        private int volumeTag;
        /// <summary>
        /// side == 0 corresponds to the original face side
        /// side == 1 corresponds to the reversed face side
        /// side == -1 corresponds to both sides
        /// </summary>
        private IDictionary<IFace, int> faceSides;

        /// <summary>
        /// Only the volume and double face sets are set here; the side table stays null until
        /// AddFaceSide first succeeds.
        /// </summary>
        public BodyVolume(Set<IFace> volumeFaces, Set<IFace> doubleFaces)
        {
            this.volumeFaces = volumeFaces;
            this.doubleFaces = doubleFaces;
        }

        /// <summary>
        /// All faces that make up a volume, whether normal or double faces
        /// </summary>
        public Set<IFace> VolumeFaces
        {
            get {return this.volumeFaces;}
        }

        /// <summary>
        /// All faces that are doubles occuring as a laminar pair
        /// </summary>
        public Set<IFace> DoubleFaces
        {
            get { return this.doubleFaces; }
        }

        public Set<IFace> GeneralFaces
        {
            get { return this.generalFaces; }
        }

        public Set<IFace> LaminarFaces
        {
            get { return this.laminarFaces; }
        }

        public Set<IEdge> GeneralEdges
        {
            get
            {
                return this.generalEdges;
            }
        }

        public Set<IEdge> LaminarEdges
        {
            get
            {
                return this.laminarEdges;
            }
        }

        /// <summary>
        /// Returns false and changes nothing when the face is null or the side is outside -1 to 1.
        /// Otherwise reverseSide swaps 0 and 1 and leaves -1 (both sides) as it is, so side 0 with
        /// reverseSide true is stored as 1.
        /// </summary>
        public bool AddFaceSide(IFace face, int side, bool reverseSide)
        {
            if (face == null || side < -1 || side > 1)
            {
                return false;
            }
            if (this.faceSides == null)
            {
                this.faceSides = new Dictionary<IFace, int>();
            }
            if (reverseSide)
            {
                if (side == 0)
                {
                    side = 1;
                }
                else if (side == 1)
                {
                    side = 0;
                }
            }
            // The indexer overwrites, so a face added twice keeps only its last side.
            this.faceSides[face] = side;
            return true;
        }

        /// <summary>
        /// Returns false with side 0 both when no side has been recorded yet and when this face is
        /// not in the table.
        /// </summary>
        public bool TryGetFaceSide(IFace face, out int side)
        {
            side = 0;
            if (this.faceSides == null)
            {
                return false;
            }
            return this.faceSides.TryGetValue(face, out side);
        }

        /// <summary>
        /// True when any face recorded here is also recorded in the other volume with the same
        /// side, or with -1 there. The test is one-way: this F:0 against other F:1 gives false,
        /// against other F:-1 gives true, but this F:-1 against other F:0 gives false. Returns
        /// false if either table is empty or missing.
        /// </summary>
        public bool IsFaceUsedByOtherBodyVolume(BodyVolume other)
        {
            if (this.faceSides == null || other == null || other.faceSides == null)
            {
                return false;
            }

            foreach (KeyValuePair<IFace, int> faceSide in this.faceSides)
            {
                IFace face = faceSide.Key;
                int side = faceSide.Value;
                if (other.faceSides.ContainsKey(face))
                {
                    other.faceSides.TryGetValue(face, out int otherSide);
                    if (side == otherSide || otherSide == -1)
                    {
                        return true;
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Determines if any of the faces in this body volume
        /// are double used within the body volume list
        /// </summary>
        /// <param name="bodyVolumeList"></param>
        /// <returns></returns>
        public bool IsFaceUsedByOtherBodyVolume(IList<BodyVolume> bodyVolumeList)
        {
            // A null list throws here. If the list holds this volume itself and it has any
            // recorded side, the result is true, since each face matches its own entry.
            foreach( BodyVolume other in bodyVolumeList)
            {
                if( IsFaceUsedByOtherBodyVolume( other ) )
                {
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// determines if any face in the bodyVolumeList is used both orientations
        /// </summary>
        /// <param name="bodyVolumeList">the list of volumes to check</param>
        /// <param name="face"></param>
        /// <returns></returns>
        public static bool IsDoubleUsingFace(IList<BodyVolume> bodyVolumeList, IFace face)
        {
            // The regular and reversed flags build up across all volumes in the list. Volumes
            // recording the face as 0 and then 1 return true at the second volume, and a single -1
            // entry returns true at once. A face that no volume records gives false.
            if (bodyVolumeList == null || bodyVolumeList.Count == 0 || face == null)
            {
                return false;
            }
            int side = 0;
            bool regular = false;
            bool reversed = false;

            foreach (BodyVolume bodyVol in bodyVolumeList)
            {
                if (bodyVol.TryGetFaceSide(face, out side))
                {
                    if (side == 0)
                    {
                        regular = true;
                    }
                    else if (side == 1)
                    {
                        reversed = true;
                    }
                    else if (side == -1)
                    {
                        regular = true;
                        reversed = true;
                    }

                    if (regular && reversed)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public bool HasLaminarEdges {
          get { return this.hasLaminarEdges; }
          set { this.hasLaminarEdges = value; }
        }

        public IList<ManifoldConnectedGroup> ManifoldGroups {
          get { return this.manifoldGroups; }
          set { this.manifoldGroups = value; }
        }

        public int VolumeTag {
          get { return this.volumeTag; }
          set { this.volumeTag = value; }
        }
    }
}
