/*
 * Represents one corner node of a block topology. It stores a position, a hexa node number and
 * flags, and keeps the list of block edges that reach it; attached faces and locked-volume status
 * are derived from that list. Because the constructor is private, new vertices come from Create,
 * which builds the vertex on the master blocking and registers it there. The design association
 * drives projection: UpdateProjectedLoc moves the vertex onto its associated point, edge, face, or
 * nearest body or mesh, while ProjectedVertexLoc computes a similar target without changing the
 * position. Monikers identify the vertex by its parent's moniker plus its hexa number.
 */
using OblaLio.BlockModeler;
using OblaLio.Geometry;
using System.Collections.Generic;

namespace OblaLio
{
    public class BlockVertex : ImplicitEvaluation<IBlockVertex>, IBlockVertex
    {
        #region Block Vertex Member Variables

        /// <summary>
        /// X-location of the vertex
        /// </summary>
        private double x;

        /// <summary>
        /// Y-location of the vertex
        /// </summary>
        private double y;

        /// <summary>
        /// Z-location of the vertex
        /// </summary>
        private double z;
        
        /// <summary>
        /// Hexa node number
        /// </summary>
        private int hexaNum;

        /// <summary>
        /// True if the vertex is a super node, false if a ublock node
        /// </summary>
        private bool superNode;
        
        /// <summary>
        /// Dimension of the block vertex 
        /// </summary>
        private int dimension;

        /// <summary>
        /// minEdgeLength used for Sizing Controls
        /// </summary>
        private double minEdgeLen;

        /// <summary>
        /// Used for automatic boundary identification for user markings
        /// </summary>
        private bool marked;

        /// <summary>
        /// Determines whether the vertex is activated or not.  In-active vertices
        /// display on screen as black dots.
        /// </summary>
        private bool active;

        /// <summary>
        /// Periodic twin vertex for outer vertices on a circumferential or radial 
        /// periodic block edge.
        /// </summary>
        private IBlockVertex ptwin;

        /// <summary>
        /// Model evaluation that constrains this hexa-vertex
        /// </summary>
        private IEvaluation assocDesign;

        /// <summary>
        /// Collection of construction edges that contain this block vertex.
        /// </summary>
        private ICollection<IBlockEdge> blockEdges;

        #endregion

        #region Block Vertex constructor, creation

        /// <summary>
        /// Private so that vertices are built by Create, which registers them with their blocking.
        /// Dimension starts at -2, which matches neither 2 nor 3, so both projection methods skip
        /// their body and mesh fallback until a dimension is assigned.
        /// </summary>
        private BlockVertex(IBlocking parent, int hexaNum, double x, double y, double z,
                bool isSuper, bool active = true) :
                base(parent)
        {
            this.hexaNum = hexaNum;
            this.x = x;
            this.y = y;
            this.z = z;
            this.superNode = isSuper;
            this.dimension = -2;
            // No size limit applies until a sizing control sets one.
            this.minEdgeLen = BlockingGlobals.PJ_UNLIMITED;
            this.marked = false;
            this.active = active;
            // Starts empty and is filled only through AddBlockEdge.
            this.blockEdges = new List<IBlockEdge>();
            this.ptwin = null;
        }

        /// <summary>
        /// When parent is an occurrence, the vertex is built on and added to its master. The caller
        /// then gets back the occurrence's equivalent of that master vertex, so code working in an
        /// occurrence still receives an object in that occurrence.
        /// </summary>
        public static IBlockVertex Create(IBlocking parent, int hexaNum, double x, double y, double z,
                bool isSuper, bool active = true)
        {
            Argument.IsNotNull("parent", parent);
            IBlockingOcc occ = parent as IBlockingOcc;
            if (occ != null)
                parent = occ.Master;
            IBlockVertex vertex = new BlockVertex(parent, hexaNum, x, y, z, isSuper, active);
            // Registration happens on the master before any occurrence wrapping, so the master's
            // list holds the master vertex rather than the occurrence view.
            parent.AddBlockVertex(vertex);
            if (occ != null)
                vertex = occ.GetEquivalentOccurrence(vertex);
            return vertex;
        }
        
        #endregion

        #region Block Vertex properties, queries

        /// <summary>
        /// Narrows the base parent; the cast relies on the vertex having been constructed with an
        /// IBlocking, which Create ensures.
        /// </summary>
        public new IBlocking Parent { get { return (IBlocking)base.Parent; } }

        public Point3D Position 
        {
            // Returns a newly built value on each call, so changing the result does not move the
            // vertex; assign Position to move it.
            get { return new Point3D(x, y, z); }
            set 
            { 
                x = value.X;
                y = value.Y;
                z = value.Z;
            }
        }    
        
        public int HexaNumber { get { return hexaNum; } }

        public bool SuperNode { get { return superNode; } }

        public int Dimension
        {
            get { return dimension; }
            set 
            {
                if (value != dimension)              
                    dimension = value;               
            }        
        }
        
        public bool Marked
        {
            get { return marked; }
            set { marked = value; }
        }
        
        public double MinEdgeLength
        {
            get { return minEdgeLen; }
            set 
            {
                if (value != minEdgeLen)
                    minEdgeLen = value;            
            }        
        }

        public bool IsActive
        {
            get { return active; }
            set
            {
                if (this.active != value)
                    this.active = value;
            }
        }

        /// <summary>
        /// Walks every volume on every edge through this vertex. A single volume that is both
        /// active and locked is enough, so an inactive locked volume does not make this true.
        /// </summary>
        public bool LockedVolume
        {
            get
            {
                foreach (IBlockEdge edge in BlockEdges)
                    foreach (IBlockVolume vol in edge.BlockVolumes)
                        if (vol.IsActive && vol.Locked)
                            return true;
                return false;
            }
        }

        public IBlockVertex PeriodicTwin
        {
            get { return ptwin; }
            set
            {
                if (ptwin != value)
                    ptwin = value;
            }
        }

        /// <summary>
        /// Duplicates are ignored, so adding the same edge twice leaves one entry.
        /// </summary>
        public void AddBlockEdge(IBlockEdge blkEdge)
        {
            Collections.CollectionHelper.AddUnique(blockEdges, blkEdge);
        }

        /// <summary>
        /// Returns the live list, not a copy.
        /// </summary>
        public ICollection<IBlockEdge> BlockEdges { get { return blockEdges; } }

        /// <summary>
        /// Builds a new list on each call from the faces of all attached edges. A face shared by
        /// two edges appears once, and a vertex with no edges gives an empty list.
        /// </summary>
        public ICollection<IBlockFace> BlockFaces
        {
            get
            {
                ICollection<IBlockFace> blocks = new List<IBlockFace>();
                foreach (IBlockEdge edge in BlockEdges)
                    foreach (IBlockFace face in edge.BlockFaces)
                        Collections.CollectionHelper.AddUnique(blocks, face);
                return blocks;
            }
        }

        public IEvaluation AssocDesign
        {
            get { return assocDesign; }
            set 
            {
                if (value != assocDesign)
                    assocDesign = value;
            }
        }    

        public ICollection<IEvaluation> GetAssociatedDesignEvals()
        {
            // Asks the parent's hexa blocking for associations instead of reading the single
            // AssocDesign field.
            return Parent.GetHexaBlocking().GetAssociatedDesignEvals(this);
        }

        /// <summary>
        /// Always succeeds: the frame sits at the current position with the Z direction, and all
        /// transformations are allowed.
        /// </summary>
        public bool TryGetTransformFrame(out IFrame frame, out Transformations transformations)
        {
            Direction dir = Direction.DirZ;
            frame = new Frame(Position, dir);
            transformations = Transformations.All;
            return true;
        }

        /// <summary>
        /// Moves the vertex onto its design association. The first matching case wins, in this
        /// order: edge point, mixed-transform projection through the parent, edge (or nearest
        /// composite sub-edge), face, then for dimension 2 the nearest body or mesh. Dimension 3
        /// returns true without moving, and any other unmatched case returns false.
        /// </summary>
        public bool UpdateProjectedLoc()
        {
            // use projection to keep it on the edge with its original location at your closest edge point ...
            IEdgePoint blockPt = assocDesign as IEdgePoint;
            if (blockPt != null)
            {
                // An edge point is a fixed location, so its point is copied rather than projected.
                Position = blockPt.Point;
                return true;
            }
            // do a fast version of project ...
            IHexaBlocking hexaBlocking = Parent.GetHexaBlocking();
            // If hexaBlocking is null here and the association is an edge, the edge is projected
            // directly without composite sub-edges.
            if (hexaBlocking != null && hexaBlocking.MixedTransform)
            {
                // With mixed transforms the parent computes the projected location for this
                // vertex's association.
                Point3D projPt = Parent.ProjectToVertexAssoc(this, this.Position);
                this.Position = projPt;
                return true;
            }
            // Project to closest of composite edges when original association was to one edge ...
            INominalEdge blockEdge = assocDesign as INominalEdge;
            if (blockEdge != null)
            {
                // Composite sub-evaluations are only available through a hexa blocking. Without
                // one, the empty list sends the code to the plain edge projection.
                ICollection<IEvaluation> evals = hexaBlocking != null ? hexaBlocking.GetCompositeSubEvals(blockEdge) : new List<IEvaluation>();
                if (evals.Count > 0)
                {
                    double closestProj = double.MaxValue;
                    Point3D projPt = Point3D.Origin;
                    // Keeps the sub-edge whose projection is nearest by squared distance. For
                    // example, with squared distances 4 and then 1 the second projection wins, and
                    // a tie keeps the earlier one.
                    foreach (IEvaluation eval in evals)
                    {
                        INominalEdge edge = eval as INominalEdge;
                        if (edge != null)
                        {
                            Point3D pt = edge.ProjectPoint(this.Position);
                            double dist = new Vector(this.Position, pt).MagnitudeSquared;
                            if (dist < closestProj)
                            {
                                closestProj = dist;
                                projPt = pt;
                            }
                        }
                    }
                    this.Position = projPt;
                }
                else
                {
                    // normal ...
                    this.Position = blockEdge.ProjectPoint(this.Position);
                }
                return true;
            }
            INominalFace blockSurf = assocDesign as INominalFace;
            if (blockSurf != null)
            {
                this.Position = blockSurf.ProjectPoint(this.Position);
                return true;
            }
            // project to closest of all bodies ...

            if (this.Dimension == 2) // free vertex, likely from the original floating mesh
            {
                double closestProjDist = double.MaxValue;
                Point3D? closestProj = null;
                // Each body is a candidate; comparing squared distances gives the same ordering as
                // true distances without a square root.
                foreach (INominalBody body in Parent.Bodies)
                {
                    Point3D pt = body.ProjectPoint(this.Position);
                    double dist = new Vector(this.Position, pt).MagnitudeSquared;
                    if (dist < closestProjDist) { closestProj = pt; closestProjDist = dist; }
                }
                // Mesh projection is tried only when the parent has meshes, and its result
                // competes with the bodies on the same distance measure.
                if (Parent.Meshes.Count > 0)
                {
                    Point3D pt = Parent.ProjectPoint(this.Position);
                    double dist = new Vector(this.Position, pt).MagnitudeSquared;
                    if (dist < closestProjDist) { closestProj = pt; closestProjDist = dist; }
                }
                // Stays null only when there were no bodies and no meshes; then the vertex stays
                // put and the method returns false.
                if (closestProj != null)
                {
                    this.Position = closestProj.GetValueOrDefault();
                    return true;
                }
            }
            else if (this.Dimension == 3)
            {
                // A dimension 3 vertex is left where it is but still reported as handled.
                return true;
            }
            return false;
        }

        /// <summary>
        /// Computes a projected location without changing Position, and falls back to the current
        /// position when nothing applies. Here the mixed-transform projection is checked before the
        /// edge-point association, the reverse of UpdateProjectedLoc, and dimension 3 simply yields
        /// the current position.
        /// </summary>
        public Point3D ProjectedVertexLoc()
        {
            Point3D ptOut = Position;

            IHexaBlocking hexaBlocking = Parent.GetHexaBlocking();
            if (hexaBlocking != null && hexaBlocking.MixedTransform)
            {
                return Parent.ProjectToVertexAssoc(this, this.Position);
            }

            IEdgePoint blockPt = assocDesign as IEdgePoint;
            if (blockPt != null)
            {
                return blockPt.Point;
            }

            INominalEdge blockEdge = assocDesign as INominalEdge;
            if (blockEdge != null)
            {
                ICollection<IEvaluation> evals = hexaBlocking != null ? hexaBlocking.GetCompositeSubEvals(blockEdge) : new List<IEvaluation>();
                if (evals.Count > 0)
                {
                    double closestProj = double.MaxValue;
                    Point3D projPt = Point3D.Origin;
                    foreach (IEvaluation eval in evals)
                    {
                        INominalEdge edge = eval as INominalEdge;
                        if (edge != null)
                        {
                            Point3D pt = edge.ProjectPoint(this.Position);
                            double dist = new Vector(this.Position, pt).MagnitudeSquared;
                            if (dist < closestProj)
                            {
                                closestProj = dist;
                                projPt = pt;
                            }
                        }
                    }
                    ptOut = projPt;
                }
                else
                {
                    // normal ...
                    ptOut = blockEdge.ProjectPoint(this.Position);
                }
                return ptOut;
            }

            INominalFace blockSurf = assocDesign as INominalFace;
            if (blockSurf != null)
            {
                return blockSurf.ProjectPoint(this.Position);
            }

            if (this.Dimension == 2)
            {
                double closestProjDist = double.MaxValue;
                Point3D? closestProj = null;
                foreach (INominalBody body in Parent.Bodies)
                {
                    Point3D pt = body.ProjectPoint(this.Position);
                    double dist = new Vector(this.Position, pt).MagnitudeSquared;
                    if (dist < closestProjDist) { closestProj = pt; closestProjDist = dist; }
                }
                if (Parent.Meshes.Count > 0)
                {
                    Point3D pt = Parent.ProjectPoint(this.Position);
                    double dist = new Vector(this.Position, pt).MagnitudeSquared;
                    if (dist < closestProjDist) { closestProj = pt; closestProjDist = dist; }
                }
                if (closestProj != null)
                {
                    return closestProj.GetValueOrDefault();
                }
            }
            return ptOut;
        }

        #endregion 

        #region Implicit Evaluation Moniker

        /// <summary>
        /// Deleting a vertex does nothing; IsDeleted follows the parent blocking, so a vertex
        /// counts as deleted only when its blocking is.
        /// </summary>
        public override void Delete() { /* do nothing */ }

        public bool IsDeleted { get { return Parent.IsDeleted; } }

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker pairs the parent's moniker with the hexa number, so the vertex is
            // resolved again by that number within its blocking.
            return new BlockVertexMoniker<TEvaluation>(Parent.GetTargetMoniker(sourceContext), hexaNum);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The cast requires the instance to be an ITransformInstance; any other instance type
            // throws InvalidCastException.
            return new BlockVertexOcc((ITransformInstance)instance, this);
        }

        #endregion

        #region IImplicitEvaluation Memberes

        public IMoniker<IBlockVertex> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IBlockVertex>(sourceContext);
        }

        #endregion
    }
}
