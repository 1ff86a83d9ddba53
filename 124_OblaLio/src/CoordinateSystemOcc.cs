/*
 * Represents a coordinate system seen through a transformed instance. The occurrence stores no
 * frame of its own: its geometric values are derived from the master's frame, mapped by
 * TransformFromMaster. Writes go the other way, back to the master. Transform converts an
 * occurrence-space matrix into master space, and IsLeftHanded is set on the master. Like the
 * master, it behaves as a single point at its origin for projection, containment, extreme points
 * and bounds. Both Parent setters refuse reparenting with Occurrence.ErrorNotSupported.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;

namespace OblaLio {
    public class CoordinateSystemOcc : LayeredTransformOcc, ICoordinateSystemOcc, ICoordinateSystem, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ICoordinateSystem>, IHasOccurrenceVisibilityThatWasMissingBeforeR4, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IHasLayer, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasDrawMethods, IHasSuppressState, OblaLio.Geometry.ITransformable, IOccurrence<ICoordinateSystem>, IOccurrence, IHasMoniker<IOccurrence>, IOccurrence<IHasLayer>, IGeometricOcc, IOccurrence<IGeometric>, IEvaluationOcc, IOccurrence<IEvaluation>, IOccurrence<IExplicitCoordinateSystem>, IExplicitCoordinateSystem {
        /// <summary>
        /// The instance supplies TransformFromMaster. Original is the evaluation this occurrence
        /// was made from, and CreateOccurrence below shows it can itself be an occurrence.
        /// </summary>
        public CoordinateSystemOcc(ITransformInstance instance, ICoordinateSystem original) : base(instance, original) {
        }
        public ICoordinateSystem Original {
            get {
                return (ICoordinateSystem)base.Original;
            }
        }

        /// <summary>
        /// Frame data and writes go through Master rather than Original.
        /// </summary>
        public ICoordinateSystem Master
        {
            get { return (ICoordinateSystem)base.Master; }
        }

        IHasLayer IOccurrence<IHasLayer>.Master
        {
            get { return Master; }
        }

        IHasLayer IOccurrence<IHasLayer>.Original
        {
            get { return Original; }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker {
            get {
                return this.GetMoniker<IFramedEvaluation>(this.Context);
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker {
            get {
                return this.GetMoniker<IFramedEvaluation>(this.Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        public IMoniker<ICoordinateSystem> GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<ICoordinateSystem>(sourceContext);
        }

        public IMoniker<ICoordinateSystem> Moniker {
            get {
                return this.GetMoniker<ICoordinateSystem>(this.Context);
            }
        }

        public ICoordinateSystemDef Definition {
            get {
                return (ICoordinateSystemDef)base.Definition;
            }
        }

        /// <summary>
        /// Occurrences cannot be moved to another parent, so both Parent setters throw.
        /// </summary>
        public IPart Parent {
            get {
                return (IPart)base.Parent;
            }
            set {
                throw Occurrence.ErrorNotSupported;
            }
        }

        IEvaluation IEvaluation.Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Nests: the new occurrence wraps this occurrence as its original.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return new CoordinateSystemOcc((ITransformInstance)instance, this);
        }

        public Direction DirX {
            get { return Frame.DirX; }
        }

        public Direction DirY {
            get { return Frame.DirY; }
        }

        public Direction DirZ {
            get { return Frame.DirZ; }
        }

        public Point3D Origin {
            get { return Frame.Origin; }
        }

        /// <summary>
        /// The box holds only the origin, taken from the occurrence-space frame.
        /// </summary>
        public Box GetBoundingBox(Matrix transf) {
            return new Box(transf * Frame.Origin);
        }

        /// <summary>
        /// Snapping targets the origin in occurrence space.
        /// </summary>
        public Point3D SnapPoint {
            get { return Frame.Origin; }
        }

        /// <summary>
        /// Lists the axis children first, then the occurrence itself.
        /// </summary>
        System.Collections.Generic.ICollection<IEvaluation> IHasDrawMethods.GetItemsToDraw() {
            return new System.Collections.Generic.List<IEvaluation>(GetChildren<ICoordinateSystemAxis>()) { this };
        }

        IGeometric IGeometricOcc.Original {
            get {
                return Original;
            }
        }

        IGeometric IGeometricOcc.Master {
            get {
                return Master;
            }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker {
            get {
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <summary>
        /// Uses the same point semantics as the master, but on the occurrence-space origin.
        /// </summary>
        public Point3D ProjectPoint(Point3D point) {
            return Origin;
        }

        public bool ContainsPoint(Point3D point) {
            return point == Origin;
        }

        /// <summary>
        /// Always succeeds with the origin, whatever directions or modeler behavior are passed.
        /// </summary>
        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, out Point3D extremePoint) {
            extremePoint = Origin;
            return true;
        }

        public bool TryGetExtremePoint(Direction dir1, Direction dir2, Direction dir3, ModelerBehavior modelerBehavior, out Point3D extremePoint) {
            extremePoint = Origin;
            return true;
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.Moniker {
            get {
                return this.GetMoniker<IBoundedGeometric>(this.Context);
            }
        }

        IExplicitCoordinateSystem IOccurrence<IExplicitCoordinateSystem>.Original
        {
            get { return (IExplicitCoordinateSystem)Original; }
        }

        IExplicitCoordinateSystem IOccurrence<IExplicitCoordinateSystem>.Master
        {
            get { return (IExplicitCoordinateSystem)Master; }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom) {
            boundedGeom = new PointGeometryCurve(Origin);
            return true;
        }

        public Matrix TransformToFrame {
            get {
                return Matrix.CreateTransformToFrame(Frame);
            }
        }

        /// <summary>
        /// Converts a transform M given in occurrence space into master space by conjugating it
        /// with T = TransformFromMaster. Applying the result to the master and mapping back through
        /// T then equals applying M here: T * (T⁻¹ * M * T) = M * T. For example, with T a move of
        /// +10 in X and M a move of +5 in Y, the master moves by +5 in Y. The change lands on the
        /// master's definition, so it is not local to this occurrence.
        /// </summary>
        public void Transform(Matrix transform) {
            Matrix fullTransform = TransformFromMaster.Inverse * transform * TransformFromMaster;
            Master.Transform(fullTransform);
        }

        /// <summary>
        /// Recomputed on each read from the master's frame and TransformFromMaster. There is no
        /// setter, so edits go through Transform or through the master.
        /// </summary>
        public IFrame Frame {
            get {
                return Master.Frame.CreateTransformedCopy(TransformFromMaster);
            }
        }

        public ICoordinateSystemAxis GetAxis(AxisId id) {
            return GetChildren<ICoordinateSystemAxis>().FirstOrDefault(axis => axis.AxisId == id);
        }

        /// <summary>
        /// The master decides whether this is the default system; a CoordinateSystem master reports
        /// false.
        /// </summary>
        bool ICoordinateSystem.IsDefault {
            get {
                return Master.IsDefault;
            }
        }

        /// <summary>
        /// Setting handedness here changes the master, not only this occurrence.
        /// </summary>
        public bool IsLeftHanded {
            get {
                return Master.IsLeftHanded;
            }
            set {
                Master.IsLeftHanded = value;
            }
        }

        IGeometric IOccurrence<IGeometric>.Original
        {
            get { return Original; }
        }

        IGeometric IOccurrence<IGeometric>.Master
        {
            get { return Master; }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker {
            get {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker {
            get {
                return this.GetMoniker<IGeometric>(this.Context);
            }
        }

        /// <summary>
        /// Maps the master's geometry into occurrence space. The call fails when the master has no
        /// geometry or when the transformed copy is null.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry) {
            if (Master.TryGetGeometry(out geometry)) {
                geometry = geometry.CreateTransformedCopy(TransformFromMaster);
                return geometry != null;
            }
            return false;
        }

        /// <summary>
        /// Returns null, the default for this class-constrained type, when there is no geometry or
        /// it is not a TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry {
            IGeometry geometry;
            return TryGetGeometry(out geometry) ? geometry as TGeometry : default(TGeometry);
        }

        /// <summary>
        /// The type check asks the master directly, without building a transformed copy.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry {
            return this.Master.IsGeometry<TGeometry>();
        }

        /// <summary>
        /// Reversal and suppressibility both follow the master.
        /// </summary>
        public bool IsReversed {
            get {
                return this.Master.IsReversed;
            }
        }

        public bool CanSuppress {
            get { return Master.CanSuppress; }
        }
    }
}
