namespace OblaLio
{
    using Collections;
    using Geometry;
    using System.Collections.Generic;

    /// <summary>
    /// Represents a control at the location where 2 or more <see cref="IBeamPoint"/>s are coincident with one or more <see cref="INominalFace"/>s and/or <see cref="IEdgePoint"/>s. It ensures that moves of this shared vertex apply to all entities of which it is a part.
    /// </summary>
    public class SharedBeamVertexConnection : Evaluation, ISharedBeamVertexConnection
    {
        private CachedDataState cachedDataState;

        /// <summary>
        /// Internal constructor.
        /// </summary>
        protected internal SharedBeamVertexConnection(IEvalContext context, ISharedBeamVertexConnectionDef def) : base(context, def) { }

        /// <summary>
        /// Creates an occurrence of this evaluation.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences are only built under transform instances; any other instance kind fails
            // this cast with InvalidCastException.
            return new SharedBeamVertexConnectionOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Records the update state for this evaluation.
        /// </summary>
        public void RecordUpdateState(IUpdateState state)
        {
            // The base state goes in first. Then every member's state is added, so a change to any
            // beam point, edge point or face marks this control as out of date.
            base.RecordUpdateState(state);
            foreach (IBeamPoint bP in BeamPoints)
            {
                state.AddState(bP.UpdateState);
            }
            foreach (IEdgePoint eP in EdgePoints)
            {
                state.AddState(eP.UpdateState);
            }
            foreach (INominalFace face in Faces)
            {
                state.AddState(face.UpdateState);
            }
        }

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
        public IPart Parent { get { return ((IPart)(base.Parent)); } set { base.Parent = value; } }
        /// <summary>
        /// Checks that the cached data for this evaluation is up to date.
        /// </summary>
        protected void CheckUpdate()
        {
            cachedDataState.CheckUpdate(this);
        }

        /// <summary>
        /// Updates this evaluation.
        /// </summary>
        public void Update()
        {
            base.Update();
        }

        /// <summary>
        /// Creates an instance of <see cref="ISharedBeamVertexConnection"/>. 
        /// </summary>
        /// <param name="parent"> Part in which to create the control. </param>
        /// <param name="beamPoints"> The list of beam points to include in the control. The beam points must exist in parent. May be <see langword="null"/>.</param>
        /// <param name="faces"> The list of NominalFaces to include in the control. Must belong to the same Part as the beam point. May be <see langword="null"/>.</param>
        /// <param name="edgePoints"> The list of EdgePoints to include in the control. Must belong to the same parent as the beam point. May be <see langword="null"/>.</param>
        /// <param name="tol"> Tolerance over which beam points or edge points will be considered connected. </param>
        /// <returns> Returns the created control. </returns>
        public static ISharedBeamVertexConnection Create(IPart parent, ICollection<IBeamPoint> beamPoints, ICollection<INominalFace> faces, ICollection<IEdgePoint> edgePoints, double tol)
        {
            Argument.IsNotNull("parent", parent);
            // The definition is always created in the master part, even when parent is an
            // occurrence.
            IPart master = (IPart)Occurrence.GetMaster(parent);
            // A null collection is passed on as null monikers rather than an empty set, so each
            // kind of member is optional.
            ISharedBeamVertexConnection evaluation = new SharedBeamVertexConnectionDef(master.Definition, beamPoints != null ? Evaluation.GetMonikers(beamPoints) : null, faces != null ? Evaluation.GetMonikers(faces) : null, edgePoints != null ? Evaluation.GetMonikers(edgePoints) : null, tol).GetEvaluation(master.Context);
            // This maps the master-level control back into the occurrence given by the caller.
            return Occurrence.GetEquivalentOccurrence<ISharedBeamVertexConnection>(parent, evaluation);
        }

        /// <summary>
        /// Returns the control containing the specified beam point.
        /// </summary>
        public static ISharedBeamVertexConnection GetControl(IBeamPoint beamPoint)
        {
            // A null or deleted beam point gives null instead of throwing.
            if (beamPoint == null || beamPoint.IsDeleted)
                return null;
            // Controls are children of the root part above the master's owning part, so the search
            // starts there and not at the point's own part.
            IPart part = (IPart)Occurrence.GetMaster(beamPoint).GetParent<IPart>().Parent.RootPart;
            foreach (ISharedBeamVertexConnection control in part.GetChildren<ISharedBeamVertexConnection>())
            {
                // The first matching control wins, so a beam point is expected to belong to at
                // most one control.
                if (control.BeamPoints.Contains(beamPoint))
                    return (ISharedBeamVertexConnection)Occurrence.GetEquivalentOccurrence(beamPoint, control);
            }
            return null;
        }

        /// <summary>
        /// Returns all controls containing the specified NominalFace.
        /// </summary>
        public static ICollection<ISharedBeamVertexConnection> GetControls(INominalFace face)
        {
            // This returns null, not an empty list, for a null or deleted face. Callers must
            // handle both null and empty.
            if (face == null || face.IsDeleted)
                return null;
            IPart part = Occurrence.GetMaster(face).GetParent<IPart>().Parent.RootPart;
            ICollection<ISharedBeamVertexConnection> controls = new List<ISharedBeamVertexConnection>();
            // A face may lie in several controls, so every match is collected rather than only the
            // first.
            foreach (ISharedBeamVertexConnection control in part.GetChildren<ISharedBeamVertexConnection>())
            {
                if (control.Faces.Contains(face))
                    controls.Add((ISharedBeamVertexConnection)Occurrence.GetEquivalentOccurrence(face, control));
            }
            return controls;
        }

        /// <summary>
        /// Returns the control containing the specified EdgePoint.
        /// </summary>
        public static ISharedBeamVertexConnection GetControl(IEdgePoint edgePoint)
        {
            // This follows the same rules as the beam point lookup: null for a null or deleted
            // point, and the first match wins.
            if (edgePoint == null || edgePoint.IsDeleted)
                return null;
            IPart part = (IPart)Occurrence.GetMaster(edgePoint).GetParent<IPart>().Parent.RootPart;
            foreach (ISharedBeamVertexConnection control in part.GetChildren<ISharedBeamVertexConnection>())
            {
                if (control.EdgePoints.Contains(edgePoint))
                    return (ISharedBeamVertexConnection)Occurrence.GetEquivalentOccurrence(edgePoint, control);
            }
            return null;
        }

        /// <summary>
        /// Returns the control containing the specified master beam point.
        /// </summary>
        public static ISharedBeamVertexConnection GetControl(IPart rootPart, IBeamPoint beamPoint)
        {
            // Unlike the single-argument overloads, this skips the master and root lookup.
            // rootPart must be non-null and beamPoint a master point, or nothing matches.
            if (beamPoint == null || beamPoint.IsDeleted)
                return null;
            foreach (ISharedBeamVertexConnection control in rootPart.GetChildren<ISharedBeamVertexConnection>())
            {
                if (control.BeamPoints.Contains(beamPoint))
                    return (ISharedBeamVertexConnection)Occurrence.GetEquivalentOccurrence(beamPoint, control);
            }
            return null;
        }

        /// <summary>
        /// Returns all controls containing the specified master NominalFace.
        /// </summary>
        public static ICollection<ISharedBeamVertexConnection> GetControls(IPart rootPart, INominalFace face)
        {
            // This returns null for a null or deleted face, and an empty list when no control
            // holds it.
            if (face == null || face.IsDeleted)
                return null;

            ICollection<ISharedBeamVertexConnection> controls = new List<ISharedBeamVertexConnection>();
            foreach (ISharedBeamVertexConnection control in rootPart.GetChildren<ISharedBeamVertexConnection>())
            {
                if (control.Faces.Contains(face))
                    controls.Add((ISharedBeamVertexConnection)Occurrence.GetEquivalentOccurrence(face, control));
            }
            return controls;
        }

        /// <summary>
        /// Returns the control containing the specified master EdgePoint.
        /// </summary>
        public static ISharedBeamVertexConnection GetControl(IPart rootPart, IEdgePoint edgePoint)
        {
            if (edgePoint == null || edgePoint.IsDeleted)
                return null;
            foreach (ISharedBeamVertexConnection control in rootPart.GetChildren<ISharedBeamVertexConnection>())
            {
                if (control.EdgePoints.Contains(edgePoint))
                    return (ISharedBeamVertexConnection)Occurrence.GetEquivalentOccurrence(edgePoint, control);
            }
            return null;
        }

        /// <summary>
        /// A collection containing all the <see cref="IBeamPoint"/>s that are shared by the control.
        /// </summary>
        public ICollection<IBeamPoint> BeamPoints
        {
            // The members are resolved from the definition's monikers on every read. Loops should
            // take one local copy instead of reading the property repeatedly.
            get { return CollectionHelper.CreateNonNull<IBeamPoint>(EvalContext.GetEvaluations<IBeamPoint>(Context, Definition.BeamPoints)); }
        }
        /// <summary>
        /// Remove a collection of beam points from this control. 
        /// </summary>
        /// <param name="beamPoints"> A collection of beam points to remove. </param>
        public void RemoveBeamPoints(ICollection<IBeamPoint> beamPoints)
        {
            // Removal edits the shared definition, so it affects every occurrence of this control.
            Definition.RemoveBeamPoints(Evaluation.GetMonikers(beamPoints));
        }

        /// <summary>
        /// A collection containing all the <see cref="IEdgePoint"/>s that are shared by the control.
        /// </summary>
        public ICollection<IEdgePoint> EdgePoints
        {
            get { return CollectionHelper.CreateNonNull<IEdgePoint>(EvalContext.GetEvaluations<IEdgePoint>(Context, Definition.EdgePoints)); }
        }
        /// <summary>
        /// Remove a collection of edge points from this control. 
        /// </summary>
        /// <param name="edgePoints"> A collection of edge points to remove. </param>
        public void RemoveEdgePoints(ICollection<IEdgePoint> edgePoints)
        {
            Definition.RemoveEdgePoints(Evaluation.GetMonikers(edgePoints));
        }

        /// <summary>
        /// A collection containing all the <see cref="INominalFace"/>s that have an <see cref="IBeamPoint"/> constrained to lie on a face.
        /// </summary>
        public ICollection<INominalFace> Faces
        {
            get { return CollectionHelper.CreateNonNull<INominalFace>(EvalContext.GetEvaluations<INominalFace>(Context, Definition.Faces)); }
        }

        /// <summary>
        /// Returns the parent parts of all beam points that are in this vertex.
        /// </summary>
        public ICollection<IEvaluation> GetConnectedEntities()
        {
            // Points contribute their parent, but faces contribute themselves. Two points on one
            // parent add that parent twice, because nothing removes duplicates.
            ICollection<IEvaluation> connectedParts = new List<IEvaluation>();
            foreach (var beamPoint in BeamPoints)
                connectedParts.Add(beamPoint.Parent);
            foreach (var edgePoint in EdgePoints)
                connectedParts.Add(edgePoint.Parent);
            foreach (var face in Faces)
                connectedParts.Add(face);
            return connectedParts;
        }

        /// <summary>
        /// Returns the points and faces themselves, in the order beam points, edge points, faces.
        /// </summary>
        public ICollection<IEvaluation> GetSharedEntities()
        {
            ICollection<IEvaluation> connectedParts = new List<IEvaluation>();
            foreach (var beamPoint in BeamPoints)
                connectedParts.Add(beamPoint);
            foreach (var edgePoint in EdgePoints)
                connectedParts.Add(edgePoint);
            foreach (var face in Faces)
                connectedParts.Add(face);
            return connectedParts;
        }

        /// <summary>
        /// Remove a collection of faces from this control
        /// </summary>
        /// <param name="faces">A collection of faces to remove. </param>
        public void RemoveFaces(ICollection<INominalFace> faces)
        {
            Definition.RemoveFaces(Evaluation.GetMonikers(faces));
        }

        /// <summary>
        /// Location at which beam point are connected
        /// </summary>
        public Point3D Location
        {
            get
            {
                // This is read once into a local so the monikers are resolved only a single time.
                ICollection<IBeamPoint> beamPoints = BeamPoints;
                // The first beam point stands for the vertex. With no beam points the result is
                // the origin, which looks the same as a real vertex at the origin.
                if (beamPoints.Count > 0)
                    return CollectionHelper.GetFirstMember(beamPoints).Point;
                return Point3D.Origin;
            }
        }

        /// <summary>
        /// Tolerance for point entities
        /// </summary>
        public double Tolerance
        {
            get { return this.Definition.Tolerance; }
        }
    }
}
