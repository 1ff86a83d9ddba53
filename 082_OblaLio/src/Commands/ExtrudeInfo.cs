using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Sketch;
using OblaLio.UserInterface;
using ISolidBody = OblaLio.Modeler.ISolidBody;

namespace OblaLio.Commands
{
    /// <summary>
    /// Serves as a replacement for the Tracker used by Modeler for pull operations.
    /// **Changes**
    /// Since it is a class (and not a struct like a tracker), we can add/remove any relevant
    /// information rather than worry about convenience methods needed for the ModelerPullHelper.
    /// </summary>
    public class ExtrudeInfo
    {
        #region Constructors
        /// <summary>
        /// Creates a new extrude information instance.
        /// </summary>
        /// <param name="affectedBody">The original nominal body from which we will extrude a face.</param>
        /// <param name="sourceBody">If we are merging two sheets, this is the other nominal body.</param>
        /// <param name="solidBody">The extruded solid body.</param>
        /// <param name="tracker">The tracker used to track the extrusion.</param>
        public ExtrudeInfo(INominalBody affectedBody, INominalBody sourceBody, ISolidBody solidBody,
                           CopyTracker tracker)
        {
            this.affectedBody = affectedBody;
            this.sourceBody = sourceBody;
            this.solidBody = solidBody;
            this.tracker = tracker;
            // Edges to delete are grouped per face so a single face's entries can be dropped with
            // RemoveEdgeToDelete(face).
            this.edgesToDelete = new MultiValueDictionary<IFace, IEdge>();
            this.smoothEdgeGroups = new List<SmoothEdgeGroup>();
            this.snapSurface = null;
        }
        #endregion

        #region Fields

        private readonly INominalBody affectedBody;
        private readonly INominalBody sourceBody;

        // Management of Modeler body (extruded body + possibly merged)
        private ISolidBody solidBody;

        // Track the extruded body
        private ISolidBody extrusion;
        private readonly CopyTracker tracker;
        private readonly IMultiValueDictionary<IFace, IEdge> edgesToDelete;

        // Face/Edge knowledge
        private INominalFace sourceFace;
        /// <summary>
        /// Maps IDesignEdge into Modeler edges, the mapping is current only when the face is hooked.
        /// </summary>
        public IDictionary<IDesignEdge, IEdge> SourceModelerEdges { get; } = new Dictionary<IDesignEdge, IEdge>();
        private readonly List<SmoothEdgeGroup> smoothEdgeGroups;

        // Extrusion information
        private double height;
        private ISurface snapSurface;
        #endregion
        
        #region AdditionalPullInformation

        /// <summary>
        /// Adds a new edge to delete for a given face.
        /// </summary>
        /// <param name="face">The face where the edge contains a tengent curvature.</param>
        /// <param name="edge">The edge.</param>
        public void AddEdgeToDelete(IFace face, IEdge edge)
        {
            edgesToDelete.Add(face, edge);
        }

        /// <summary>
        /// Removes an edge to delete for a given face.
        /// </summary>
        /// <param name="face">The face where the edge was contained.</param>
        /// <param name="edge">The edge.</param>
        public void RemoveEdgeToDelete(IFace face, IEdge edge)
        {
            edgesToDelete.Remove(face, edge);
        }

        /// <summary>
        /// Removes all edges to delete for this face.
        /// </summary>
        /// <param name="face">The face to clear.</param>
        public void RemoveEdgeToDelete(IFace face)
        {
            edgesToDelete.RemoveKey(face);
        }

        /// <summary>
        /// Total number of edges to delete
        /// </summary>
        public int EdgesToDeleteCount
        {
            get
            {
                // Sums the edges over all faces; a face added with no edges counts zero, and an
                // edge stored under two faces counts twice.
                int count = 0;
                foreach (KeyValuePair<IFace, ICollection<IEdge>> keyValue in edgesToDelete)
                    count += keyValue.Value.Count;
                return count;
            }
        }

        #region CursorInfo

        /// <summary>
        /// Only used for cursors, all the other face/edge information comes from 
        /// Modeler's pull results.
        /// </summary>
        public IMultiValueDictionary<IFace, IEdge> EdgesToDelete { get { return edgesToDelete; } }
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Returns the created Nominal body, this is null until the extrude completes.
        /// </summary>
        public INominalBody CreatedBody { get; set; }

        /// <summary>
        /// The nominal body affected by the extrude.
        /// </summary>
        public INominalBody AffectedBody
        {
            get { return affectedBody; }
        }

        /// <summary>
        /// Maintains the modeler's extrude copy.
        /// </summary>
        public ISolidBody Body
        {
            get { return solidBody; }
        }

        public void RetireBody()
        {
            // Disposes the Modeler body and clears the reference, so a second call does nothing
            // and Body returns null afterwards.
            if (solidBody != null)
                solidBody.Dispose();
            solidBody = null;
        }

        /// <summary>
        /// The ISolidBody of the extrude.
        /// This is useful when using the same instance of Extrude many types.
        /// </summary>
        public ISolidBody Extrusion
        {
            get { return extrusion; }
            set { extrusion = value; }
        }

        /// <summary>
        /// Determins the height of the extrude.
        /// </summary>
        public double Height
        {
            get { return height; }
            set { height = value; }
        }

        /// <summary>
        /// Obtains the tracker for this operation, 
        /// the tracker is part of the Copy tracker but
        /// there are situations where a Copy tracker doesn't contain 
        /// any copy map for this body alone.
        /// </summary>
        public CopyTracker Tracker
        {
            get { return tracker; }
        }

        #region CursorInfo
        /// <summary>
        /// Obtains the faces that are part of the extrusion operation.
        /// </summary>
        public ICollection<IFace> AllFaces
        {
            // Returns the dictionary's live key collection, so faces added or removed later show
            // through it.
            get { return edgesToDelete.Keys; }
        }

        /// <summary>
        /// Obtains the edges to delete.
        /// </summary>
        public ICollection<IEdge> FaceEdges(IFace face)
        {
            // Entries come only through AddEdgeToDelete, so this holds just what callers recorded
            // for the face.
            return edgesToDelete.GetValues(face);
        }

        /// <summary>
        /// Get the base face (on which the operation is applied).
        /// </summary>
        public IFace SourceModelerFace { get; private set; }
        /// <summary>
        /// Get and sets the source face (the base face to which the operation
        /// is applied).
        /// </summary>
        public INominalFace SourceFace
        {
            get
            {
                return sourceFace;
            }
            set
            {
                sourceFace = value;
                // The edge map is rebuilt on every assignment, so it only ever holds edges of the
                // current source face; assigning null empties it but leaves SourceModelerFace at
                // its previous value.
                SourceModelerEdges.Clear();
                if (value != null)
                {
                    // The face is cast to IDesignFace, so a source face that does not implement it
                    // throws here rather than being skipped.
                    SourceModelerFace = ((IDesignFace)value).ModelerFace;
                    foreach (INominalEdge edge in value.Edges)
                        SourceModelerEdges[(IDesignEdge)edge] = ((IDesignEdge)edge).ModelerEdge;
                }
            }
        }
        /// <summary>
        /// The snap surface is used when the main extruded face has a 1:Many slice.
        /// </summary>
        public ISurface SnapSurface
        {
            get { return snapSurface; }
            set { snapSurface = value; }
        }
        /// <summary>
        /// Obtains the source that is used for the extruding operation.
        /// This is useful for backward directions. The source body is the one
        /// we use to get the extrusion profile path.
        /// </summary>
        public INominalBody SourceBody
        {
            get { return sourceBody; }
        }

        /// <summary>
        /// Get the list of smooth edge groups.
        /// </summary>
        public IList<SmoothEdgeGroup> SmoothEdgeGroups
        {
            get
            {
                return smoothEdgeGroups;
            }
        }

        /// <summary>
        /// Stores smooth edges from the source face adjacent to the affected 
        /// face. This is only used when an extrude is cancelled and we need to
        /// cleanup the affected body after it was altered during the preview.
        /// **Caution**: this function doesn't test for validaty of the source face.
        /// </summary>
        public void StoreSmoothEdges(IFace affectedFace)
        {
            // A deleted source face adds no group; the cast gives null for a face without
            // IDeleteStateProvider, and a null SourceFace throws here too.
            if ((SourceFace as IDeleteStateProvider).IsDeleted)
                return;
            // The edges come from the source face's current Modeler face, not from
            // SourceModelerEdges, so they reflect the body as altered by the preview.
            var sourceModelerFace = ((IDesignFace)SourceFace).ModelerFace;
            SmoothEdgeHelper.AddGroup(smoothEdgeGroups, AffectedBody, affectedFace,
                                      sourceModelerFace.Edges);
        }
        #endregion
        #endregion
    }
}
