using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// BlockingOcc is an occurrence of a Blocking.
    /// </summary>
    public class BlockingOcc : TransformOcc, IBlockingOcc, IBlocking, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IBlocking>, IBounded, IHasLayer, IHasVisibility, IHasOccurrenceVisibility, IUsesVisualOverrides, IOccurrence<IBlocking>, IOccurrence, IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>, IOccurrence<IHasVisibility>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BlockingOcc(ITransformInstance instance, IBlocking original) : base(instance, original)
        {
        }

        /// <summary>
        /// Gets the occurrence's blocking
        /// </summary>
        /// <value> The original. </value>
        public new IBlocking Original
        {
            get
            {
                // The constructor takes an IBlocking as original, so this cast matches what was
                // passed in.
                return (IBlocking)base.Original;
            }
        }

        /// <summary>
        /// Gets the occurrence's master blocking
        /// </summary>
        /// <value> The master. </value>
        public new IBlocking Master
        {
            get
            {
                // This cast assumes the master at the bottom of the occurrence chain is an
                // IBlocking.
                return (IBlocking)base.Master;
            }
        }

        /// <summary>
        /// Gets the target moniker with the given source context.
        /// </summary>
        public IMoniker<IBlocking> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is resolved against the caller's context; the Moniker property instead
            // uses this occurrence's own Context.
            return GetMoniker<IBlocking>(sourceContext);
        }

        /// <summary>
        /// Gets the target moniker with the occurrence's context.
        /// </summary>
        public IMoniker<IBlocking> Moniker
        {
            get
            {
                return this.GetMoniker<IBlocking>(Context);
            }
        }

        /// <summary>
        /// Gets the blocking occurrence's schema definition.
        /// </summary>
        public new IBlockingDef Definition
        {
            get
            {
                return (IBlockingDef)base.Definition;
            }
        }

        /// <summary>
        /// TransformOcc interface parent part.
        /// </summary>
        public new IPart Parent
        {
            get
            {
                // This cast to IPart assumes a blocking occurrence always sits under a part.
                return (IPart)base.Parent;
            }
            set
            {
                // An occurrence's parent follows from the instance that places it, so it cannot be
                // reassigned here. Any assignment throws.
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Creates new occurrence based off this instance
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Here the new occurrence wraps this occurrence, not the master. Nesting builds a
            // chain, and each level's Original is the level below it.
            return new BlockingOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Return the bounding box of the blocking mesh/geometry, transformed from the master into this occurrence.
        /// </summary>
        /// <param name="trans">Transformation matrix. Not used; the occurrence's transform from the master is applied.</param>
        /// <returns> Box axis-aligned bounding box </returns>
        public Box GetBoundingBox(Matrix trans)
        {
            // The box comes from the master and is moved by TransformFromMaster, so it lands in
            // this occurrence's placement. These two must stay paired: using Original, or the
            // trans argument, with this transform would give a box in the wrong position.
            return ((IBounded)Master).GetBoundingBox(TransformFromMaster);
        }

        /// <summary>
        /// Gets the nominal_bodies.
        /// </summary>
        /// <value> The nominalbodies. </value>
        public System.Collections.Generic.ICollection<INominalBody> Bodies
        {
            get
            {
                // GetOccurrences maps each of the original's bodies into this occurrence's
                // context, so callers get placed copies rather than the original's own objects.
                return GetOccurrences<INominalBody>(Original.Bodies);
            }
        }

        /// <summary>
        /// Gets the meshes.
        /// </summary>
        /// <value> The meshes. </value>
        public System.Collections.Generic.ICollection<IMesh> Meshes
        {
            get
            {
                return GetOccurrences<IMesh>(Original.Meshes);
            }
        }

        /// <summary>
        /// Gets the transformation of the melmedex part in which this experimental blocking resides.
        /// </summary>
        public Matrix MelmedexPartTransform
        {
            get
            {
                return Original.MelmedexPartTransform;
            }
        }

        /// <summary>
        /// Gets or sets the dict blocking edge size mode.
        /// </summary>
        /// <remarks> The size mode for all edges. </remarks>
        /// <value> The dictblockingedgesizemode. </value>
        /// <seealso cref="T: Pair&lt;int,int&gt;">Pair&lt;int,int&gt;</seealso>
        public Dictionary<Pair<int, int>, ExtensibleEnum<BriveVik.MeshModeler.AnalysisEdgeControlSizeMode>> DictBlockingEdgeSizeMode
        {
            get
            {
                return Original.DictBlockingEdgeSizeMode;
            }
            set
            {
                // Assigning here replaces the size-mode dictionary on the original, which every
                // occurrence of that blocking reads.
                Original.DictBlockingEdgeSizeMode = value;
            }
        }

        /// <summary>
        /// Add geometry (nominal bodies and meshes) to the blocking.
        /// </summary>
        /// <param name="nomBodies"> The nom bodies. </param>
        /// <param name="meshes"> The meshes. </param>
        public void AddGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes)
        {
            // Geometry is added to the original blocking, and the collections are passed through
            // unchanged.
            Original.AddGeometry(nomBodies, meshes);
        }

        /// <summary>
        /// Remove the geometry (nominal bodies and meshes) from the blocking.
        /// </summary>
        /// <param name="nomBodies"> The nom bodies. </param>
        /// <param name="meshes"> The meshes. </param>
        public void RemoveGeometry(ICollection<INominalBody> nomBodies, ICollection<IMesh> meshes)
        {
            Original.RemoveGeometry(nomBodies, meshes);
        }

        /// <summary>
        /// Gets the block vertices.
        /// </summary>
        /// <value> The blockvertices. </value>
        /// <seealso cref="IBlockVertex">IBlockVertex</seealso>
        public ICollection<IBlockVertex> BlockVertices
        {
            get
            {
                // The original's vertices are wrapped as occurrences; the same mapping is used for
                // edges, faces, volumes and materials below.
                return GetOccurrences(Original.BlockVertices);
            }
        }

        /// <summary>
        /// Adds a block vertex.
        /// </summary>
        /// <param name="blkVert"> The blk vert. </param>
        public void AddBlockVertex(IBlockVertex blkVert)
        {
            // The vertex goes into the original blocking, so the change is not limited to this
            // copy. The same applies to every Add, Set, Remove and Update call below.
            Original.AddBlockVertex(blkVert);
        }

        /// <summary>
        /// Gets the block edges.
        /// </summary>
        /// <value> The blockedges. </value>
        /// <seealso cref="IBlockEdge">IBlockEdge</seealso>
        public ICollection<IBlockEdge> BlockEdges
        {
            get
            {
                return GetOccurrences(Original.BlockEdges);
            }
        }

        /// <summary>
        /// Adds a block edge.
        /// </summary>
        /// <param name="blkEdge"> The blk edge. </param>
        /// <seealso cref="IBlockEdge">IBlockEdge</seealso>
        public void AddBlockEdge(IBlockEdge blkEdge)
        {
            Original.AddBlockEdge(blkEdge);
        }

        /// <summary>
        /// Gets the block faces.
        /// </summary>
        /// <value> The blockfaces. </value>
        /// <seealso cref="IBlockFace">IBlockFace</seealso>
        public ICollection<IBlockFace> BlockFaces
        {
            get
            {
                return GetOccurrences(Original.BlockFaces);
            }
        }

        /// <summary>
        /// Adds a block face.
        /// </summary>
        /// <param name="blkFace"> The blk face. </param>
        /// <seealso cref="IBlockFace">IBlockFace</seealso>
        public void AddBlockFace(IBlockFace blkFace)
        {
            Original.AddBlockFace(blkFace);
        }

        /// <summary>
        /// Gets the block volumes.
        /// </summary>
        /// <value> The blockvolumes. </value>
        public ICollection<IBlockVolume> BlockVolumes
        {
            get
            {
                return GetOccurrences(Original.BlockVolumes);
            }
        }

        /// <summary>
        /// Adds a block volume.
        /// </summary>
        /// <param name="blkVolume"> Volume of the blk. </param>
        public void AddBlockVolume(IBlockVolume blkVolume)
        {
            Original.AddBlockVolume(blkVolume);
        }

        /// <summary>
        /// Sets the active.
        /// </summary>
        /// <param name="blkVolumes"> The blk volumes. </param>
        /// <param name="active"> True to state is active. </param>
        /// <param name="updateMesh"> True to update mesh. </param>
        /// <param name="clipPlanes"> [Optional] The clip planes. Default is null. </param>
        /// <seealso cref="IBlockVolume">IBlockVolume</seealso>
        public void SetBlocksActive(ICollection<IBlockVolume> blkVolumes, bool active, bool updateMesh, ICollection<IPlane> clipPlanes = null)
        {
            // Activation state and the optional mesh update both run on the original. clipPlanes
            // may stay null, and it is forwarded as given.
            Original.SetBlocksActive(blkVolumes, active, updateMesh, clipPlanes);
        }

        /// <summary>
        /// Sets the enablity of blockface.
        /// </summary>
        /// <param name="blkFaces"> The blk faces. </param>
        /// <param name="active"> True to state is active. </param>
        /// <param name="updateMesh"> True to update mesh. </param>
        public void SetBlockFacesActive(ICollection<IBlockFace> blkFaces, bool active, bool updateMesh)
        {
            Original.SetBlockFacesActive(blkFaces, active, updateMesh);
        }

        /// <summary>
        /// Sets the locked.
        /// </summary>
        /// <param name="blkVolumes"> The blk volumes. </param>
        /// <param name="locked"> True to lock. </param>
        public void SetBlocksLocked(ICollection<IBlockVolume> blkVolumes, bool locked)
        {
            Original.SetBlocksLocked(blkVolumes, locked);
        }

        /// <summary>
        /// Gets the block materials.
        /// </summary>
        /// <value> The blockmaterials. </value>
        /// <seealso cref="IBlockMaterial">IBlockMaterial</seealso>
        public ICollection<IBlockMaterial> BlockMaterials
        {
            get
            {
                return GetOccurrences(Original.BlockMaterials);
            }
        }

        /// <summary>
        /// Adds a block material.
        /// </summary>
        /// <param name="blkMaterial"> The blk material. </param>
        /// <seealso cref="IBlockMaterial">IBlockMaterial</seealso>
        public void AddBlockMaterial(IBlockMaterial blkMaterial)
        {
            Original.AddBlockMaterial(blkMaterial);
        }

        /// <summary>
        /// Sets the block material activation.
        /// </summary>
        /// <param name="blkMatls"> The blk matls. </param>
        /// <param name="active"> True to state is active. </param>
        public void SetBlockMaterialsActive(ICollection<IBlockMaterial> blkMatls, bool active)
        {
            Original.SetBlockMaterialsActive(blkMatls, active);
        }

        /// <summary>
        /// Sets the name for a given block material name.
        /// </summary>
        /// <param name="blkMatl"> The blk matl. </param>
        /// <param name="name"> The name. </param>
        /// <returns> The block material name . </returns>
        public string SetBlockMaterialName(IBlockMaterial blkMatl, string name)
        {
            return Original.SetBlockMaterialName(blkMatl, name);
        }

        /// <summary>
        /// Returns the collection of block volumes that are assigned to a given material.
        /// </summary>
        /// <param name="blockMatl"> The block matl. </param>
        /// <returns> An ICollection&lt;IBlockVolume&gt; </returns>
        /// <seealso cref="IBlockVolume">IBlockVolume</seealso>
        /// <seealso cref="IBlockMaterial">IBlockMaterial</seealso>
        public ICollection<IBlockVolume> GetBlockVolumesInMaterial(IBlockMaterial blockMatl)
        {
            // The volumes found by the original are wrapped as occurrences before they are
            // returned, matching the BlockVolumes property.
            return GetOccurrences(Original.GetBlockVolumesInMaterial(blockMatl));
        }

        /// <summary>
        /// Returns the block material that encapsulated the given nominal body.
        /// </summary>
        /// <param name="nomBody"> The nom body. </param>
        /// <returns> The block material. </returns>
        public IBlockMaterial GetBlockMaterial(INominalBody nomBody)
        {
            // Only the result is wrapped; nomBody is passed to the original unchanged.
            return GetOccurrence<IBlockMaterial>(Original.GetBlockMaterial(nomBody));
        }

        /// <summary>
        /// Returns the block material that encapsulated the given mesh body.
        /// </summary>
        /// <param name="meshBody"> Body of the mesh. </param>
        /// <returns> The block material. </returns>
        public IBlockMaterial GetBlockMaterial(IMesh meshBody)
        {
            return GetOccurrence<IBlockMaterial>(Original.GetBlockMaterial(meshBody));
        }

        /// <summary>
        /// Returns the blockedge with the given vertices.
        /// </summary>
        /// <param name="blkVertex1"> The first block vertex. </param>
        /// <param name="blkVertex2"> The second block vertex. </param>
        /// <returns> The block edge. </returns>
        /// <seealso cref="IBlockEdge">IBlockEdge</seealso>
        /// <seealso cref="IBlockVertex">IBlockVertex</seealso>
        public IBlockEdge GetBlockEdge(IBlockVertex blkVertex1, IBlockVertex blkVertex2)
        {
            // Like the collection getters, the edge from the original is wrapped as an occurrence.
            return GetOccurrence<IBlockEdge>(Original.GetBlockEdge(blkVertex1, blkVertex2));
        }

        /// <summary>
        /// Gets the unsuppressed bodies.
        /// </summary>
        /// <param name="anySuppressed"> [out] True if any suppressed. </param>
        /// <returns> An ICollection&lt;INominalBody&gt; </returns>
        public ICollection<INominalBody> GetUnsuppressedBodies(ref bool anySuppressed)
        {
            // anySuppressed is passed by ref, so any value the caller put in it is overwritten
            // here. If Bodies is empty, the result is an empty list and anySuppressed stays false.
            anySuppressed = false;
            ICollection<INominalBody> listNomBodies = new List<INominalBody>();

            // Bodies yields occurrence-wrapped bodies, so the suppression check and the returned
            // list both see this copy's bodies, not the original's.
            foreach (INominalBody body in Bodies)
            {
                // Suppressed bodies are only flagged, never added, so the returned list holds
                // exactly the bodies that are not suppressed.
                if (SuppressAttributeHelper.IsSuppressed(body)) anySuppressed = true;
                else listNomBodies.Add(body);
            }
            return listNomBodies;
        }


        /// <summary>
        /// Updates the entities of the original blocking.
        /// </summary>
        /// <param name="fromUndo"> True for undo operation </param>
        /// <param name="reset"> True to reset. </param>
        public void UpdateBlockEntities(bool fromUndo = false, bool reset = true)
        {
            // Both flags are forwarded as given; the defaults are fromUndo false and reset true.
            Original.UpdateBlockEntities(fromUndo, reset);
        }

        /// <summary>
        /// Returns the hexa blocking that holds the volume blocks.
        /// </summary>
        /// <returns> The hexa blocking. </returns>
        public IHexaBlocking GetHexaBlocking()
        {
            return Original.GetHexaBlocking();
        }

        /// <summary>
        /// Gets the blocking dimension. 3 means 3D hexa mesh, 2 means 2D quadratic mesh.
        /// </summary>
        /// <value> Blocking dimension (2 or 3). </value>
        public int BlockingDimension
        {
            get
            {
                return Original.BlockingDimension;
            }
        }


        public bool MixedDimension
        {
            get
            {
                return Original.MixedDimension;
            }
        }

        public bool ExportAsEngineeringTopology
        {
            get
            {
                return Original.ExportAsEngineeringTopology;
            }
        }
        /// <summary>
        /// Gets the blocking's mesh updated state.
        /// </summary>
        /// <value> The state of the mesh updated. </value>
        public IUpdateState MeshUpdatedState
        {
            get
            { return Original.MeshUpdatedState; }

            // The update state is stored on the original, so setting it here also changes what the
            // original reports.
            set { Original.MeshUpdatedState = value; }
        }

        /// <summary>
        ///  Projects a point onto the existing collection of blocking entities of the original blocking.
        /// </summary>
        /// <param name="point"> The point. </param>
        /// <returns> The projected point. </returns>
        public Point3D ProjectPoint(Point3D point)
        {
            // The point is handed to the original unchanged, and its result is returned unchanged.
            return Original.ProjectPoint(point);
        }

        /// <summary>
        /// Projects the given point to the given vertex using the original blocking.
        /// </summary>
        /// <param name="blkVert"> The blk vert. </param>
        /// <param name="point"> The point. </param>
        /// <returns> The point projection. </returns>
        public Point3D ProjectToVertexAssoc(IBlockVertex blkVert, Point3D point)
        {
            return Original.ProjectToVertexAssoc(blkVert, point);
        }

        /// <summary>
        /// Gets the block mesh api interface.
        /// </summary>
        /// <returns> The blockmesh. </returns>
        public IMelmedexBlockMesh GetBlockMesh()
        {
            return Original.GetBlockMesh();
        }

        /// <summary>
        /// Not supported. Will throw exception.
        /// </summary>
        public IMelmedexRenderMesh GetBlockMesh(IBlockMaterial mat)
        {
            // Only the whole-blocking mesh is available through an occurrence; calling this
            // per-material overload always throws. Callers must use the parameterless GetBlockMesh
            // instead.
            throw Occurrence.ErrorNotSupported;
        }


        public bool MeshComputedFully()
        {
            return Original.MeshComputedFully();
        }
        public bool IsLayerReadOnly
        {
            get { return ((IHasLayer)Original).IsLayerReadOnly; }
        }

        public ILayer Layer
        {
            get { return ((IHasLayer)Original).Layer; }
            // Layer changes are made on the original, so every occurrence of it shows the new
            // layer.
            set { ((IHasLayer)Original).Layer = value; }
        }

        /// <summary>
        /// This is an explicit interface member, reachable only through an IHasLayer reference; it
        /// reads and writes the original's lock state.
        /// </summary>
        bool IHasLayer.IsLocked
        {
            get { return ((IHasLayer)Original).IsLocked; }
            set { ((IHasLayer)Original).IsLocked = value; }
        }

        ILineStyle IHasLayer.LineStyle
        {
            get { return ((IHasLayer)Original).LineStyle; }
            set { ((IHasLayer)Original).LineStyle = value; }
        }

        LineWeight IHasLayer.LineWeight
        {
            get { return ((IHasLayer)Original).LineWeight; }
            set { ((IHasLayer)Original).LineWeight = value; }
        }

        /// <summary>
        /// The visibility view of Master returns the same typed master as the public Master
        /// property.
        /// </summary>
        IHasVisibility IOccurrence<IHasVisibility>.Master => this.Master;

        /// <summary>
        /// The visibility view of Original resolves to this occurrence's blocking, keeping
        /// visibility lookups on the same chain as the other members.
        /// </summary>
        IHasVisibility IOccurrence<IHasVisibility>.Original => this.Original;
    }
}
