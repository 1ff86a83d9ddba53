/*
 * A block material of a hexa blocking is identified by its hexaId: it collects the parent's block
 * volumes with that HexaId, then derives its faces, vertices and edges from them. Colour reads and
 * writes go through the parent blocking's material-colour store. Bodies and meshes come either
 * from an explicit design assignment or from what the parent has left over, and each is recorded
 * in BlockingBodies.BodyToBlockMaterial. BlockEdges calls BlockVertices, which calls BlockFaces,
 * and the first two use the shared Marked flags on the parent's vertices and edges. Instances are
 * made only through Create, which registers them on the master blocking.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
    public class BlockMaterial : ImplicitEvaluation<IBlockMaterial>,
        IHasMasterColor, // interface defining a color of an object
        IHasColor,       // interface defining an override color of an object
        IEvaluation, IDeleteStateProvider,
        IHasMoniker<IEvaluation>,
        IBlockMaterial,
        IHasLayer,
        IHasVisibility, IHasName
    {
        /// <summary>
        /// Key that links this material to block volumes (via volume.HexaId) and to its entry in
        /// the parent blocking's colour store.
        /// </summary>
        private readonly int hexaId;
        private string name;
        private bool active;
        /// <summary>
        /// ARGB value where 0 means no colour; the MasterOverrideColor getter overwrites it and
        /// overrideColor from the blocking on every read.
        /// </summary>
        private int color;
        private bool overrideColor;
        private Point3D? refPoint;  //is optional
        private INominalBody designBody;
        private IMesh designMesh;

        public bool IsLayerReadOnly
        {
            get
            {
                return true;
            }
        }

        public ILayer Layer
        {
            get
            {
                // The layer is always the default layer of the presentation for the parent's
                // context, and the setter discards its value, matching IsLayerReadOnly.
                return Presentation.GetPresentation(((IEvaluation)Parent).Context).DefaultLayer;    
            }

            set
            {
                
            }
        }

        bool IHasLayer.IsLocked
        {
            get
            {
                return true;
            }
            set
            {
                
            }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get
            {
                return null;
            }
            set
            {
                
            }
        }

        LineWeight IHasLayer.LineWeight
        {
            get
            {
                return LineWeight.None;
            }
            set
            {
                
            }
        }

        Color? IHasMasterColor.MasterOverrideColor
        {
            get
            {
                // With no hexa-blocking association the getter returns null without touching the
                // cached fields.
                var assoc = Parent.GetHexaBlocking();
                if (assoc == null)
                    return null;
                // Refreshes color and overrideColor by ref from the blocking's entry for hexaId.
                assoc.GetBlockMaterialColor(hexaId, ref color, ref overrideColor);
                // A colour is reported only when the override flag is set and the value is
                // non-zero; for example, color 0 with the flag true yields null.
                return overrideColor && color != 0 ? (Color?)Color.FromArgb(color) : null;
            }
            set
            {
                // Null becomes 0, which also clears overrideColor; Color.FromArgb(0), transparent
                // black, ends up the same as null. The fields are updated even when there is no
                // association to push them to.
                color = value.HasValue ? value.Value.ToArgb() : 0;
                overrideColor = color != 0;
                var assoc = Parent.GetHexaBlocking();
                if (assoc != null)
                    assoc.SetBlockMaterialColor(hexaId, color);
            }
        }

        /// <summary>
        /// designBody and designMesh start null, so Bodies and Meshes fall back to the parent's
        /// leftovers until one is assigned.
        /// </summary>
        private BlockMaterial(IBlocking parent, string name, int hexaId, bool active,int color, bool overrideColor,Point3D? refPoint)
: base(parent)
{
            this.name = name;
            this.hexaId = hexaId;
            this.active = active;
            this.color = color;
            this.overrideColor = overrideColor;
            this.refPoint = refPoint;
            designBody = null;
            designMesh= null;
}

        public static IBlockMaterial Create(IBlocking parent, string name, int hexaId, bool active,int colorId, bool overrideColor, Point3D? refPoint)
        {
            Argument.IsNotNull("parent", parent);
            // An occurrence is never the parent directly: the material is built on the master
            // blocking, registered there, and then mapped back to the equivalent occurrence.
            var occ = parent as IBlockingOcc;
            if (occ != null)
                parent = occ.Master;
            // The material is constructed against, and added to, the master blocking; when the
            // caller passed an occurrence, the caller receives the equivalent occurrence rather
            // than the master object.
            IBlockMaterial result = new BlockMaterial(parent, name, hexaId, active, colorId,overrideColor, refPoint);
            ((IBlocking)parent).AddBlockMaterial(result);
            if (occ != null)
                result = occ.GetEquivalentOccurrence(result);
            return result;
        }

        public new IBlocking Parent
        {
            get { return (IBlocking)base.Parent; }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                // The stored name is whatever the parent returns, which can differ from the
                // requested value; a null return leaves the current name unchanged.
                string newName = Parent.SetBlockMaterialName(this, value);
                if(newName != null)
                    name = newName;
            }
        }

        public int HexaId
        {
            get
            {
                return hexaId;
            }
        }

        public bool IsActive
        {
            get
            {
                // The getter ignores the active field that the setter writes: it is true when any
                // matching volume is active, and false when there are no volumes.
                foreach (IBlockVolume volume in BlockVolumes)
                    if (volume.IsActive)
                        return true;

                return false;
            }
            set
            {
                active = value;
            }
        }

        public Point3D? ReferencePoint
        {
            get
            {
                return refPoint;
            }
        }

        public INominalBody DesignBody
        {
            get
            {
                return designBody;
            }
            set
            {
                designBody = value;
                if (designBody == null)
                    return;

                // Records the reverse lookup from body to material; assigning null only clears the
                // field.
                BlockingBodies.BodyToBlockMaterial[designBody] = this;
            }
        }

        public IMesh DesignMesh
        {
            get
            {
                return designMesh;
            }
            set
            {
                designMesh = value;
                if (designMesh == null)
                    return;

                BlockingBodies.BodyToBlockMaterial[designMesh] = this;
            }
        }

        public ICollection<INominalBody> Bodies
        {
            get
            {
                // An explicitly designed body takes precedence and is returned as a one-element
                // array.
                if (designBody != null)
                    return new[] { designBody };

                // Bodies designed by any material are removed from the parent's list, but the loop
                // stops once fewer than two remain. For example, with parent bodies A and B, where
                // one material designs A and another designs B, removing A leaves one body, so B
                // is never removed.
                ICollection<INominalBody> masterBodies = Parent.Bodies;
                foreach (IBlockMaterial material in Parent.BlockMaterials)
                {
                    if (masterBodies.Count < 2)
                        break;
                    var body = material.DesignBody;
                    if (body != null)
                        masterBodies.Remove(body);
                }

                // Each remaining body is mapped to this material, so simply reading Bodies changes
                // BlockingBodies.BodyToBlockMaterial.
                if (masterBodies.Any())
                    foreach (var body in masterBodies)
                    {
                        if(body != null)
                            BlockingBodies.BodyToBlockMaterial[body] = this;
                    }

                return masterBodies;
            }
        }

        public ICollection<IMesh> Meshes
        {
            get
            {
                if (designMesh != null)
                    return new[] { designMesh };

                ICollection<IMesh> masterMeshes = Parent.Meshes;
                // Unlike Bodies, there is no count guard here, so the result can be empty when
                // every mesh is designed by some material.
                foreach (IBlockMaterial material in Parent.BlockMaterials)
                {
                    IMesh mesh = material.DesignMesh;
                    if (mesh != null)
                        masterMeshes.Remove(mesh);
                }

                if (masterMeshes.Any())
                    foreach (var mesh in masterMeshes)
                    {
                        if(mesh != null)
                            BlockingBodies.BodyToBlockMaterial[mesh] = this;
                    }

                return masterMeshes;
            }
        }

        /* Returns the block volumes assigned to the material        */

        public ICollection<IBlockVolume> BlockVolumes
        {
            get
            {
                IList<IBlockVolume> volumes = new List<IBlockVolume>();
                // A linear scan of every volume in the parent, producing a fresh list on each
                // call.
                foreach (IBlockVolume volume in Parent.BlockVolumes)
                    if (volume.HexaId == HexaId)
                        volumes.Add(volume);

                return volumes;
            }
        }

        /* Returns the faces of the material                         */

        public ICollection<IBlockFace> BlockFaces
        {
            get
            {
                IList<IBlockFace> faces = new List<IBlockFace>();
                // A face is included once if any adjacent volume belongs to this material; the
                // break keeps faces shared by two such volumes from being added twice.
                foreach (IBlockFace face in Parent.BlockFaces)
                    foreach (IBlockVolume volume in face.BlockVolumes)
                        if (volume.HexaId == HexaId)
                        {
                            faces.Add(face);
                            break;
                        }

                return faces;
            }
        }

        /* Returns the edges of the material                         */

        public ICollection<IBlockEdge> BlockEdges
        {
            get
            {
                // Clears the marks on all of the parent's vertices and edges, then marks this
                // material's vertices, so that an edge can be tested by its endpoints' marks.
                // BlockVertices is evaluated twice here, and each evaluation resets and sets the
                // vertex marks again.
                foreach (IBlockVertex blockVert in Parent.BlockVertices)
                    blockVert.Marked = false;
                foreach (IBlockEdge blockEdge in Parent.BlockEdges)
                    blockEdge.Marked = false;
                foreach (IBlockVertex blockVert in BlockVertices)
                    blockVert.Marked = true;
                IList<IBlockEdge> edges = new List<IBlockEdge>();
                foreach (IBlockVertex blockVert in BlockVertices)
                foreach (IBlockEdge blockEdge in blockVert.BlockEdges)
                    if (blockEdge.IsActive && blockEdge.StartVertex.Marked && blockEdge.EndVertex.Marked &&
                        !blockEdge.Marked)
                    {
                        edges.Add(blockEdge);
                        blockEdge.Marked = true;
                    }

                return edges;
            }
        }

        /* Returns the vertices of the material                      */

        public ICollection<IBlockVertex> BlockVertices
        {
            get
            {
                // Vertex marks serve as a visited set, so a vertex shared by several faces is
                // listed once.
                foreach (IBlockVertex blockVert in Parent.BlockVertices)
                    blockVert.Marked = false;
                IList<IBlockVertex> verts = new List<IBlockVertex>();
                foreach (IBlockFace face in BlockFaces)
                foreach (IBlockVertex faceVert in face.Structured ? face.BlockVertices : face.TopFaceVerts)
                    if (!faceVert.Marked)
                    {
                        verts.Add(faceVert);
                        faceVert.Marked = true;
                    }

                return verts;
            }
        }

        public string TreeName
        {
            set
            {
                Name = value;
            }

            get
            {
                // A designed body supplies the tree name; otherwise the caption's name, or Name,
                // is cut at the last "_CREATED_MATERIAL_". For example, "Steel_CREATED_MATERIAL_3"
                // becomes "Steel", but a name that begins with the marker stays whole because
                // lastIndex must be greater than 0.
                if (designBody != null)
                    return CaptionHelper.GetName(designBody, true);
                var caption = CaptionHelper.GetCaption(this);   
                var result = caption != null ? caption.Name : Name;
                var lastIndex = result.LastIndexOf("_CREATED_MATERIAL_");
                if (lastIndex > 0)
                    result = result.Substring(0, lastIndex);
                return result;
            }
        }
        public override void Delete()
        {
            
        }

        /// <summary>
        /// Deletion state is taken entirely from the parent blocking.
        /// </summary>
        public bool IsDeleted => Parent.IsDeleted;

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // Each call returns a new moniker that holds no data from this material.
            return new BlockMaterialMoniker<TEvaluation>();
        }
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance; any other type makes the cast throw
            // InvalidCastException.
            return new BlockMaterialOcc((ITransformInstance)instance, this);
        }
        public IMoniker<IBlockMaterial> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockMaterial>(sourceContext);
        }
    }
}
