#pragma warning disable 0108
using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace OblaLio {
	/// <summary>
	/// Occurrence of a mesh point.
	/// </summary>
	public class MeshPointOcc : TransformOcc, IMeshPointOcc {
		
		public MeshPointOcc(ITransformInstance instance, IMeshPoint eval) : base(instance, ((IEvaluation) eval)) {
		}
		
		/// <summary>
		/// Wraps this occurrence, not its master, as the evaluation of a new occurrence under the
		/// given instance, so occurrences can nest.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) {
			return new MeshPointOcc(((ITransformInstance) instance), this);
		}
		
		public new IMeshPoint Original {
			get {
				return (IMeshPoint) base.Original;
			}
		}
		
		public new IMeshPoint Master {
			get {
				return (IMeshPoint) base.Master;
			}
		}
		
		/// <summary>
		/// The parent is read from the base as a mesh, but it cannot be reassigned through an
		/// occurrence, so the setter always throws.
		/// </summary>
		public new IMesh Parent {
			get {
				return (IMesh) base.Parent;
			}
			set {
				throw Occurrence.ErrorNotSupported;
			}
		}
		
		public MeshHitInfoInternal MeshHitInfoInternal {
			get {
				return this.Master.MeshHitInfoInternal;
			}
		}
		
		public OblaLio.Geometry.ITrimmedCurve HitPointCurve {
			get {
				return OblaLio.Geometry.TrimmedCurve.Create(this.Master.HitPointCurve, this.TransformFromMaster);
			}
		}
		
		public OblaLio.Geometry.IPlane Plane {
			get {
				return this.Master.Plane.CreateTransformedCopy(this.TransformFromMaster);
			}
		}
		
		public OblaLio.UserInterface.BodyDisplay MeshDisplay {
			get {
				// Casts the master to the concrete MeshPoint class, so a master of any other
				// IMeshPoint type makes this getter throw InvalidCastException.
				return ((MeshPoint) (this.Master)).MeshDisplay;
			}
		}
		
		public MeshPointCode Code {
			get {
				return this.Master.Code;
			}
		}
		
		public OblaLio.Geometry.Point3D HitPoint {
			get {
				return (this.TransformFromMaster * this.Master.HitPoint);
			}
		}
		
		public int FacetIndex {
			get {
				return this.Master.FacetIndex;
			}
		}
		
		public OblaLio.Geometry.Point3D P0 {
			get {
				return (this.TransformFromMaster * this.Master.P0);
			}
		}
		
		public OblaLio.Geometry.Point3D P1 {
			get {
				return (this.TransformFromMaster * this.Master.P1);
			}
		}
		
		public OblaLio.Geometry.Point3D P2 {
			get {
				return (this.TransformFromMaster * this.Master.P2);
			}
		}
		
		public OblaLio.Geometry.Direction N0 {
			get {
				return (this.TransformFromMaster * this.Master.N0);
			}
		}
		
		public OblaLio.Geometry.Direction N1 {
			get {
				return (this.TransformFromMaster * this.Master.N1);
			}
		}
		
		public OblaLio.Geometry.Direction N2 {
			get {
				return (this.TransformFromMaster * this.Master.N2);
			}
		}
		
		/// <summary>
		/// Uses the matrix-times-double operator, so the distance follows whatever scaling
		/// TransformFromMaster carries.
		/// </summary>
		public double Distance {
			get {
				return (this.TransformFromMaster * this.Master.Distance);
			}
		}
		
		public OblaLio.Geometry.Point3D[] Poly {
			get {
				return this.Master.Poly;
			}
		}
		
		public ICollection<int> Facets {
			get {
				return this.Master.Facets;
			}
		}
		
		/// <summary>
		/// Facet edits change the master's facet collection, which the Facets getter then reflects.
		/// </summary>
		public void AddFacet(int facet) {
			this.Master.AddFacet(facet);
		}
		
		public void AddFacets(ICollection<int> facets) {
			this.Master.AddFacets(facets);
		}
		
		public void AddFacetsWithUniqueCheck(ICollection<int> facets) {
			this.Master.AddFacetsWithUniqueCheck(facets);
		}
		
		public void RemoveFacet(int facet) {
			this.Master.RemoveFacet(facet);
		}
		
		public void RemoveFacets(ICollection<int> facets) {
			this.Master.RemoveFacets(facets);
		}
		
		public bool HasColorOverride(out Nullable<System.Drawing.Color> color) {
			return this.Master.HasColorOverride(out color);
		}
		
		/// <summary>
		/// The flag is passed down to the master unchanged, and the master's positions are
		/// multiplied by this occurrence's transform only when the flag is set and the transform is
		/// not the identity. With an identity transform the items are yielded untouched, which
		/// skips one matrix product per position.
		/// </summary>
		public IEnumerable<OblaLio.Geometry.Point3D> WalkPositions(bool transformFromMaster) {
			if ((transformFromMaster
						&& !this.TransformFromMaster.IsIdentity)) {
				foreach (OblaLio.Geometry.Point3D item in this.Master.WalkPositions(transformFromMaster)) {
					yield return (this.TransformFromMaster * item);
				}
			}
			else {
				foreach (OblaLio.Geometry.Point3D item in this.Master.WalkPositions(transformFromMaster)) {
					yield return item;
				}
			}
		}
		
		public int[] GetAllFacets() {
			return this.Master.GetAllFacets();
		}
		
		/// <summary>
		/// Follows the same rule as WalkPositions, but maps all three facet corners and the facet
		/// direction and rebuilds each quadruple, since the master's items cannot be reused once
		/// transformed.
		/// </summary>
		public IEnumerable<OblaLio.Collections.Quadruple<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Direction>> WalkFacets(bool transformFromMaster) {
			if ((transformFromMaster
						&& !this.TransformFromMaster.IsIdentity)) {
				foreach (OblaLio.Collections.Quadruple<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Direction> item in this.Master.WalkFacets(transformFromMaster)) {
					OblaLio.Geometry.Point3D first = (this.TransformFromMaster * item.First);
					OblaLio.Geometry.Point3D second = (this.TransformFromMaster * item.Second);
					OblaLio.Geometry.Point3D third = (this.TransformFromMaster * item.Third);
					OblaLio.Geometry.Direction fourth = (this.TransformFromMaster * item.Fourth);
					yield return new OblaLio.Collections.Quadruple<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Direction>(first, second, third, fourth);
				}
			}
			else {
				foreach (OblaLio.Collections.Quadruple<OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Point3D, OblaLio.Geometry.Direction> item in this.Master.WalkFacets(transformFromMaster)) {
					yield return item;
				}
			}
		}
		
		public OblaLio.Geometry.Box GetBoundingBox(OblaLio.Geometry.Matrix transf) {
			// The occurrence transform is applied first, and the caller's matrix is then applied
			// on top of it.
			return ((OblaLio.Geometry.IBounded) this.Master).GetBoundingBox(transf * this.TransformFromMaster);
		}
		
		public void Delete() {
			((IEvaluation) this.Master).Delete();
		}
		
		public void MarkDeleted(bool delete) {
			this.Master.MarkDeleted(delete);
		}
		
		/// <summary>
		/// Copies the master, then asks GetEquivalentOccurrence for the matching IMeshPoint for
		/// that copy.
		/// </summary>
		public IMeshPoint CreateCopy() {
			return this.GetEquivalentOccurrence<IMeshPoint>(this.Master.CreateCopy());
		}
		
		public void Update(IEvaluation parent, MeshHitInfoInternal info, OblaLio.Geometry.ITrimmedCurve hitPoint) {
			this.Master.Update(parent, info, hitPoint);
		}
		
		/// <summary>
		/// Passes this occurrence, not the master, so the shared helper reads this occurrence's
		/// members.
		/// </summary>
		public bool TryGetFacetsCenter(bool getNormal, out OblaLio.Geometry.Point3D center, out OblaLio.Geometry.Vector normal) {
			return MeshPoint.TryGetFacetsCenter(((IMeshPoint) this), getNormal, out center, out normal);
		}
		
		public IMeshPoint ConvertToAreaMeshPoint() {
			return MeshPoint.CreateAreaMeshPoint(this);
		}
		
		/// <summary>
		/// The persistent point is built from the master, but its occurrence is created under
		/// RootInstance rather than under this occurrence's own instance.
		/// </summary>
		public IPersistentMeshPoint CreatePersistentMeshPoint() {
			return ((IPersistentMeshPoint) ((IEvaluation) PersistentMeshPoint.Create(this.Master)).CreateOccurrence(((IInstance) base.RootInstance)));
		}
		
		/// <summary>
		/// Returns false either when the master has no geometry or when the transformed copy comes
		/// back null. On success, the out value is the transformed copy, not the master's geometry.
		/// </summary>
		public bool TryGetGeometry(out OblaLio.Geometry.IGeometry geometry) {
			if (((IGeometric) this.Master).TryGetGeometry(out geometry)) {
				geometry = geometry.CreateTransformedCopy(this.TransformFromMaster);
				if ((geometry != null)) {
					return true;
				}
				else {
					return false;
				}
			}
			else {
				return false;
			}
		}
		
		/// <summary>
		/// TGeometry is constrained to a class, so default(TGeometry) is null when the master holds
		/// no geometry of that type.
		/// </summary>
		public TGeometry GetGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry {
			TGeometry masterGeom = ((IGeometric) this.Master).GetGeometry<TGeometry>();
			if ((masterGeom != null)) {
				return ((TGeometry) masterGeom.CreateTransformedCopy(this.TransformFromMaster));
			}
			else {
				return default(TGeometry);
			}
		}
		
		/// <summary>
		/// The type test needs no transform, because transforming a copy keeps the requested
		/// geometry type, so the master answers directly.
		/// </summary>
		public bool IsGeometry<TGeometry>() where TGeometry : class, OblaLio.Geometry.IGeometry {
			return ((IGeometric) this.Master).IsGeometry<TGeometry>();
		}
		
		public bool IsReversed {
			get {
				return ((IGeometric) this.Master).IsReversed;
			}
		}
		
		/// <summary>
		/// The moniker members explicitly implement both IGeometric and IHasMoniker. They use this
		/// occurrence's own Context when no source context is given.
		/// </summary>
		IMoniker<IGeometric> IGeometric.Moniker {
			get {
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}
		
		IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
			return this.GetMoniker<IGeometric>(sourceContext);
		}
		
		IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) {
			return this.GetMoniker<IGeometric>(sourceContext);
		}
		
		IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker {
			get {
				return this.GetMoniker<IGeometric>(this.Context);
			}
		}
		
		/// <summary>
		/// These explicit implementations expose the typed Original and Master through the generic
		/// occurrence interface.
		/// </summary>
		IGeometric IOccurrence<IGeometric>.Original {
			get {
				return this.Original;
			}
		}
		
		IGeometric IOccurrence<IGeometric>.Master {
			get {
				return this.Master;
			}
		}
	}
}
