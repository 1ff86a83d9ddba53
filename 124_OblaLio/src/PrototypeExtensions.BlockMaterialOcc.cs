/*
 * Presents a block material through a transforming instance by forwarding nearly every member to
 * the wrapped material held as Original. Reads and writes of name, activity, design body and mesh,
 * tree name, layer and colour all go to that shared material. The related collections are returned
 * straight from Original. Parent, by contrast, is mapped through GetOccurrence on each read, and
 * that result drives IsDeleted.
 */
using OblaLio.Geometry;
using System.Collections.Generic;
using System.Drawing;


namespace OblaLio
{
    public class BlockMaterialOcc : TransformOcc, IBlockMaterialOcc
    {
        /// <summary>
        /// Layer and colour members cast Original to IHasLayer or IHasMasterColor, so a material
        /// lacking them throws InvalidCastException. Setters change the shared material.
        /// </summary>
        public bool IsLayerReadOnly
        {
            get
            {
                return ((IHasLayer)this.Original).IsLayerReadOnly;
            }
        }

        public ILayer Layer
        {
            get
            {
                return ((IHasLayer)this.Original).Layer;
            }
            set
            {
                ((IHasLayer)this.Original).Layer = value;
            }
        }

        bool IHasLayer.IsLocked
        {
            get
            {
                return ((IHasLayer)this.Original).IsLocked;
            }
            set
            {
                ((IHasLayer)this.Original).IsLocked = value;
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return ((IHasLayer)this.Original).LineStyle;
            }
            set
            {
                ((IHasLayer)this.Original).LineStyle = value;
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return ((IHasLayer)this.Original).LineWeight;
            }
            set
            {
                ((IHasLayer)this.Original).LineWeight = value;
            }
        }

        /// <summary>
        /// This is implemented explicitly, so MasterOverrideColor can only be reached through an
        /// IHasMasterColor reference.
        /// </summary>
        System.Nullable<Color> IHasMasterColor.MasterOverrideColor
        {
            get
            {
                return ((IHasMasterColor)this.Original).MasterOverrideColor;
            }
            set
            {
                ((IHasMasterColor)this.Original).MasterOverrideColor = value;
            }
        }

        public BlockMaterialOcc(ITransformInstance instance, IBlockMaterial eval)
            : base(instance, (IEvaluation)eval)
        {
        }

        /// <summary>
        /// Wraps this occurrence rather than the underlying material, so nested instances chain.
        /// The instance must be an ITransformInstance or the cast throws.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return (IOccurrence)new BlockMaterialOcc((ITransformInstance)instance, this);
        }

        public IBlockMaterial Original
        {
            get
            {
                return (IBlockMaterial)base.Original;
            }
        }

        public IBlockMaterial Master
        {
            get
            {
                return (IBlockMaterial)base.Master;
            }
        }

        public IBlocking Parent
        {
            get
            {
                // Resolved through GetOccurrence on every read, and IsDeleted treats a null result
                // as deleted.
                return this.GetOccurrence<IBlocking>(Original.Parent);
            }
        }

        public string Name
        {
            get { return ((IHasName)Original).Name; }
            // The name is read and written through an IHasName cast of Original.
            set { ((IHasName)Original).Name = value; }
        }

        public int HexaId
        {
            get
            {
                return this.Original.HexaId;
            }
        }

        public bool IsActive
        {
            get
            {
                return this.Original.IsActive;
            }
            set
            {
                this.Original.IsActive = value;
            }
        }

        public System.Nullable<OblaLio.Geometry.Point3D> ReferencePoint
        {
            get
            {
                return this.Original.ReferencePoint;
            }
        }

        public INominalBody DesignBody
        {
            get
            {
                return this.Original.DesignBody;
            }
            set
            {
                this.Original.DesignBody = value;
            }
        }

        public IMesh DesignMesh
        {
            get
            {
                return this.Original.DesignMesh;
            }
            set
            {
                this.Original.DesignMesh = value;
            }
        }

        public ICollection<INominalBody> Bodies
        {
            get
            {
                // Bodies, meshes and the block collections below are returned as Original holds
                // them, with no occurrence mapping.
                return this.Original.Bodies;
            }
        }

        public ICollection<IMesh> Meshes
        {
            get
            {
                return this.Original.Meshes;
            }
        }

        public ICollection<IBlockVolume> BlockVolumes
        {
            get
            {
                return this.Original.BlockVolumes;
            }
        }

        public ICollection<IBlockFace> BlockFaces
        {
            get
            {
                return this.Original.BlockFaces;
            }
        }

        public ICollection<IBlockEdge> BlockEdges
        {
            get
            {
                return this.Original.BlockEdges;
            }
        }

        public ICollection<IBlockVertex> BlockVertices
        {
            get
            {
                return this.Original.BlockVertices;
            }
        }

        public string TreeName
        {
            get
            {
                return this.Original.TreeName;
            }
            set
            {
                this.Original.TreeName = value;
            }
        }

        public void Delete()
        {
        }
        public bool IsDeleted
        {
            get
            {
                // True when the base reports deletion, when Parent resolves to null, or when
                // Parent reports deletion. Short-circuit evaluation keeps a null Parent from
                // reaching the cast.
                return base.IsDeleted || this.Parent == null || ((IDeleteStateProvider)this.Parent).IsDeleted;
            }
        }

        public IMoniker<IBlockMaterial> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is built by the base GetMoniker for this occurrence.
            return this.GetMoniker<IBlockMaterial>(sourceContext);
        }
    }
}
