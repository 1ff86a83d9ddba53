/*
 * Defines two lazily resolved drawing references. FrontViewPlaneDerivedGeometry holds a moniker to
 * a view orientation and a derived origin point. On demand it resolves them into a plane through
 * that point whose normal follows the orientation, and it can be frozen, remapped or compared.
 * CrossSectionArrowSegmentHandleMoniker names one segment of a cross-section arrow by the arrow's
 * moniker and an index, and each resolve builds a new CrossSectionArrowSegmentHandle. That handle
 * reads its segment from the parent arrow's CrossSectionArrowData and uses the data for selection
 * hits, highlighting and two cached end handles.
 */
using System;
using OblaLio.UserInterface;
using IO = System.IO;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml;
using OblaLio.Xml.Serialization;
using OblaLio.Drawing;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using OblaLio.Serialization;
using System.Windows.Forms;
using OblaLio.Sketch;
using Math = System.Math;

namespace OblaLio.Drawing {
	/// <summary>
	/// Derived plane that passes through a derived point and is oriented by a drawing view's
	/// orientation element; both parts stay symbolic until an evaluation context resolves them.
	/// </summary>
	[Serializable]
	public class FrontViewPlaneDerivedGeometry : DerivedGeometryBase, IDerivedPlanarGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, System.IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, System.IEquatable<IDerivedGeometry>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry> {
		
		/// <summary>
		/// Derived point the resulting plane passes through; it is remapped and frozen along with
		/// the orientation.
		/// </summary>
		private IDerivedPointGeometry origin;
		
		/// <summary>
		/// Moniker of the orientation element whose transform sets the plane normal; it is resolved
		/// again on every evaluation.
		/// </summary>
		private IMoniker<IOrientationElement> orientationMoniker;
		
		/// <summary>
		/// MemberwiseClone gives a shallow copy that shares the same origin and moniker objects, so
		/// the reversed copy resolves to the same plane as this one.
		/// </summary>
		public IDerivedGeometry GetReversedCopy() {
			return this.MemberwiseClone() as IDerivedGeometry;
		}
		
		IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy() {
			return this.GetReversedCopy();
		}
		
		/// <summary>
		/// The origin is frozen first, and a null result aborts the whole copy. The orientation and
		/// point are then resolved from the unfrozen origin, only to confirm that both still exist.
		/// If the predicate selects the orientation element, its inverse transform is baked into a
		/// StaticOrientationPlaneGeometry; otherwise the copy keeps a live moniker to the
		/// orientation but uses the frozen origin.
		/// </summary>
		public IDerivedGeometry GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {
			
			IDerivedPointGeometry frozenOrigin = ((ICopyFreezeable<IDerivedGeometry>)this.origin).GetFrozenCopy(context, freezePredicate) as IDerivedPointGeometry;
			if (frozenOrigin == null)
			{
				return null;
			}
			IOrientationElement orientationElement;
			IPointCurve pointCurve = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, this.orientationMoniker, this.origin, out orientationElement);
			if (pointCurve == null || orientationElement == null)
			{
				return null;
			}
			if (freezePredicate(orientationElement))
			{
				return new StaticOrientationPlaneGeometry(orientationElement.Transform.Inverse, frozenOrigin);
			}
			return new FrontViewPlaneDerivedGeometry(orientationElement.Moniker, frozenOrigin);
		}
		
		IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate) {
			return this.GetFrozenCopy(context, freezePredicate);
		}
		
		/// <summary>
		/// The orientation comes from the view's MasterDetailSource, not from the view passed in,
		/// so a view and its master source give equal geometries. The null checks run before that
		/// substitution.
		/// </summary>
		public FrontViewPlaneDerivedGeometry(IDrawingView view, IDerivedPointGeometry origin) {
			Argument.IsNotNull("null view", view);
			Argument.IsNotNull("null origin", origin);
			view = view.MasterDetailSource;
			this.origin = origin;
			this.orientationMoniker = view.Orientation.Moniker;
		}
		
		/// <summary>
		/// Used by freezing and remapping, which already hold a moniker rather than a view.
		/// </summary>
		private FrontViewPlaneDerivedGeometry(IMoniker<IOrientationElement> orientationMoniker, IDerivedPointGeometry origin) {
			Argument.IsNotNull("orientationMoniker", orientationMoniker);
			Argument.IsNotNull("null origin", origin);
			this.origin = origin;
			this.orientationMoniker = orientationMoniker;
		}
		
		protected FrontViewPlaneDerivedGeometry() {
		}
		
		/// <summary>
		/// Returns null when either the point or the orientation cannot be resolved. A template
		/// plane built from the world X and Z directions is mapped through the inverse orientation
		/// transform, and only its DirZ is kept. The result is a plane through the resolved point
		/// with that normal, so its in-plane axes come from the two-argument Plane constructor.
		/// </summary>
		public IPlane GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) {
			IOrientationElement orientationElement;
			IPointCurve pointCurve = DrawingDerivedGeometryHelper.ResolvePointGeometryFromComponents(context, this.orientationMoniker, this.origin, out orientationElement);
			if (pointCurve == null || orientationElement == null)
			{
				return null;
			}
			IPlane frontView = new Plane(Point3D.Origin, Direction.DirX, Direction.DirZ);
			frontView = frontView.CreateTransformedCopy(orientationElement.Transform.Inverse);
			return new Plane(pointCurve.Origin, frontView.DirZ);
			
		}
		
		object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace) {
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}
		
		/// <summary>
		/// Determinants are the combined determinants of the orientation moniker and the origin, as
		/// gathered by the helper.
		/// </summary>
		public ICollection<IEvaluation> Determinants(IEvalContext context) {
			return DrawingDerivedGeometryHelper.GetDeterminantsOfComponents(context, this.orientationMoniker, this.origin);
		}
		
		public bool IsValid(IDocument doc) {
			return DrawingDerivedGeometryHelper.ComponentsAreValid(doc, this.orientationMoniker, this.origin);
		}
		
		/// <summary>
		/// A dependency is found in three ways: the orientation element itself, a drawing view
		/// whose orientation this moniker resolves to, or whatever the origin depends on.
		/// </summary>
		public bool IsDependentOn(IEvaluation eval) {
			IOrientationElement orientationElement = eval as IOrientationElement;
			if (orientationElement != null && this.orientationMoniker.ResolvesTo(orientationElement))
			{
				return true;
			}
			IDrawingView drawingView = eval as IDrawingView;
			if (drawingView != null && this.orientationMoniker.ResolvesTo(drawingView.Orientation))
			{
				return true;
			}
			return this.origin.IsDependentOn(eval);
		}
		
		IGeometry IDerivedGeometry.GetDerivedGeometry(IEvalContext context, bool forcePaperSpace) {
			return this.GetDerivedGeometry(context, forcePaperSpace);
		}
		
		/// <summary>
		/// Two instances are equal only when both the orientation monikers and the origins compare
		/// equal by value; other geometry types never match.
		/// </summary>
		protected override bool EqualData(IDerivedGeometry other) {
			if (other is FrontViewPlaneDerivedGeometry fvg)
			{
				return this.orientationMoniker.Equals(fvg.orientationMoniker) == true && this.origin.Equals(fvg.origin) == true;
			}
			return false;
		}
		
		/// <summary>
		/// Adapts the IDerivedGeometry overload to the IDerivedObject interface; the result and the
		/// copy pass through unchanged.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy) {
			IDerivedGeometry temp;
			var toReturn = this.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out temp);
			copy = temp;
			return toReturn;
		}
		
		/// <summary>
		/// The helper remaps the orientation and the origin together. On success a new moniker is
		/// taken from the remapped orientation element in the new context, so the copy resolves
		/// there instead of in the old one.
		/// </summary>
		public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedGeometry copy) {
			copy = null;
			IDerivedPointGeometry resultOrigin = this.origin;
			IMoniker<IOrientationElement> resultMoniker = this.orientationMoniker;
			if (!DrawingDerivedGeometryHelper.TryCreateRemappedOfComponents<IDerivedPointGeometry>(myOldContext, myNewContext, remapDelegate, resultMoniker, resultOrigin, out IOrientationElement oe, out IDerivedPointGeometry ud)) {
				return false;
			}
			copy = new FrontViewPlaneDerivedGeometry(oe.GetTargetMoniker(myNewContext), ud);
			return true;
			
		}
		
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy) {
			IDerivedGeometry temp;
			var toReturn = this.TryCreateRemappedCopy(remapDelegate, out temp);
			copy = temp;
			return toReturn;
		}
		
		/// <summary>
		/// Every step must succeed, or copy stays null and false is returned. The remapped
		/// orientation moniker must still be typed to IOrientationElement, and the remapped origin
		/// must still be a point geometry.
		/// </summary>
		public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedGeometry copy) {
			copy = null;
			IMoniker rmOrientation = remapDelegate(this.orientationMoniker);
			if (rmOrientation == null)
			{
				return false;
			}
			IMoniker<IOrientationElement> omOrientation = rmOrientation as IMoniker<IOrientationElement>;
			if (omOrientation == null)
			{
				return false;
			}
			IDerivedGeometry tempResultGeometry;
			if (!((ICopyRemappable<IDerivedGeometry>)this.origin).TryCreateRemappedCopy(remapDelegate, out tempResultGeometry))
			{
				return false;
			}
			IDerivedPointGeometry resultGeometry = tempResultGeometry as IDerivedPointGeometry;
			if (resultGeometry == null)
			{
				return false;
			}
			copy = new FrontViewPlaneDerivedGeometry(omOrientation, resultGeometry);
			return true;
		}
	}

	/// <summary>
	/// Identifies one segment handle of a cross-section arrow by the arrow's moniker and the
	/// segment's index, so the handle can be found again after re-evaluation.
	/// </summary>
	[Serializable]
	public class CrossSectionArrowSegmentHandleMoniker<TEvaluation> : Moniker<TEvaluation> where TEvaluation : class, IEvaluation {
		
		private IMoniker<ICrossSectionArrow> crossSectionArrowMoniker;
		
		private int index;
		
		public CrossSectionArrowSegmentHandleMoniker(IMoniker<ICrossSectionArrow> crossSectionArrowMoniker, int index) {
			this.crossSectionArrowMoniker = crossSectionArrowMoniker;
			this.index = index;
		}
		
		protected CrossSectionArrowSegmentHandleMoniker() {
		}
		
		/// <summary>
		/// Value equality on the parent moniker and the index; it matches the pairing used by
		/// GetHashCode.
		/// </summary>
		public override bool Equals(object obj) {
			CrossSectionArrowSegmentHandleMoniker<TEvaluation> other = obj as CrossSectionArrowSegmentHandleMoniker<TEvaluation>;
			if (other == null)
			{
				return false;
			}
			return this.crossSectionArrowMoniker.Equals(other.crossSectionArrowMoniker) == true && this.index == other.index;
		}
		
		public override int GetHashCode() {
			return this.crossSectionArrowMoniker.GetHashCode() ^ this.index.GetHashCode();
		}
		
		/// <summary>
		/// A new handle object is built on each resolve, so callers must compare handles with
		/// Equals rather than by reference.
		/// </summary>
		public override IEvaluation Resolve(IEvalContext context) {
			ICrossSectionArrow crossSectionArrow = this.crossSectionArrowMoniker.Resolve(context);
			if (crossSectionArrow == null)
			{
				return null;
			}
			return new CrossSectionArrowSegmentHandle(crossSectionArrow, this.index);
		}
		
		/// <summary>
		/// Each surviving arrow is mapped to a handle with the same index, so the result has as
		/// many entries as the parent moniker returns.
		/// </summary>
		public override ICollection<IEvaluation> ResolveSurvivors(IEvalContext context) {
			return CollectionHelper.ConvertAll<ICrossSectionArrow, IEvaluation>(this.crossSectionArrowMoniker.ResolveSurvivors(context), delegate(ICrossSectionArrow crossSectionArrow)  {
				return new CrossSectionArrowSegmentHandle(crossSectionArrow, this.index);
			});
		}
		
		/// <summary>
		/// Only segment handles can match; any other evaluation type returns false.
		/// </summary>
		public override bool ResolvesTo(IEvaluation eval) {
			ICrossSectionArrowSegmentHandle crossSectionArrowSegmentHandle = eval as ICrossSectionArrowSegmentHandle;
			if (crossSectionArrowSegmentHandle == null)
			{
				return false;
			}
			// The parent moniker is compared by value here, as in Equals, so an equal but distinct
			// moniker also resolves.
			return this.crossSectionArrowMoniker.Equals(crossSectionArrowSegmentHandle.Parent.Moniker) && crossSectionArrowSegmentHandle.Index == this.index;
		}
		
		/// <summary>
		/// Resolvability depends only on the parent arrow moniker; the index is not checked against
		/// the arrow's segment count here.
		/// </summary>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def) {
			return this.crossSectionArrowMoniker.IsResolvable(doc, def);
		}
		
		/// <summary>
		/// A null parent moniker counts as having no inter-document relationship.
		/// </summary>
		protected sealed override bool HasInterDocRelationshipCore {
			get {
				return this.crossSectionArrowMoniker != null && this.crossSectionArrowMoniker.HasInterDocRelationship;
			} 
		}
		
		public sealed override InterDocRelationship InterDocRelationship {
			get {
				return this.crossSectionArrowMoniker.InterDocRelationship;
			} 
		}
		
		/// <summary>
		/// The retyped moniker keeps the same parent moniker and index, so it names the same
		/// segment.
		/// </summary>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>() {
			return new CrossSectionArrowSegmentHandleMoniker<TOtherEvaluation>(this.crossSectionArrowMoniker, this.index);
		}
	}

	/// <summary>
	/// One segment of a composite cross-section arrow, chosen by index into the parent's
	/// per-segment data arrays. It supports selection, highlighting and deletion, and it owns a
	/// pivot end handle and an angle end handle.
	/// </summary>
	public class CrossSectionArrowSegmentHandle : ImplicitEvaluation<ICrossSectionArrowSegmentHandle>, ICrossSectionArrowSegmentHandle, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ISelectable, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex, ISelectionHitComparable, IHighlightable, IDeleteParent {
		
		/// <summary>
		/// Position of this segment in the parallel arrays of CrossSectionArrowData; it stays fixed
		/// for the handle's lifetime.
		/// </summary>
		private int index;
		
		/// <summary>
		/// Created on first request and then reused, so repeated calls return the same child
		/// instance.
		/// </summary>
		private ICrossSectionArrowAlignedSectionEndHandle pivotHandle;
		
		private ICrossSectionArrowAlignedSectionEndHandle angleHandle;
		
		private IPlane plane;
		
		private BoxUV boxUV;
		
		private Point3D[] topSegment;
		
		private Point3D[] contour;
		
		private CompositeSegmentType type;
		
		/// <summary>
		/// Cached copy of data.Indices at this segment's position; SegmentIndex exposes it, and it
		/// differs from index.
		/// </summary>
		private int i;
		
		private bool assoc;
		
		/// <summary>
		/// The fields from here to perfectPivotIndex are overwritten by TryGetData on every
		/// property read, so they hold only the values from the most recent read.
		/// </summary>
		private IPlane profilePlane;
		
		private ITrimmedCurve curve;
		
		private Pair<Point3D, Point3D>? segmentPoints;
		
		private int count;
		
		private int? perfectPivotIndex;
		
		public CrossSectionArrowSegmentHandle(ICrossSectionArrow parent, int index) : base(parent) {
			this.index = index;
		}
		
		/// <summary>
		/// Deleting either child end handle deletes this segment handle as well, and the call
		/// reports the deletion as handled.
		/// </summary>
		public bool HandleChildDeletion(IEvaluation child) {
			this.Delete();
			return true;
		}
		
		public int ImplicitEvalIndex {
			get {
				return this.index;
			} 
		}
		
		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex {
			get {
				return this.ImplicitEvalIndex;
			} 
		}
		
		public ICrossSectionArrow Parent {
			get {
				return (ICrossSectionArrow)base.Parent;
			} 
			set {
				throw ErrorNotSupported;
			} 
		}
		
		/// <summary>
		/// Index 0 selects the pivot handle and any other value selects the angle handle, so 1 and
		/// 5 give the same handle.
		/// </summary>
		public ICrossSectionArrowAlignedSectionEndHandle GetEndHandle(int index) {
			return this.GetEndHandle(index == 0);
		}
		
		public ICrossSectionArrowAlignedSectionEndHandle GetEndHandle(bool pivot) {
			if (pivot)
			{
				if (this.pivotHandle == null)
				{
					this.pivotHandle = new CrossSectionArrowAlignedSectionEndHandle(this, true);
				}
				return this.pivotHandle;
			}
			if (this.angleHandle == null)
			{
				this.angleHandle = new CrossSectionArrowAlignedSectionEndHandle(this, false);
			}
			return this.angleHandle;
		}
		
		/// <summary>
		/// No children are returned when SegmentPoints is empty, which also covers every failed
		/// data read. When TChild can hold an end handle, for example IEvaluation, the list holds
		/// the pivot handle first and then the angle handle.
		/// </summary>
		public override IList<TChild> GetChildren<TChild>() {
			if (!this.SegmentPoints.HasValue == true)
			{
				return OblaLio.Collections.EmptyList<TChild>.Default;
			}
			if (typeof(TChild).IsAssignableFrom(typeof(ICrossSectionArrowAlignedSectionEndHandle)) == true)
			{
				LazyList<TChild> children = default(LazyList<TChild>);
				children.Add((TChild)this.GetEndHandle(true));
				children.Add((TChild)this.GetEndHandle(false));
				return children.List;
			}
			return OblaLio.Collections.EmptyList<TChild>.Default;
		}
		
		/// <summary>
		/// All outputs are reset before any check, so a failure leaves known defaults: nulls, -1,
		/// an empty box and the Line type. The parent must be valid and composite, with data
		/// present. The index must lie in [0, Planes.Length-1]; with 3 planes, index 2 passes and
		/// index 3 fails. The same index is then read from every parallel array, so each array must
		/// be at least as long as Planes.
		/// </summary>
		private bool TryGetData(out int? perfectPivotIndex, out int count, out bool canAssoc, out int i, out IPlane plane, out BoxUV boxUV, out Point3D[] topSegment, out Point3D[] fullContour, out CompositeSegmentType type, out IPlane profilePlane, out ITrimmedCurve curve, out Pair<Point3D, Point3D>? segmentPoints) {
			profilePlane = null;
			perfectPivotIndex = null;
			count = -1;
			plane = null;
			i = -1;
			boxUV = BoxUV.Empty;
			topSegment = null;
			fullContour = null;
			canAssoc = false;
			curve = null;
			segmentPoints = null;
			type = CompositeSegmentType.Line;
			if (!((IValidEvaluation)this.Parent).IsValid == true)
			{
				return false;
			}
			if (this.Parent.IsComposite == false)
			{
				return false;
			}
			CrossSectionArrowData data = this.Parent.Data;
			if (data == null)
			{
				return false;
			}
			if (this.index < 0 || this.index > data.Planes.Length - 1)
			{
				return false;
			}
			profilePlane = data.ProfilePlane;
			Pair<IPlane, BoxUV> planar = data.Planes[this.index];
			plane = planar.First;
			boxUV = planar.Second;
			topSegment = data.TopContour[this.index].First;
			fullContour = data.Contour[this.index];
			type = data.Types[this.index];
			i = data.Indices[this.index];
			canAssoc = data.Assoc[this.index];
			curve = data.Curves[this.index];
			segmentPoints = data.SegmentPoints[this.index];
			count = data.Indices.Length;
			perfectPivotIndex = data.PerfectPivotsIndices[this.index];
			// Arc segments need only the profile plane and the curve. The other types also need
			// the planar region, a top segment of exactly two points, and the contour.
			if (type == CompositeSegmentType.Arc)
			{
				return profilePlane != null && curve != null;
			}
			return curve != null && plane != null && boxUV.IsEmpty == false && topSegment != null && topSegment.Length == 2 && fullContour != null && count != -1;
		}
		
		/// <summary>
		/// Returns -1 when the data read fails; a successful read can still give null from the
		/// data.
		/// </summary>
		public int? PerfectPivotIndex {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return - 1;
				}
				return this.perfectPivotIndex;
			} 
		}
		
		public int Count {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return - 1;
				}
				return this.count;
			} 
		}
		
		public ITrimmedCurve Curve {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return null;
				}
				return this.curve;
			} 
		}
		
		public Pair<Point3D, Point3D>? SegmentPoints {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return null;
				}
				return this.segmentPoints;
			} 
		}
		
		public bool CanAssoc {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return false;
				}
				return this.assoc;
			} 
		}
		
		public int SegmentIndex {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return - 1;
				}
				return this.i;
			} 
		}
		
		/// <summary>
		/// After a successful read, an Arc segment may have no two-point top segment, so the origin
		/// is returned as a fallback.
		/// </summary>
		public Point3D StartLocation {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return Point3D.Origin;
				}
				if (this.topSegment == null || this.topSegment.Length < 2)
				{
					return Point3D.Origin;
				}
				return this.topSegment[0];
			} 
		}
		
		public CompositeSegmentType Type {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return CompositeSegmentType.Line;
				}
				return this.type;
			} 
		}
		
		/// <summary>
		/// Same fallback as StartLocation, but it returns the second point of the top segment.
		/// </summary>
		public Point3D EndLocation {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return Point3D.Origin;
				}
				if (this.topSegment == null || this.topSegment.Length < 2)
				{
					return Point3D.Origin;
				}
				return this.topSegment[1];
			} 
		}
		
		public Point3D[] TopContour {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return null;
				}
				return this.topSegment;
			} 
		}
		
		public Point3D[] Contour {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return null;
				}
				return this.contour;
			} 
		}
		
		public BoxUV Extents {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return BoxUV.Empty;
				}
				return this.boxUV;
			} 
		}
		
		public IPlane Plane {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return null;
				}
				return this.plane;
			} 
		}
		
		public IPlane ProfilePlane {
			get {
				if (this.TryGetData(out this.perfectPivotIndex, out this.count, out this.assoc, out this.i, out this.plane, out this.boxUV, out this.topSegment, out this.contour, out this.type, out this.profilePlane, out this.curve, out this.segmentPoints) == false)
				{
					return null;
				}
				return this.profilePlane;
			} 
		}
		
		public int Index {
			get {
				return this.index;
			} 
		}
		
		/// <summary>
		/// The parent is compared by reference and the index by value, so two handles built by
		/// separate resolves of one moniker are equal.
		/// </summary>
		public override bool Equals(object obj) {
			if (!(obj is CrossSectionArrowSegmentHandle))
			{
				return false;
			}
			CrossSectionArrowSegmentHandle other = (CrossSectionArrowSegmentHandle)obj;
			return other.Parent == this.Parent && other.index == this.index;
		}
		
		public override int GetHashCode() {
			return this.Parent.GetHashCode() ^ this.index.GetHashCode();
		}
		
		IMoniker<ICrossSectionArrowSegmentHandle> ICrossSectionArrowSegmentHandle.GetTargetMoniker(IEvalContext sourceContext) {
			return GetMoniker<ICrossSectionArrowSegmentHandle>(sourceContext);
		}
		
		/// <summary>
		/// Pairs the parent's target moniker in the source context with this index, so resolving
		/// the moniker gives a handle equal to this one.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext) {
			return new CrossSectionArrowSegmentHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext), this.index);
		}
		
		public SelectionHit GetFirstHit(IGraphics renderer, ICursorRay cursorRay) {
			return SelectionHitList.GetFirstHit(this.GetHitListOrNull(renderer, cursorRay));
		}
		
		/// <summary>
		/// Returns SelectionHit.Empty whatever hit is passed in.
		/// </summary>
		public SelectionHit UpdateHit(IGraphics renderer, SelectionHit hit, ICursorRay cursorRay) {
			
			return SelectionHit.Empty;
		}
		
		public SelectionHitList GetHitList(IGraphics renderer, ICursorRay cursorRay) {
			return this.GetHitListOrNull(renderer, cursorRay) ?? new SelectionHitList();
		}
		
		/// <summary>
		/// The cursor ray must be the concrete CursorRay type, because the scene is read from it.
		/// The method returns null when the parent is invalid or there is no profile plane. For an
		/// Arc segment, a pick on the curve's start point returns that single hit at once. Each hit
		/// records the ray parameter of its projected point, and CompareTo uses that value as
		/// DistanceAlong.
		/// </summary>
		public SelectionHitList GetHitListOrNull(IGraphics renderer, ICursorRay cursorRay) {
			GraphicsScene view = ((CursorRay)cursorRay).View;
			SelectionHitList hits = null;
			if (((IValidEvaluation)this.Parent).IsValid == false)
			{
				return hits;
			}
			IDetailSettings settings = DetailSettingsHelper.GetSettings(this.Parent);
			IPlane profilePlane = this.ProfilePlane;
			if (profilePlane == null)
			{
				return hits;
			}
			ITrimmedCurve curve = this.Curve;
			if (this.Type == CompositeSegmentType.Arc && curve != null == true && curve.GetCurve<IPointCurve>() != null)
			{
				Point3D startPoint = curve.StartPoint;
				if (CursorRay.IsSelectPoint(cursorRay, startPoint)) {
					var param = cursorRay.Ray.ProjectPoint(startPoint).Param;
					SelectionHitList.AddHit(ref hits, new SelectionHit(this, startPoint, param));
					return hits;
				}
			}
			// The thick top contour is hit-tested as a weighted polyline only when lineweights are
			// shown and the profile plane's normal is parallel to the screen direction. Otherwise
			// the thin contour and the bounded planar region are tested, and each can add its own
			// hit.
			bool facesScreen = profilePlane.DirZ.IsParallelTo(view.ScreenDirZ);
			double defaultThickLineWeight = settings.DefaultThickLineWeight;
			if (view.IsLineWeightEnabled && facesScreen) {
				var contour = this.TopContour;
				if (contour != null) {
					var hitList = DimensionCurveDrawMethods.GetSelectionHitOnPolylineWithLineweight(this, new Point3D[][] {
						contour
					}, cursorRay, profilePlane, defaultThickLineWeight);
					if (hitList != null) {
						SelectionHitList.AddHit(ref hits, hitList);
					}
				}
			}
			else {
				Point3D[] contour2 = this.Contour;
				if (contour2 != null)
				{
					if(CursorRay.IsSelectPolyline(cursorRay, contour2, out var project)) {
						var param = cursorRay.Ray.ProjectPoint(project).Param;
						SelectionHitList.AddHit(ref hits, new SelectionHit(this, project, param));
					}
				}
				IPlane plane = this.Plane;
				BoxUV boxUV = this.Extents;
				if (plane != null && boxUV.IsEmpty == false)
				{
					// The ray is intersected with the segment's plane and limited to its UV box,
					// so a click inside the region's face also selects the segment.
					ICurveEvaluation curveEvaluation = OblaLio.Geometry.Plane.IntersectPlaneAndLine(plane, cursorRay.Ray, boxUV);
					if (curveEvaluation != null)
					{
						var param = cursorRay.Ray.ProjectPoint(curveEvaluation.Point).Param;
						SelectionHitList.AddHit(ref hits, new SelectionHit(this, curveEvaluation.Point, param));
					}
				}

			}
			return hits;
		}
		
		/// <summary>
		/// Comparing against a hit on any other evaluation type gives 0. Arc segments sort before
		/// non-arc ones; for example, this Arc against another handle's Line gives -1. Ties are
		/// then broken by distance along the ray, then by segment index, then by parent Id.
		/// </summary>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other) {
			ICrossSectionArrowSegmentHandle crossSectionArrowSegmentHandle = other.TargetEvaluation as ICrossSectionArrowSegmentHandle;
			if (crossSectionArrowSegmentHandle == null)
			{
				return 0;
			}
			if (crossSectionArrowSegmentHandle.Type != CompositeSegmentType.Arc && this.Type == CompositeSegmentType.Arc)
			{
				return -1;
			}
			if (crossSectionArrowSegmentHandle.Type == CompositeSegmentType.Arc && this.Type != CompositeSegmentType.Arc)
			{
				return 1;
			}
			int comparison = 0;
			comparison = myDistanceAlong.CompareTo(other.DistanceAlong);
			if (comparison != 0)
			{
				return comparison;
			}
			comparison = this.Index.CompareTo(crossSectionArrowSegmentHandle.Index);
			if (comparison != 0)
			{
				return comparison;
			}
			return this.Parent.Id.CompareTo(crossSectionArrowSegmentHandle.Parent.Id);
		}
		
		/// <summary>
		/// The scene must be a DrawingScene. The segment is drawn in black, and when segment points
		/// exist a translation-point sprite is drawn at each end.
		/// </summary>
		public void Highlight(GraphicsScene graphicsScene, SelectionStyle selectionStyle) {
			(graphicsScene as DrawingScene).DrawCrossSectionArrowSegmentHandle(this, selectionStyle, Color.Black);
			Pair<Point3D, Point3D>? segmentPoints = this.SegmentPoints;
			if (segmentPoints.HasValue == true)
			{
				SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPoint.png", segmentPoints.Value.First);
				SnapAnnotation.RenderSprite(graphicsScene, "OblaLio.Resources.DetailViewTranslationPoint.png", segmentPoints.Value.Second);
			}
		}
		
		public bool RenderingIsClipped {
			get {
				return false;
			} 
		}
		
		/// <summary>
		/// The parent's update state is recorded as long as the parent exists and is not deleted,
		/// so this handle's state changes whenever the parent arrow changes.
		/// </summary>
		public void RecordUpdateState(IUpdateState state) {
			base.RecordUpdateState(state);
			if (this.Parent != null && this.Parent.IsDeleted == false)
			{
				state.AddState(this.Parent.UpdateState);
			}
		}
		
		/// <summary>
		/// Segment handles create no occurrence for any instance.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) {
			return null;
		}
	}

}
