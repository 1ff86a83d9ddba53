/*
 * Presents one geometric face, plus an optional topological face, as a single face of a hybrid
 * body under its own hybrid-modeler key. Two static dictionaries form a registry shared by every
 * wrapper: one maps an underlying face's modeler and key value to a hybrid key, the other maps
 * that hybrid key to the wrapper. Callers obtain wrappers through Resolve, and the constructor
 * adds the registry entries, so each underlying face yields a single wrapper. Loops, edges,
 * adjacent faces, bounds, mass and containment are read from the topological face when one has
 * been assigned and otherwise from the geometric face, while surface and attribute queries go to
 * the geometric face. Every face, edge or loop handed back is re-wrapped through the matching
 * Resolve. Editing and intersection operations are not supported and throw.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    /// <summary>
    /// Both dictionaries are guarded by one lock, taken on geomKeyDictionary.
    /// </summary>
    public class HybridFace : IHybridFace
    {
        /// <summary>
        /// The body passed to every child Resolve call, so the loops, edges and adjacent faces
        /// returned by this face report the same hybrid body.
        /// </summary>
        internal HybridBody parent;
        /// <summary>
        /// Set once by the constructor and dereferenced there, so it must not be null. Most members
        /// delegate here unconditionally.
        /// </summary>
        internal IFace geomFace;
        /// <summary>
        /// Null until the TopoFace setter runs. Members test this field directly, not the TopoFace
        /// getter, so a deleted topological face is still consulted by them.
        /// </summary>
        internal IFace topoFace;
        /// <summary>
        /// Hybrid key issued by HybridModeler.AddTopology. It is the value stored in
        /// geomKeyDictionary and the key into hybridKeyDictionary.
        /// </summary>
        protected int key;

        protected HybridFace(HybridBody parent, IFace geomFace)
        {
            this.parent = parent;
            this.geomFace = geomFace;
            // The key is obtained before the lock is taken, and the registry writes below depend
            // on it.
            key = HybridModeler.Instance.AddTopology(this);
            // Packs the modeler into the high 32 bits and the key value into the low bits; for
            // example, modeler 2 and value 5 give 0x0000000200000005, so equal values from
            // different modelers stay distinct.
            long index = ((long)geomFace.Key.Modeler << 32 | geomFace.Key.Value);
            // Both dictionaries are written under this one lock, so a reader never sees a key
            // without its wrapper.
            lock (geomKeyDictionary)
            {
                // The indexer overwrites any earlier mapping for the same underlying face rather
                // than throwing as Add would.
                geomKeyDictionary[index] = key;
                hybridKeyDictionary[key] = this;
            }
        }

        /// <summary>
        /// Static and shared with every subclass instance, such as HybridSubDFace. This class only
        /// adds or overwrites entries.
        /// </summary>
        protected static Dictionary<long, int> geomKeyDictionary = new Dictionary<long, int>();
        /// <summary>
        /// Looked up by the hybrid key held in the other dictionary, or directly by Resolve(int).
        /// </summary>
        protected static Dictionary<int, HybridFace> hybridKeyDictionary = new Dictionary<int, HybridFace>();

        /// <summary>
        /// Returns the existing wrapper for an underlying face, or creates one. Creating a wrapper
        /// registers it through the constructor, so repeated calls for the same face return the
        /// same instance. The lookup and creation run under the same lock as the writes.
        /// Subdivision faces get the HybridSubDFace subtype.
        /// </summary>
        public static HybridFace Resolve(HybridBody parent, IFace geomFace)
        {
            long index = ((long)geomFace.Key.Modeler << 32 | geomFace.Key.Value);
            lock (geomKeyDictionary)
            {
                // Two-step lookup: first the underlying face to the hybrid key, then the hybrid
                // key to the wrapper.
                if (geomKeyDictionary.TryGetValue(index, out int key))
                {
                    // If the key is known but no wrapper is stored, control falls through and a
                    // new wrapper is built.
                    if (hybridKeyDictionary.TryGetValue(key, out HybridFace hybrid))
                        return hybrid;
                }
                // The subdivision check must come first; otherwise such faces would get the base
                // type. The constructors take this same lock again, which works because C# locks
                // are reentrant on the owning thread.
                if (geomFace is ISubDivFace g)
                    return new HybridSubDFace(parent, g);
                return new HybridFace(parent, geomFace);
            }
        }

        /// <summary>
        /// Lookup only: an unknown hybrid key yields null and nothing is created.
        /// </summary>
        public static HybridFace Resolve(int key)
        {
            lock (geomKeyDictionary)
            {
                if (hybridKeyDictionary.TryGetValue(key, out HybridFace hybrid))
                    return hybrid;
            }
            return null;
        }

        public IFace GeomFace => geomFace;

        public IFace TopoFace
        {
            get
            {
                // A deleted topological face is reported as null, although other members still use
                // the field.
                if (topoFace is object && !topoFace.IsDeleted)
                    return topoFace;
                return null;
            }
            set
            {
                // Assigning null fails here on value.Key, before topoFace changes.
                long index = ((long)value.Key.Modeler << 32 | value.Key.Value);
                lock (geomKeyDictionary)
                {
                    // Maps the topological face to this wrapper's key, so Resolve on that face
                    // returns this instance instead of building a second wrapper. Any mapping for
                    // a previously assigned topological face is left in place.
                    geomKeyDictionary[index] = key;
                    hybridKeyDictionary[key] = this;
                }
                topoFace = value;
            }
        }

        /// <summary>
        /// A new Key is built on each call from the hybrid key and the HybridModeler tag. It is
        /// never the underlying face's key.
        /// </summary>
        public Key<IFace> Key => new Key<IFace>(key, ModelerImplementation.HybridModeler);

        public IBodyWithFaces Body => parent;

        public bool IsNurbs => geomFace.IsNurbs;

        public bool IsRotational => geomFace.IsRotational;

        public bool IsOffset => geomFace.IsOffset;

        public bool IsRuledSurface => geomFace.IsRuledSurface;

        public bool IsReversed => geomFace.IsReversed;

        /// <summary>
        /// Writes only to the geometric face, unlike SetAttribute, which also updates the
        /// topological face.
        /// </summary>
        public bool NativeFillet { get => geomFace.NativeFillet; set => geomFace.NativeFillet = value; }

        public IFaceGeometry Geometry => geomFace.Geometry;

        /// <summary>
        /// A new list is built on each call. Its source depends only on whether the topoFace field
        /// is set, and each loop is wrapped through HybridLoop.Resolve with this body.
        /// </summary>
        public System.Collections.Generic.ICollection<ILoop> Loops
        {
            get
            {
                List<ILoop> list = new List<ILoop>();
                if (topoFace is object)
                {
                    foreach (var loop in topoFace.Loops)
                    {
                        list.Add(HybridLoop.Resolve(parent, loop));
                    }
                }
                else
                {
                    foreach (var loop in geomFace.Loops)
                    {
                        list.Add(HybridLoop.Resolve(parent, loop));
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Same source choice as Loops, so edges come from the topological face once one is
        /// assigned.
        /// </summary>
        public ICollection<IEdge> Edges
        {
            get
            {
                List<IEdge> list = new List<IEdge>();
                if (topoFace is object)
                {
                    foreach (var edge in topoFace.Edges)
                    {
                        list.Add(HybridEdge.Resolve(parent, edge));
                    }
                }
                else
                {
                    foreach (var edge in geomFace.Edges)
                    {
                        list.Add(HybridEdge.Resolve(parent, edge));
                    }
                }
                return list;
            }
        }

        public int RGB { get => geomFace.RGB; set => geomFace.RGB = value; }

        public double Transparency { get => geomFace.Transparency; set => geomFace.Transparency = value; }

        /// <summary>
        /// Neighbours are wrapped through Resolve, so an underlying face seen before returns its
        /// existing wrapper.
        /// </summary>
        public ICollection<IFace> AdjacentFaces
        {
            get
            {
                List<IFace> list = new List<IFace>();
                if (topoFace is object)
                {
                    foreach (var f in topoFace.AdjacentFaces)
                    {
                        list.Add(Resolve(parent, f));
                    }
                }
                else
                {
                    foreach (var f in geomFace.AdjacentFaces)
                    {
                        list.Add(Resolve(parent, f));
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Area and the properties below come from the geometric face even when a topological face
        /// is set.
        /// </summary>
        public double Area => geomFace.Area;

        public IFilletInfo FilletInfo { get => geomFace.FilletInfo; set => geomFace.FilletInfo = value; }

        /// <summary>
        /// Reflects only the geometric face. A deleted topological face does not make this true.
        /// </summary>
        public bool IsDeleted => geomFace.IsDeleted;

        [Obsolete]
        public IModel Model => geomFace.Model;

        public BoxUV BoxUV => geomFace.BoxUV;

        public ITrimmedCurve SweepPath => geomFace.SweepPath;

        public ITrimmedCurve SweepProfile => geomFace.SweepProfile;

        public SurfaceType SurfaceType => geomFace.SurfaceType;

        public bool IsAnalytic => geomFace.IsAnalytic;

        public UV<bool> IsRuled => geomFace.IsRuled;

        public UorV IsDevelopable => geomFace.IsDevelopable;

        public int Priority => geomFace.Priority;

        public IParameterization ParameterizationU => geomFace.ParameterizationU;

        public IParameterization ParameterizationV => geomFace.ParameterizationV;

        public UV<IParameterization> Parameterization => geomFace.Parameterization;

        public UV<Bounds<bool>> IsSingular => geomFace.IsSingular;

        public ICollection<double> DiscontinuitiesU => geomFace.DiscontinuitiesU;

        public ICollection<double> DiscontinuitiesV => geomFace.DiscontinuitiesV;

        public ISurface Surface => geomFace.Surface;

        /// <summary>
        /// The explicit interface members repeat Body and Key for ITopology so both interfaces
        /// report the hybrid identity.
        /// </summary>
        IBody ITopology.Body => parent;

        Key<ITopology> ITopology.Key => new Key<ITopology>(key, ModelerImplementation.HybridModeler);

        /// <summary>
        /// The "as" casts here and below yield null if geomFace lacks the interface, and the call
        /// then throws NullReferenceException.
        /// </summary>
        IGeometry IHasGeometry.Geometry => (geomFace as IHasGeometry).Geometry;

        /// <summary>
        /// This and every member that only throws NotSupportedException leave both underlying faces
        /// untouched.
        /// </summary>
        public void AddKnot(ParamUV param, UorV uorV, int multiplicity, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public int CheckFaults(out string faultsMessage)
        {
            return geomFace.CheckFaults(out faultsMessage);
        }

        public void CheckVentFace()
        {
            geomFace.CheckVentFace();
        }

        public GeometryComparison CompareGeometry(IHasGeometry otherGeom)
        {
            return geomFace.CompareGeometry(otherGeom);
        }

        public bool ContainsCurve(ITrimmedCurve curve, bool partialOk)
        {
            return geomFace.ContainsCurve(curve, partialOk);
        }

        public bool ContainsParam(ParamUV param)
        {
            return geomFace.ContainsParam(param);
        }

        public bool ContainsPoint(Point3D point)
        {
            return geomFace.ContainsPoint(point);
        }

        public ISolidBody ConvertToSpline()
        {
            throw new NotSupportedException();
        }

        public bool ConvertToSplineInPlace(ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public Point3D[] CreatePointGrid(int numU, int numV)
        {
            throw new NotSupportedException();
        }

        public string DebugToString()
        {
            throw new NotSupportedException();
        }

        public void DebugWrite()
        {
            throw new NotSupportedException();
        }

        public ISurfaceEvaluation EvalProportion(double proportionU, double proportionV)
        {
            return geomFace.EvalProportion(proportionU, proportionV);
        }

        public ISurfaceEvaluation Evaluate(ParamUV param)
        {
            // Relies on geomFace implementing IHasSurface. Evaluation uses the geometric face
            // only.
            return (geomFace as IHasSurface).Evaluate(param);
        }

        public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
        {
            return geomFace.EvaluateMath(param);
        }

        public bool ExtractIsoParamCurve(UorV dir, double param, out IList<ITrimmedCurve> isoCurves)
        {
            isoCurves = null;
            return geomFace.ExtractIsoParamCurve(dir, param, out isoCurves);
        }

        /// <summary>
        /// Expects a HybridEdge. The topological edge is used only when it exists and touches as
        /// many faces as the geometric edge; otherwise the geometric edge is used. For example,
        /// with faces {A, B} on the edge and this face wrapping A, B is returned wrapped.
        /// </summary>
        public IFace GetAdjacentFace(IEdge edge)
        {
            bool useTopoEdge = false;
            if ((edge as HybridEdge).TopoEdge is object && (edge as HybridEdge).TopoEdge.Faces.Count == (edge as HybridEdge).GeomEdge.Faces.Count)
                useTopoEdge = true;
            var ee = useTopoEdge ? (edge as HybridEdge).TopoEdge : (edge as HybridEdge).GeomEdge;
            IFace face = null;
            foreach (var f in ee.Faces)
            {
                // Skips both of this face's underlying faces. The TopoFace getter is null for a
                // deleted topological face, so only the geometric face is skipped in that case.
                if (f != GeomFace && f != TopoFace)
                {
                    face = f; break;
                }
            }
            // Null when the edge touches no other face; otherwise the neighbour is re-wrapped.
            if (face is object)
                face = Resolve(parent, face);
            return face;
        }

        public ILoop GetAdjacentLoop(IEdge edge)
        {
            // The direct cast throws InvalidCastException for an edge that is not a HybridEdge.
            // Only the geometric edge and face take part.
            IEdge innerEdge = ((HybridEdge)edge).geomEdge;
            ILoop loop = geomFace.GetAdjacentLoop(innerEdge);
            if (loop is object)
                return HybridLoop.Resolve(parent, loop);
            return null;
        }

        public string GetAttribute(AttributeType type)
        {
            return geomFace.GetAttribute(type);
        }

        public Box GetBoundingBox(Matrix transf)
        {
            // Bounds, centre of mass, containment and extremes prefer the topological face when it
            // is assigned.
            if (topoFace is object)
                return topoFace.GetBoundingBox(transf);
            return geomFace.GetBoundingBox(transf);
        }

        public Point3D GetCenterOfMass()
        {
            if (topoFace is object)
                return topoFace.GetCenterOfMass();
            return geomFace.GetCenterOfMass();
        }

        public Point3D GetCenterOfMass(out IList<Pair<double, Direction>> principalMomentsAndAxes)
        {
            if (topoFace is object)
                return topoFace.GetCenterOfMass(out principalMomentsAndAxes);
            return geomFace.GetCenterOfMass(out principalMomentsAndAxes);
        }

        public ICollection<IEdge> GetCommonEdges(IFace anotherFace)
        {
            // Compares geometric faces only, so the other face must be a HybridFace. A null result
            // from the underlying call is passed on as null.
            IFace innerFace = ((HybridFace)anotherFace).geomFace;
            var edges = geomFace.GetCommonEdges(innerFace);
            if (edges is object)
            {
                List<IEdge> list = new List<IEdge>();
                foreach (var edge in edges)
                {
                    list.Add(HybridEdge.Resolve(parent, edge));
                }
                return list;
            }
            return null;
        }

        public Containment GetContainment(Point3D pt)
        {
            if (topoFace is object)
                return topoFace.GetContainment(pt);
            return geomFace.GetContainment(pt);
        }

        public double GetEdgesVerticesPrecision()
        {
            return geomFace.GetEdgesVerticesPrecision();
        }

        public ITopologyExtreme GetExtreme(IFrame frame)
        {
            if (topoFace is object)
                return topoFace.GetExtreme(frame);
            return geomFace.GetExtreme(frame);
        }

        public ICollection<IEdge> GetLaminarEdges()
        {
            // Laminar edges come from the geometric face alone, with the same null pass-through
            // and re-wrapping as GetCommonEdges.
            var edges = geomFace.GetLaminarEdges();
            if (edges is object)
            {
                List<IEdge> list = new List<IEdge>();
                foreach (var edge in edges)
                {
                    list.Add(HybridEdge.Resolve(parent, edge));
                }
                return list;
            }
            return null;
        }

        public NurbsSurfaceData GetNurbsData(bool needClamped)
        {
            return geomFace.GetNurbsData(needClamped);
        }

        public ICollection<ITrimmedCurve> GetSilhouetteEdges(Direction viewDirection)
        {
            return geomFace.GetSilhouetteEdges(viewDirection);
        }

        public bool GetSingularVertexFilletSupports(Point3D midPoint, out IFace left, out IFace right)
        {
            throw new NotSupportedException();
        }

        public IFace GetSupportFaceForTransition(ICollection<IFace> filletNeighbors)
        {
            throw new NotSupportedException();
        }

        public ITrimmedCurve GetUParamCurve(double v)
        {
            throw new NotSupportedException();
        }

        public OblaLio.Geometry.SurfaceHelper.uvGridRes GetUVgridCurve(UorV transversalGridDir, out IList<double> curvatures, out ITrimmedCurve gridCurve)
        {
            return geomFace.GetUVgridCurve(transversalGridDir, out curvatures, out gridCurve);
        }

        public void GetUVKnots(out IList<double> uKnots, out IList<double> vKnots)
        {
            throw new NotSupportedException();
        }

        public ITrimmedCurve GetVParamCurve(double u)
        {
            throw new NotSupportedException();
        }

        public bool HasOverlap(Matrix transform, IFace otherFace)
        {
            throw new NotSupportedException();
        }

        public bool ImprintConnectedCurves(ICollection<ITrimmedCurve> curves, double precision, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public bool ImprintCurve(ITrimmedCurve curve, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public ICollection<ISurfaceCurveIntPoint> IntersectCurve(ITrimmedCurve curve)
        {
            throw new NotSupportedException();
        }

        public ICollection<ISurfaceCurveIntPoint> IntersectCurves(IList<ITrimmedCurve> curves)
        {
            throw new NotSupportedException();
        }

        public ISurfaceSurfaceIntersection IntersectSurface(ISurface surface)
        {
            throw new NotSupportedException();
        }

        public bool IsAdjacent(IFace anotherFace)
        {
            IFace innerFace = ((HybridFace)anotherFace).geomFace;
            // Faces on different underlying bodies are reported as not adjacent without asking the
            // modeler.
            if (innerFace.Body != geomFace.Body)
                return false;
            return geomFace.IsAdjacent(innerFace);
        }

        public bool IsDisjoint(IFace anotherFace)
        {
            IFace innerFace = ((HybridFace)anotherFace).geomFace;
            // Faces on different underlying bodies count as disjoint without a modeler call.
            if (innerFace.Body != geomFace.Body)
                return true;
            return geomFace.IsDisjoint(innerFace);
        }

        public bool IsSliverFace(double tolerance)
        {
            return geomFace.IsSliverFace(tolerance);
        }

        public bool IsVentFace()
        {
            return geomFace.IsVentFace();
        }

        public void JournalArea(string journalName)
        {
            throw new NotSupportedException();
        }

        public bool OneAdjacentFace()
        {
            return geomFace.OneAdjacentFace();
        }

        public ICollection<ITrimmedCurve> ProjectCurveToSurface(ITrimmedCurve trimmedCurve, ITracker tracker)
        {
            return geomFace.ProjectCurveToSurface(trimmedCurve, tracker);
        }

        public ISurfaceEvaluation ProjectPoint(Point3D point)
        {
            return (geomFace as IHasSurface).ProjectPoint(point);
        }

        public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
        {
            return (geomFace as IHasSurface).ProjectPointToSurface(point);
        }

        public void RemoveAttributes(Traversal traversal)
        {
            geomFace.RemoveAttributes(traversal);
        }

        public bool RemoveInternalLoop(ILoop loop, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public bool RemoveInternalLoops(ICollection<ILoop> loops, ITracker tracker, ICollection<ILoop> errorLoops)
        {
            throw new NotSupportedException();
        }

        public GeometryRepairStatus Repair(double tol, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public void SetAttribute(AttributeType type, string value)
        {
            // Written to the geometric face first, then to the topological face if one is
            // assigned, so both carry the attribute.
            geomFace.SetAttribute(type, value);
            topoFace?.SetAttribute(type, value);
        }

        public bool Simplify(ISurface surface)
        {
            throw new NotSupportedException();
        }

        public bool Split(Point3D point, bool u_dir, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        public bool Split(Point3D point, bool u_dir, ITracker tracker, bool ignoreSlivers)
        {
            throw new NotSupportedException();
        }

        public ISurface SurfaceCreateTransformedCopy(Matrix trans)
        {
            return (geomFace as IHasSurface).SurfaceCreateTransformedCopy(trans);
        }

        public bool TightenPCurves(double tol)
        {
            throw new NotSupportedException();
        }

        public bool TrimSurfaceToFace()
        {
            throw new NotSupportedException();
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint)
        {
            // Relies on geomFace implementing IHasExtremePoints.
            return (geomFace as IHasExtremePoints).TryGetExtremePoint(dir1, dir2, dir3, out extremePoint);
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint)
        {
            return (geomFace as IHasExtremePoints).TryGetExtremePoint(dir1, dir2, dir3, modelerBehavior, out extremePoint);
        }

        public bool TryGetThreePointsOnCylinderEdge(IEdge cylinderEdge, out Point3D startPoint, out Point3D midPoint, out Point3D endPoint, out bool isClosed)
        {
            // Unwraps the HybridEdge to its geometric edge, which matches the geometric face
            // queried.
            IEdge innerEdge = ((HybridEdge)cylinderEdge).geomEdge;
            return geomFace.TryGetThreePointsOnCylinderEdge(innerEdge, out startPoint, out midPoint, out endPoint, out isClosed);
        }

        public bool TryOptimizeEdgesVerticesPrecision(ICollection<IEdgeGeometry> edgeGeometries, ICollection<IVertexGeometry> vertexGeometries, ITracker tracker)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// These explicit interface members forward generic geometry and surface access to the
        /// geometric face.
        /// </summary>
        TGeometry IHasGeometry.GetGeometry<TGeometry>()
        {
            return (geomFace as IHasGeometry).GetGeometry<TGeometry>();
        }

        TSurface IHasSurface.GetSurface<TSurface>()
        {
            return (geomFace as IHasSurface).GetSurface<TSurface>();
        }

        bool IHasGeometry.IsGeometry<TGeometry>()
        {
            return (geomFace as IHasGeometry).IsGeometry<TGeometry>();
        }

        Point3D ISpatial.ProjectPoint(Point3D point)
        {
            return (geomFace as ISpatial).ProjectPoint(point);
        }

        public bool HasAttribute(string attribName)
        {
            return geomFace.HasAttribute(attribName);
        }

        public string GetStringAttribute(string attribName, string defaultAttrib = null)
        {
            return geomFace.GetStringAttribute(attribName, defaultAttrib);
        }

        /// <summary>
        /// Written to both underlying faces, as SetAttribute.
        /// </summary>
        public bool SetStringAttribute(string attribName, string value)
        {
            // The topological face is written first, and its result is discarded. Only the
            // geometric face's result is returned.
            topoFace?.SetStringAttribute(attribName, value);
            return geomFace.SetStringAttribute(attribName, value);
        }
    }
}
