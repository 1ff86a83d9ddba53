namespace OblaLio
{
    using Geometry;
    using System.Collections.Generic;

    /// <summary>
    /// Represents an occurrence of a shared beam vertex connection.
    /// </summary>
    public class SharedBeamVertexConnectionOcc : TransformOcc, ISharedBeamVertexConnectionOcc
    {
        /// <summary>
        /// Constructs an occurrence.
        /// </summary>
        public SharedBeamVertexConnectionOcc(ITransformInstance instance, ISharedBeamVertexConnection original) : base(instance, original) { }

        /// <summary>
        /// Gets the evaluation from which this occurrence initially derives (e.g. is copied).
        /// </summary>
        public ISharedBeamVertexConnection Original { get { return ((ISharedBeamVertexConnection)(base.Original)); } }
        /// <summary>
        /// Gets the master evaluation for the current occurrence.
        /// </summary>
        public ISharedBeamVertexConnection Master { get { return ((ISharedBeamVertexConnection)(base.Master)); } }
        /// <summary>
        /// Gets a target moniker from the specified context.
        /// </summary>
        public IMoniker<ISharedBeamVertexConnection> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ISharedBeamVertexConnection>(sourceContext);
        }

        /// <summary>
        /// Gets the <see cref="IMoniker{ISharedBeamVertexConnection}"/>.
        /// </summary>
        public IMoniker<ISharedBeamVertexConnection> Moniker
        {
            get { return GetMoniker<ISharedBeamVertexConnection>(Context); }
        }

        /// <summary>
        /// Gets the instance of <see cref="ISharedBeamVertexConnectionDef"/> that defines the evaluation.
        /// </summary>
        public ISharedBeamVertexConnectionDef Definition { get { return ((ISharedBeamVertexConnectionDef)(base.Definition)); } }
        /// <summary>
        /// Specifies the part to which the evaluation belongs.
        /// </summary>
        public IPart Parent { get { return ((IPart)(base.Parent)); } set { throw Occurrence.ErrorNotSupported; } }
        /// <summary>
        /// Creates an occurrence of this evaluation.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nested occurrences also require a transform instance, or this cast fails.
            return new SharedBeamVertexConnectionOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// A collection containing all the <see cref="IBeamPoint"/>s that are shared by the control and that belong to the occurrence.
        /// </summary>
        public ICollection<IBeamPoint> BeamPoints
        {
            // The original's members are mapped into this occurrence, so the results belong to
            // this instance rather than the master.
            get { return GetOccurrences(Original.BeamPoints); }
        }
        /// <summary>
        /// Remove a collection of beam points from this control. 
        /// </summary>
        /// <param name="beamPoints"> A collection of beam points to remove. </param>
        public void RemoveBeamPoints(ICollection<IBeamPoint> beamPoints)
        {
            // This is forwarded to the original, so removing through one occurrence removes the
            // points from the shared definition and from all other occurrences.
            Original.RemoveBeamPoints(beamPoints);
        }

        /// <summary>
        /// A collection containing all the <see cref="IEdgePoint"/>s that are shared by the control and that belong to the occurrence.
        /// </summary>
        public ICollection<IEdgePoint> EdgePoints
        {
            get { return GetOccurrences(Original.EdgePoints); }
        }
        /// <summary>
        /// Remove a collection of edge points from this control. 
        /// </summary>
        /// <param name="edgePoints"> A collection of edge points to remove. </param>
        public void RemoveEdgePoints(ICollection<IEdgePoint> edgePoints)
        {
            // This is forwarded to the original and changes every occurrence that shares its
            // definition.
            Original.RemoveEdgePoints(edgePoints);
        }

        /// <summary>
        /// A collection containing all the <see cref="INominalFace"/>s that have an <see cref="IBeamPoint"/> constrained to lie on a face, and that belong to the occurrence.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get { return GetOccurrences(Original.Faces); }
        }

        /// <summary>
        /// Returns the parent parts of all beam points that are in this vertex and that belong to the occurrence.
        /// </summary>
        public ICollection<IEvaluation> GetConnectedEntities()
        {
            // The original builds the list first, and the list is then mapped into this
            // occurrence, keeping the original's order and any duplicates.
            return GetOccurrences(Original.GetConnectedEntities());
        }

        /// <summary>
        /// Returns all shared entities involved in the vertex and that belong to the occurrence.
        /// </summary>
        public ICollection<IEvaluation> GetSharedEntities()
        {
            return GetOccurrences(Original.GetSharedEntities());
        }

        /// <summary>
        /// Remove a collection of faces from this control. 
        /// </summary>
        /// <param name="faces">A collection of faces to remove. </param>
        public void RemoveFaces(ICollection<INominalFace> faces)
        {
            // Faces removed here leave the shared definition, not just this occurrence.
            Original.RemoveFaces(faces);
        }

        /// <summary>
        /// Location at which beam point are connected
        /// </summary>
        public Point3D Location { get { return TransformFromMaster * Master.Location; } }
        /// <summary>
        /// Tolerance for point entities
        /// </summary>
        public double Tolerance { get { return Original.Tolerance; } }
    }
}
