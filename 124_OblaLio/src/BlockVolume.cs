/*
 * Represents one hex block in a blocking. It holds its corner vertices, material and superblock
 * number, the u-block face array it was created with, and superblock faces added later. Create
 * builds the volume on the master blocking and registers it there, returning an occurrence view
 * when given an occurrence. The block type (structured, unstructured or u-block) is derived from
 * the structured flag, the u-block number and the face array, and ContainsEdge uses that type to
 * choose how it tests edges. Activity doubles as visibility, and the layer members return fixed
 * values.
 */
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public class BlockVolume : ImplicitEvaluation<IBlockVolume>, IBlockVolume
    {
        #region Block Volume Member Variables

        /// <summary>
        /// Block corner vertices
        /// </summary>
        private readonly IBlockVertex[] cornerVerts;

        /// <summary>
        /// Hex block material
        /// </summary>
        private readonly IBlockMaterial blockMatl;

        /// <summary>
        /// Hex superblock block ID related to creation of the hex block
        /// </summary>
        private readonly int hexaSuperb;

        /// <summary>
        /// Identifies whether the block is structured or unstructured
        /// </summary>
        private readonly bool structured;

        /// <summary>
        /// Superblock Face Ids that make up the block
        /// </summary>    
        private readonly IBlockFace[] sUBlockFaces;

        /// <summary>
        /// Ublock number associated with the hex block
        /// </summary>
        private readonly int ublockNum;

        /// <summary>
        /// Superblock faces attached to the hex block
        /// </summary>
        private ICollection<IBlockFace> superFaces;

        /// <summary>
        /// Determines whether the block is activated or not.  In-active blocks
        /// display as not being filled or attached to a superblock.
        /// </summary>
        private bool active;

        /// <summary>
        /// Used only for excluding from possible deletion operations so that 
        /// forced deletion can be done of ublocks on unencapsulation
        /// </summary>
        private bool locked;

        /// <summary>
        /// True if only the spatial dimension of the block is 2D
        /// </summary>
        private bool sheet;

        #endregion

        #region Block Volume constructor, creation

        /// <summary>
        /// Private so volumes come from Create. The verts and faces arrays are stored by reference,
        /// not copied, and superFaces starts empty for AddSuperFace.
        /// </summary>
        private BlockVolume(IBlocking parent, IBlockMaterial blockMatl, int superb, IBlockVertex[] verts,
                bool active = true, bool structured = true, int ubnum = -1,
                IBlockFace[] faces = null, bool locked = false, bool sheet = false) :
                base(parent)
        {
            this.blockMatl = blockMatl;
            this.hexaSuperb = superb;
            this.structured = structured;
            this.cornerVerts = verts;
            this.superFaces = new List<IBlockFace>();
            this.sUBlockFaces = faces;
            this.ublockNum = ubnum;
            this.active = active;
            this.locked = locked;
            this.sheet = sheet;
        }

        /// <summary>
        /// Follows the same occurrence handling as BlockVertex.Create: the volume is built on the
        /// master, and the occurrence's equivalent is returned when parent is an occurrence.
        /// </summary>
        public static IBlockVolume Create(IBlocking parent, IBlockMaterial blockMatl, int superb, IBlockVertex[] verts, 
                bool active = true, bool structured = true, int ubnum = -1, 
                IBlockFace[] faces = null, bool locked = false, bool sheet = false)
        {
            Argument.IsNotNull("parent", parent);
            IBlockingOcc occ = parent as IBlockingOcc;
            if (occ != null)
                parent = occ.Master;
            IBlockVolume volume = new BlockVolume(parent, blockMatl, superb, verts, active, structured, ubnum, 
                    faces, locked, sheet);
            // The master volume is registered with the master before return, so every created
            // volume is already listed there.
            parent.AddBlockVolume(volume);
            if (occ != null)
                volume = occ.GetEquivalentOccurrence(volume);
            return volume;
        }

        /// <summary>
        /// Unites the boxes of all faces, both superblock and u-block faces, under the given
        /// transform; a volume with no faces gives Box.Empty.
        /// </summary>
        public Geometry.Box GetBoundingBox(Geometry.Matrix trans)
        {
            Geometry.Box box = Geometry.Box.Empty;
            foreach (IBlockFace face in BlockFaces)
                box = Geometry.Box.Unite(box, face.GetBoundingBox(trans));
            return box;
        }

        #endregion

        #region Block Volume properties, queries
        
        public new IBlocking Parent { get { return (IBlocking)base.Parent; } }

        /// <summary>
        /// Taken from the material rather than stored on the volume.
        /// </summary>
        public int HexaId { get { return blockMatl.HexaId; } }

        public int SuperBlock { get { return hexaSuperb; } }

        public bool IsActive
        {
            get { return active; }
            set
            {
                if (this.active != value)
                    this.active = value;
            }
        }

        public bool Locked
        {
            get { return locked; }
            set
            {
                if (this.locked != value)
                    this.locked = value;
            }
        }

        public bool Sheet { get { return sheet; } }

        /// <summary>
        /// True only for a sheet that has at least one superblock face attached.
        /// </summary>
        public bool SheetStructured { get { return sheet && superFaces.Count > 0; } }

        public IBlockMaterial BlockMaterial { get { return blockMatl; } }

        /// <summary>
        /// For example, structured false and ublockNum 3 with a face array gives UBlock. A
        /// non-negative ublockNum with faces is UBlock even when structured is true. A non-negative
        /// ublockNum with a null face array falls to the last branch and gives Structured.
        /// </summary>
        public HexaBlockType HexaBlockType
        {
            get
            {
                if (structured && ublockNum < 0)
                    return HexaBlockType.Structured;
                else if (!structured && ublockNum < 0)
                    return HexaBlockType.Unstructured;
                else if (sUBlockFaces != null && ublockNum > -1)
                    return HexaBlockType.UBlock;
                else //backward compatibility
                    return HexaBlockType.Structured;
            }
        }

        /// <summary>
        /// For structured blocks the eight corners are indexed by three bits, one per direction.
        /// Each of the twelve block edges joins two corners that differ in one bit, and the edge
        /// matches in either orientation. Other blocks ask each u-block face instead.
        /// </summary>
        public bool ContainsEdge(IBlockEdge blkEdge)
        {
            if (structured)
            {
                for (int idir = 0; idir < 3; idir++)
                {
                    int idir1 = (idir + 1) % 3;
                    int idir2 = (idir + 2) % 3;
                    for (int j = 0; j < 2; j++)
                    {
                        for (int k = 0; k < 2; k++)
                        {
                            // Example: idir 0, j 1, k 0 gives idir1 1 and idir2 2, so indx is 2
                            // and indx1 is 3, which is the edge from corner 2 to corner 3 along
                            // direction 0.
                            int indx = j << idir1 | k << idir2;
                            int indx1 = indx | (1 << idir);
                            IBlockVertex vert1 = cornerVerts[indx];
                            IBlockVertex vert2 = cornerVerts[indx1];
                            if ((vert1 == blkEdge.StartVertex && vert2 == blkEdge.EndVertex) ||
                                    (vert2 == blkEdge.StartVertex && vert1 == blkEdge.EndVertex))
                                return true;
                        }
                    }
                }
            }
            else // U-block, check the associated BlockFace ids
            {
                // The flag passed to the faces is true only when the block type is Unstructured.
                bool isHexaBlockType2 = HexaBlockType == HexaBlockType.Unstructured;
                foreach (IBlockFace blkFace in sUBlockFaces)
                    if (blkFace.ContainsEdge(blkEdge, isHexaBlockType2))
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a new list on each call, with superblock faces first and then any u-block faces;
        /// duplicates between the two sources are kept.
        /// </summary>
        public ICollection<IBlockFace> BlockFaces
        {
            get
            {
                IList<IBlockFace> uface = new List<IBlockFace>();
                foreach (IBlockFace sface in superFaces)
                    uface.Add(sface);
                if (sUBlockFaces != null)
                    for (int ii = 0; ii < sUBlockFaces.Length; ++ii)
                        uface.Add(sUBlockFaces[ii]);
                return uface;
            }
        }

        /// <summary>
        /// Only an active u-block can report blanked faces, and one inactive face among BlockFaces
        /// is enough.
        /// </summary>
        public bool HasBlankedFaces()
        {
            if (HexaBlockType != HexaBlockType.UBlock)
                return false;
            if (active)
            {
                foreach (IBlockFace blkFace in BlockFaces)
                    if (!blkFace.IsActive)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the stored array itself, so writing into it changes the block's corners.
        /// </summary>
        public IBlockVertex[] Corners { get { return cornerVerts; } }

        /// <summary>
        /// Copies the positions at the time of the call, so later vertex moves are not reflected in
        /// the returned array.
        /// </summary>
        public Geometry.Point3D[] CornerLocs
        {
            get
            {
                Geometry.Point3D[] pts = new Geometry.Point3D[cornerVerts.Length];
                for (int ii = 0; ii < cornerVerts.Length; ++ii)
                    pts[ii] = cornerVerts[ii].Position;
                return pts;
            }
        }

        /// <summary>
        /// Duplicates are ignored.
        /// </summary>
        public void AddSuperFace(IBlockFace blkFace)
        {
            Collections.CollectionHelper.AddUnique(superFaces, blkFace);
        }

        public ICollection<IBlockFace> SuperFaces { get { return superFaces; } }

        public IBlockFace[] SUBlockFaces { get { return sUBlockFaces; } }

        /// <summary>
        /// Returns null when ublockNum is negative. Otherwise it counts matching faces in one pass
        /// and fills an exactly sized array in a second, so the result keeps face order and is
        /// empty when none match.
        /// </summary>
        public IBlockFace[] UBlockSuperFaces
        {
            get
            {
                if (ublockNum < 0)
                    return null;
                int cnt = 0;
                int j;
                for (j = 0; j < sUBlockFaces.Length; j++)
                {
                    if (sUBlockFaces[j].HexaBlockType == HexaBlockType.UBlockSuper)
                        cnt++;
                }
                IBlockFace[] facesOut = new IBlockFace[cnt];
                cnt = 0;
                for (j = 0; j < sUBlockFaces.Length; j++)
                {
                    if (sUBlockFaces[j].HexaBlockType == HexaBlockType.UBlockSuper)
                    {
                        facesOut[cnt] = sUBlockFaces[j];
                        cnt++;
                    }
                }
                return facesOut;
            }
        }

        /// <summary>
        /// Uses the same two-pass filter as UBlockSuperFaces, keeping sweep faces instead.
        /// </summary>
        public IBlockFace[] UBlockSweptFaces
        {
            get
            {
                if (ublockNum < 0)
                    return null;
                int cnt = 0;
                int j;
                for (j = 0; j < sUBlockFaces.Length; j++)
                {
                    if (sUBlockFaces[j].HexaBlockType == HexaBlockType.UBlockSweep)
                        cnt++;
                }
                IBlockFace[] facesOut = new IBlockFace[cnt];
                cnt = 0;
                for (j = 0; j < sUBlockFaces.Length; j++)
                {
                    if (sUBlockFaces[j].HexaBlockType == HexaBlockType.UBlockSweep)
                    {
                        facesOut[cnt] = sUBlockFaces[j];
                        cnt++;
                    }
                }
                return facesOut;
            }
        }

        public int UBlockNumber { get { return ublockNum; } }

        #endregion 

        #region Implicit Evaluation Moniker

        /// <summary>
        /// Deleting a volume does nothing; IsDeleted follows the parent blocking.
        /// </summary>
        public override void Delete() { /* do nothing */ }

        public bool IsDeleted { get { return Parent.IsDeleted; } }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Identified by the superblock number within the parent's moniker, not by the u-block
            // number or HexaId.
            return new BlockVolumeMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), hexaSuperb);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires the instance to be an ITransformInstance; any other instance type
            // throws InvalidCastException.
            return new BlockVolumeOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IImplicitEvaluation Memberes

        public IMoniker<IBlockVolume> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockVolume>(sourceContext);
        }

        #endregion

        #region Visibility Members

        /// <summary>
        /// Visibility mirrors IsActive. A null value counts as visible, and when the requested
        /// state differs from the current one, only this block is toggled through the parent.
        /// Example: null on an inactive block compares true with false and activates it, while
        /// false on an active block deactivates it.
        /// </summary>
        public bool? MasterOverrideVisibility
        {
            get { return IsActive; }
            set
            {
                bool cur = IsActive;
                if ((value == null || value.GetValueOrDefault()) != cur)
                    Parent.SetBlocksActive(new BlockVolume[] { this }, !cur, false, null);
            }
        }

        #endregion

        #region Layer Members

        /// <summary>
        /// Layer support is fixed: read-only, always the presentation's default layer, locked, with
        /// no line style and no line weight, and every setter here ignores its value.
        /// </summary>
        public bool IsLayerReadOnly { get { return true; } }

        public ILayer Layer
        {
            get { return Presentation.GetPresentation(Parent.Context).DefaultLayer; }
            set { /* not supporting layers for additiona presentation information */ }
        }

        bool IHasLayer.IsLocked
        {
            get { return true; }
            set { /* not supporting locks for additional presentation information */ }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return null; }
            set { /* not supporting line-styles */ }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return LineWeight.None; }
            set { /* not supporting line-weights */ }
        }

        #endregion
    }
}
