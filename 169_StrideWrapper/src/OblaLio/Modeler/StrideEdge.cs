/*
 * Presents one edge of a Stride body through the modeler's IEdge contract, identified by unsigned
 * keys for the modeler, the blob and the edge. Curve-based queries such as points, length,
 * projection, bounding box, evaluation and extremes go through GetTrimmedCurve, which returns the
 * cached trimmed curve and throws NotSupportedException while none is stored. The curve must
 * therefore be in place before any of those members is called. Convexity, vertices, faces, loops,
 * fins and attributes throw NotSupportedException, and the editing operations throw
 * NotImplementedException. Two static tables are shared by all instances and built in the static
 * constructor; Resolve(int) searches the edge table, while the pointer overloads end in the
 * internal Resolve, which throws.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Versioning;
using System.Security.Permissions;

namespace OblaLio.Modeler
{
	[Serializable]
	public partial class StrideEdge : IStrideEdge, ISerializable, System.IDisposable
	{
		/// <summary>
		/// Cast to int to build both the IEdge Key and the ITopology key, paired with
		/// ModelerImplementation.Stride.
		/// </summary>
		private uint _modelerKey;
		/// <summary>
		/// Cast to int and passed to InternalBody.GetWrapper, which yields the body reported by
		/// Body.
		/// </summary>
		private uint _blobKey;
		private uint _edgeKey;
		/// <summary>
		/// Backing value for GetTrimmedCurve; while it is null, every member that reads the curve
		/// through that method throws NotSupportedException.
		/// </summary>
		private OblaLio.Geometry.ITrimmedCurve _cachedCurve;
		private OblaLio.Modeler.EdgeConvexity _cachedConvexity;
		/// <summary>
		/// Shared by all instances and created once in the static constructor.
		/// </summary>
		private static System.Collections.Generic.Dictionary<ulong, uint> modelerKeyDictionary;
		/// <summary>
		/// Shared table from unsigned key to edge wrapper, searched by Resolve(int); created in the
		/// static constructor with the FLAG compaction policy.
		/// </summary>
		private static OblaLio.Collections.WeakDictionary<uint, StrideEdge> edgeDictionary;

/// <summary>
/// Entry point for untyped pointers: casts both to the kernel's blob and edge pointer types and
/// forwards to the internal overload, so it ends the same way, with NotSupportedException.
/// </summary>
public unsafe static OblaLio.Modeler.IEdge Resolve (void* blob, void* edge)
{
	return  StrideEdge.Resolve((Stride.Blob*)blob, (Stride.Edge*)edge);
}
/// <summary>
/// The kernel edge of blob, found in the edge table or added to it.
/// </summary>
internal unsafe static OblaLio.Modeler.IEdge Resolve (Stride.Blob* blob, Stride.Edge* edge)
{
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge.");
}
/// <summary>
/// Looks an edge up by key and never creates one. The int is reinterpreted as uint, so a key of -1
/// searches for 4294967295. An absent key returns null rather than throwing.
/// </summary>
public static OblaLio.Modeler.IEdge Resolve (int key) {
            StrideEdge tmpStrideEdge;
            if (StrideEdge.edgeDictionary.TryGetValue ((uint) ((int) key), out tmpStrideEdge)) {
                return (OblaLio.Modeler.IEdge) tmpStrideEdge;
            }
            return null;
        }
private void clo()
{
}
private void clp()
{
}
public virtual OblaLio.Geometry.Vector[] GetAverageNormals (OblaLio.Modeler.FacetsVertices facetsVertices, OblaLio.Modeler.EdgesIndices edgesIndices, int start, int count)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_GetAverageNormals" + " Not implemented for StrideEdge");
}
public virtual System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> GetTangentEdges ()
{
	throw new System.NotImplementedException("StrideEdge::IEdge_GetTangentEdges" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool HasCorrectibleErrorsOrWarnings ([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool wantWarnings, System.Collections.Generic.IList<OblaLio.CheckMessage> messages)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_HasCorrectibleErrorsOrWarnings" + " Not implemented for StrideEdge");
}
public virtual OblaLio.Geometry.BSplineData GetPCurve (OblaLio.Modeler.IFace face)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_GetPCurve" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool TryOptimizeCurve (OblaLio.Modeler.ITracker tracker)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_TryOptimizeCurve" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool TryMergeEdge (OblaLio.Modeler.ITracker tracker, [MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool mergeVertex)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_TryMergeEdge" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool TryOptimizePrecision (OblaLio.Modeler.ITracker tracker)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_TryOptimizePrecision" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool ComputeLocation (System.Collections.Generic.ICollection<OblaLio.Modeler.IFace> possibleNearbyFaces, out OblaLio.Modeler.IFace leftFace, out OblaLio.Modeler.IFace leftNext, out OblaLio.Modeler.IFace leftPrev, out OblaLio.Modeler.IFace rightFace, out OblaLio.Modeler.IFace rightNext, out OblaLio.Modeler.IFace rightPrev, out bool isClosedEdge)
{
	// Returns false with no faces found and the edge not closed.
	leftFace = leftNext = leftPrev = rightFace = rightNext = rightPrev = null;
	isClosedEdge = false;
	return false;
}
public virtual OblaLio.Modeler.IVertex Split (OblaLio.Geometry.Point3D pnt, OblaLio.Modeler.ITracker tracker)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_Split" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool OffsetFaceEdge (OblaLio.Modeler.ITracker tracker, OblaLio.Modeler.IFace face, double distance, out OblaLio.Modeler.IEdge offset_edge)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_OffsetFaceEdge" + " Not implemented for StrideEdge");
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool NonmanifoldSplit (OblaLio.Modeler.ITracker tracker, out OblaLio.Modeler.IEdge merge_edge)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_NonmanifoldSplit" + " Not implemented for StrideEdge");
}
public virtual void AttachCurve (OblaLio.Geometry.ITrimmedCurve trimmedCurve)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_AttachCurve" + " Not implemented for StrideEdge");
}
public virtual int CheckFaults (out string faultsMessage)
{
	// Reports zero faults and a null message.
	faultsMessage = null;
	return 0;
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool IsSmoothAtMidPoint (double tol)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_IsSmoothAtMidPoint" + " Not implemented for StrideEdge");
}
/// <summary>
/// Returns a new empty list on every call, whatever vertex is passed, so changes a caller makes to
/// it are not seen by later calls.
/// </summary>
public virtual System.Collections.Generic.ICollection<OblaLio.Modeler.IEdge> GetEdgesAtVertex (OblaLio.Modeler.EdgeVertex vertex)
{
	return  new System.Collections.Generic.List<OblaLio.Modeler.IEdge> ();
}
public virtual System.Collections.Generic.ICollection<OblaLio.Modeler.IFace> GetFacesAtVertex (OblaLio.Modeler.EdgeVertex vertex)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_GetFacesAtVertex" + " Not implemented for StrideEdge");
}
public virtual OblaLio.Modeler.ILoop GetLoop (OblaLio.Modeler.IFace face)
{
	throw new System.NotImplementedException("StrideEdge::IEdge_GetLoop" + " Not implemented for StrideEdge");
}
public virtual OblaLio.Modeler.IFin GetNextFin (OblaLio.Modeler.IFin fin)
{
	throw new System.NotImplementedException("StrideEdge::GetNextFin" + " Not implemented for StrideEdge");
}
public virtual bool EdgeCurveMayNeedOptimization { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	throw new System.NotImplementedException("StrideEdge::EdgeCurveMayNeedOptimization::get" + " Not implemented for StrideEdge");
} }
/// <summary>
/// A fixed tolerance of 5e-09, the same for every edge; HasPrecision still reports false, and
/// assigning a value throws.
/// </summary>
public virtual double Precision { get {
	return   5e-09;
} set {
	throw new System.NotImplementedException("StrideEdge::Precision::set" + " Not implemented for StrideEdge");
} }
/// <summary>
/// Compares Convexity, whose getter throws NotSupportedException, so reading IsSmooth throws that
/// exception; IsConcave below behaves the same way.
/// </summary>
public virtual bool IsSmooth { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	return  this.Convexity == OblaLio.Modeler.EdgeConvexity.Smooth;
} }
public virtual bool IsConcave { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	return  this.Convexity == OblaLio.Modeler.EdgeConvexity.Concave;
} }
public virtual bool IsDegenerate { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	return false;
} }
public virtual bool IsReversed { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	return false;
} }
public virtual bool HasCurve { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	return  true;
} }
public virtual int RGB { get {
	throw new System.NotImplementedException("StrideEdge::RGB::get" + " Not implemented for StrideEdge");
} set {
	throw new System.NotImplementedException("StrideEdge::RGB::set" + " Not implemented for StrideEdge");
} }
/// <summary>
/// Builds a new EdgeGeometry on each read from this edge and the underlying curve of its trimmed
/// curve, passing false as the third argument; it throws when no curve is cached.
/// </summary>
public virtual OblaLio.Modeler.IEdgeGeometry Geometry { get {
	return  new OblaLio.Modeler.EdgeGeometry ((OblaLio.Modeler.IEdge) this, ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).Curve, false);
} }
/// <summary>
/// The unsigned modeler key is cast to int, so values above int.MaxValue turn negative: 2147483648
/// becomes -2147483648. Resolve(int) casts back and recovers 2147483648.
/// </summary>
public virtual OblaLio.Modeler.Key<OblaLio.Modeler.IEdge> Key { get {
	return  new OblaLio.Modeler.Key<OblaLio.Modeler.IEdge> ((int)_modelerKey, OblaLio.ModelerImplementation.Stride);
} }
public virtual double ComputePrecision ()
{
	throw new System.NotImplementedException("StrideEdge::ComputePrecision" + " Not implemented for StrideEdge");
}
public virtual bool HasPrecision { [return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
get {
	return false;
} }
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool TryGetExtremePoint (OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, OblaLio.Geometry.ModelerBehavior modelerBehavior, out OblaLio.Geometry.Point3D extremePoint)
{
	// Forwards to the trimmed curve viewed as IHasExtremePoints; the explicit cast throws
	// InvalidCastException if the curve does not implement that interface. The result and
	// extremePoint come straight from the curve.
	return  ((OblaLio.Geometry.IHasExtremePoints) this.GetTrimmedCurve ()).TryGetExtremePoint (dir1, dir2, dir3, modelerBehavior, out extremePoint);
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool TryGetExtremePoint (OblaLio.Geometry.Direction dir1, OblaLio.Geometry.Direction dir2, OblaLio.Geometry.Direction dir3, out OblaLio.Geometry.Point3D extremePoint)
{
	// The same forwarding without a ModelerBehavior argument.
	return  ((OblaLio.Geometry.IHasExtremePoints) this.GetTrimmedCurve ()).TryGetExtremePoint (dir1, dir2, dir3, out extremePoint);
}
public virtual OblaLio.Geometry.Box GetBoundingBox (OblaLio.Geometry.Matrix trans)
{
	// The box comes entirely from the trimmed curve's IBounded implementation under the given
	// transform.
	return  ((OblaLio.Geometry.IBounded) this.GetTrimmedCurve ()).GetBoundingBox (trans);
}
/// <summary>
/// The curve exposed by the trimmed curve through IHasCurve; assigning a new curve throws.
/// </summary>
public virtual OblaLio.Geometry.ICurve Curve { get {
	return  ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).Curve;
} set {
	throw new System.NotImplementedException("StrideEdge::Curve::set" + " Not implemented for StrideEdge");
} }
public virtual OblaLio.Geometry.ICurve CurveCreateTransformedCopy (OblaLio.Geometry.Matrix trans)
{
	return  this.GetTrimmedCurve ().CurveCreateTransformedCopy (trans);
}
public virtual OblaLio.Geometry.ICurveEvaluation EvalProportion (double proportion)
{
	return  this.GetTrimmedCurve ().EvalProportion (proportion);
}
public virtual OblaLio.Geometry.Point3D[] GetPolyline (OblaLio.Geometry.PolylineAccuracy accuracy)
{
	// The SetPartition scope wraps only the curve call: it is created with Partition.LINEAR before
	// GetPolyline runs and is disposed as soon as that call returns or throws, before the array is
	// handed back.
	OblaLio.Geometry.Point3D[] point3DArray
;	using (OblaLio.Modeler.SetPartition tmpSetPartition = new OblaLio.Modeler.SetPartition (OblaLio.Modeler.Partition.LINEAR)) {
	    point3DArray  = this.GetTrimmedCurve ().GetPolyline (accuracy);
	}
	return  point3DArray;
}
public virtual OblaLio.Geometry.ICurveEvaluation ProjectPointToCurve (OblaLio.Geometry.Point3D point)
{
	// Uses the trimmed curve's own ProjectPointToCurve, unlike ProjectPoint, which goes through
	// IHasCurve.ProjectPoint.
	return  this.GetTrimmedCurve ().ProjectPointToCurve (point);
}
/// <summary>
/// A new empty list on each read, so this edge reports no sub-curves.
/// </summary>
public virtual System.Collections.Generic.IList<OblaLio.Geometry.ITrimmedCurve> SubCurves { get {
	return  new System.Collections.Generic.List<OblaLio.Geometry.ITrimmedCurve> ();
} }
/// <summary>
/// StartPoint, EndPoint, MidPoint, Length and Interval read the cached trimmed curve directly, with
/// no conversion of their values.
/// </summary>
public virtual OblaLio.Geometry.Point3D StartPoint { get {
	return  this.GetTrimmedCurve ().StartPoint;
} }
public virtual OblaLio.Geometry.Point3D EndPoint { get {
	return  this.GetTrimmedCurve ().EndPoint;
} }
public virtual OblaLio.Geometry.Point3D MidPoint { get {
	return  this.GetTrimmedCurve ().MidPoint;
} }
public virtual double Length { get {
	return  this.GetTrimmedCurve ().Length;
} }
public virtual OblaLio.Geometry.Interval Interval { get {
	return  this.GetTrimmedCurve ().Interval;
} }
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool TryFindMaximumCurvature (out double param)
{
	// The curve viewed as IHasCurve supplies both the success flag and the parameter of maximum
	// curvature.
	return  ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).TryFindMaximumCurvature (out param);
}
public virtual OblaLio.Geometry.ICurveEvaluation Evaluate (double parameter)
{
	return  ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).Evaluate (parameter);
}
public virtual TCurve GetCurve<TCurve> () where TCurve:class, OblaLio.Geometry.ICurve
{
	// Compiles only because ICurve extends IGeometry, which the constraint on GetGeometry
	// requires; the lookup is the one GetGeometry performs on the trimmed curve.
	return  this.GetGeometry<TCurve> ();
}
public virtual OblaLio.Geometry.ICurveEvaluation ProjectPoint (OblaLio.Geometry.Point3D point)
{
	return  ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).ProjectPoint (point);
}
public virtual OblaLio.Geometry.IParameterization Parameterization { get {
	return  ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).Parameterization;
} }
[SpecialName]
public virtual OblaLio.Modeler.Key<OblaLio.Modeler.ITopology> get_ITopology_Key ()
{
	// Same value as Key, typed for ITopology; the explicit ITopology.Key property returns it.
	return  new OblaLio.Modeler.Key<OblaLio.Modeler.ITopology>((int)_modelerKey, OblaLio.ModelerImplementation.Stride);
}
/// <summary>
/// Asks the trimmed curve for an extreme point along the frame's axes and wraps the result as a
/// topology extreme.
/// </summary>
public virtual OblaLio.Modeler.ITopologyExtreme GetExtreme (OblaLio.Geometry.IFrame frame)
{
	OblaLio.Geometry.Direction tmpDirection;
	OblaLio.Geometry.Direction tmpDirection1;
	OblaLio.Geometry.Direction tmpDirection2;
	OblaLio.Geometry.Point3D tmpPoint3D;
	tmpPoint3D = new OblaLio.Geometry.Point3D ();
	// The frame's Z, Y and X directions are read here, then passed in X, Y, Z order as dir1, dir2
	// and dir3.
	tmpDirection2 = frame.DirZ;
	tmpDirection1 = frame.DirY;
	tmpDirection = frame.DirX;
	// The default point set above is overwritten by the out argument.
	if (((OblaLio.Geometry.IHasExtremePoints) this.GetTrimmedCurve ()).TryGetExtremePoint (tmpDirection, tmpDirection1, tmpDirection2, out tmpPoint3D)) {
	    // On success, the found point is paired with this edge; when the curve reports no extreme,
	    // null is returned instead.
	    return  (OblaLio.Modeler.ITopologyExtreme)new OblaLio.Modeler.TopologyExtreme (tmpPoint3D, (OblaLio.Modeler.ITopology) this);
	}
	return null;
}
public virtual OblaLio.Modeler.IModel Model { get {
	throw new System.NotImplementedException("StrideEdge::Model::get" + " Not implemented for StrideEdge");
} }
[SpecialName]
public virtual OblaLio.Modeler.IBody get_ITopology_Body ()
{
	// Returns Body typed as IBody; the explicit ITopology.Body property forwards to Body as well.
	return  this.Body;
}
public virtual void RemoveAttributes (OblaLio.Traversal traversal)
{
	throw new System.NotImplementedException("StrideEdge::RemoveAttributes" + " Not implemented for StrideEdge");
}
public virtual TGeometry GetGeometry<TGeometry> () where TGeometry:class, OblaLio.Geometry.IGeometry
{
	// Asks the trimmed curve, viewed as IHasGeometry, for geometry of type TGeometry;
	// CompareGeometry and IsGeometry forward to the same view.
	return  ((OblaLio.Geometry.IHasGeometry) this.GetTrimmedCurve ()).GetGeometry<TGeometry> ();
}
public virtual OblaLio.Geometry.GeometryComparison CompareGeometry (OblaLio.Geometry.IHasGeometry other)
{
	return  ((OblaLio.Geometry.IHasGeometry) this.GetTrimmedCurve ()).CompareGeometry (other);
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool IsGeometry<TGeometry> () where TGeometry:class, OblaLio.Geometry.IGeometry
{
	return  ((OblaLio.Geometry.IHasGeometry) this.GetTrimmedCurve ()).IsGeometry<TGeometry> ();
}
[return : MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public virtual bool ContainsPoint (OblaLio.Geometry.Point3D point)
{
	// Point containment is decided by the trimmed curve viewed as ISpatial.
	return  ((OblaLio.Geometry.ISpatial) this.GetTrimmedCurve ()).ContainsPoint (point);
}
public virtual OblaLio.Geometry.Point3D ISpatial_ProjectPoint (OblaLio.Geometry.Point3D point)
{
	// Keeps only the Point of the curve's projection and drops the rest of the evaluation; the
	// explicit ISpatial.ProjectPoint calls this method.
	return  ((OblaLio.Geometry.IHasCurve) this.GetTrimmedCurve ()).ProjectPoint (point).Point;
}
public virtual string DebugToString ()
{
	throw new System.NotImplementedException("StrideEdge::IDebugPrint_DebugToString" + " Not implemented for StrideEdge");
}
public virtual void DebugWrite ()
{
	throw new System.NotImplementedException("StrideEdge::IDebugPrint_DebugWrite" + " Not implemented for StrideEdge");
}
public virtual void GetObjectData (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
{
	throw new System.NotImplementedException("StrideEdge::ISerializable_GetObjectData" + " Not implemented for StrideEdge.");
}
[SpecialName]
protected virtual OblaLio.Geometry.IGeometry get_IBoundedGeometry_Geometry ()
{
	throw new System.NotImplementedException("StrideEdge::IBoundedGeometry_Geometry::get" + " Not implemented for StrideEdge");
}
[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
protected virtual void Dispose ([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
{
}
public void Dispose ()
{
	// Runs the disposing path, then tells the garbage collector not to call a finalizer for this
	// object, as in the standard dispose pattern.
	this.Dispose (true);
	System.GC.SuppressFinalize (this);
}

/// <summary>
/// The body that holds the edge: the wrapper registered under its blob key.
/// </summary>
public virtual OblaLio.Modeler.IBodyWithEdges Body { get {
	// The unsigned blob key is cast to int, so a key of 4294967295 is looked up as -1.
	return  InternalBody.GetWrapper ((int)_blobKey);
} }
OblaLio.Modeler.IBody OblaLio.Modeler.ITopology.Body { get {
	return  this.Body;
} }
OblaLio.Modeler.Key<OblaLio.Modeler.ITopology> OblaLio.Modeler.ITopology.Key { get {
	return  this.get_ITopology_Key ();
} }
/// <summary>
/// Callers holding an IHasGeometry reach get_IBoundedGeometry_Geometry, which throws, while callers
/// using the public Geometry property get a new EdgeGeometry; which one runs depends on the static
/// type of the reference.
/// </summary>
OblaLio.Geometry.IGeometry OblaLio.Geometry.IHasGeometry.Geometry { get {
	return  this.get_IBoundedGeometry_Geometry ();
} }
OblaLio.Geometry.Point3D OblaLio.Geometry.ISpatial.ProjectPoint (OblaLio.Geometry.Point3D point)
{
	return  this.ISpatial_ProjectPoint (point);
}
/// <summary>
/// The edge's curve, kept once read from the kernel.
/// </summary>
public virtual OblaLio.Geometry.ITrimmedCurve GetTrimmedCurve ()
{
	// A null cache is not filled on demand; the call throws NotSupportedException, and so does
	// every member that reads the curve through this method.
	if (_cachedCurve == null)
		throw new System.NotSupportedException("The Stride kernel is not available to read an edge's curve.");
	return  _cachedCurve;
}
public virtual OblaLio.Modeler.EdgeConvexity Convexity { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's convexity.");
} }

/// <summary>
/// Start, End, StartVertexPoint, EndVertexPoint and VertexType throw NotSupportedException; for
/// endpoint positions, StartPoint and EndPoint read the cached curve instead.
/// </summary>
public virtual OblaLio.Modeler.IVertex Start { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's vertices.");
} }
public virtual OblaLio.Modeler.IVertex End { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's vertices.");
} }
public virtual OblaLio.Geometry.Point3D StartVertexPoint { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's vertices.");
} }
public virtual OblaLio.Geometry.Point3D EndVertexPoint { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's vertices.");
} }
public virtual OblaLio.Modeler.EdgeType Type { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge.");
} }
public virtual OblaLio.Modeler.VertexType VertexType { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's vertices.");
} }
/// <summary>
/// Faces, Loops and Fins throw NotSupportedException, so no adjacency can be read through this
/// edge.
/// </summary>
public virtual System.Collections.Generic.ICollection<OblaLio.Modeler.IFace> Faces { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's faces.");
} }
public virtual System.Collections.Generic.ICollection<OblaLio.Modeler.ILoop> Loops { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's loops.");
} }
public virtual System.Collections.Generic.ICollection<OblaLio.Modeler.IFin> Fins { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge's fins.");
} }
public virtual bool IsSeam { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge.");
} }
public virtual bool IsDeleted { get {
	throw new System.NotSupportedException("The Stride kernel is not available to read an edge.");
} }
/// <summary>
/// Unlike Evaluate, which forwards to the curve, this method throws NotSupportedException.
/// </summary>
public virtual OblaLio.Geometry.Vector EvaluateCurvature (double parameter)
{
	throw new System.NotSupportedException("The Stride kernel is not available to evaluate an edge.");
}
/// <summary>
/// Attribute reads and writes, in both the typed and the string-named forms, throw
/// NotSupportedException.
/// </summary>
public virtual string GetAttribute (OblaLio.Modeler.AttributeType type)
{
	throw new System.NotSupportedException("The Stride kernel is not available to read attributes.");
}
public virtual void SetAttribute (OblaLio.Modeler.AttributeType type, string value)
{
	throw new System.NotSupportedException("The Stride kernel is not available to set attributes.");
}
public virtual bool HasAttribute (string attribName)
{
	throw new System.NotSupportedException("The Stride kernel is not available to read attributes.");
}
public virtual string GetStringAttribute (string attribName, string defaultAttrib)
{
	throw new System.NotSupportedException("The Stride kernel is not available to read attributes.");
}
public virtual bool SetStringAttribute (string attribName, string value)
{
	throw new System.NotSupportedException("The Stride kernel is not available to set attributes.");
}
static StrideEdge()
{
	// Runs once before the first use of the type, so Resolve(int) finds the edge table already
	// created.
	StrideEdge.modelerKeyDictionary = new System.Collections.Generic.Dictionary<ulong, uint> ();
	StrideEdge.edgeDictionary = new OblaLio.Collections.WeakDictionary<uint, StrideEdge> (OblaLio.Collections.CompactionPolicy.FLAG, 100);
}

} // end of class StrideEdge
} // end of namespace OblaLio.Modeler
