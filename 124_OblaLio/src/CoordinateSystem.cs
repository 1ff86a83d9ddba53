/*
 * Implements a coordinate system as an evaluation whose only stored geometry is a frame held by
 * its definition. Origin, axis directions and the transform to the frame are all read from that
 * frame. Create stores the definition under the parent's master, names it with a caption, then
 * adds X, Y and Z axis children. Deleting any of those axes deletes the whole system. As a bounded
 * geometric it acts as a single point at the origin: projection, containment, extreme points,
 * bounding box and bounded geometry all reduce to that point. Occurrences of it are
 * CoordinateSystemOcc objects.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio {
    public class CoordinateSystem : Evaluation, ICoordinateSystem, IGeometric, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IGeometric>, IBoundedGeometric, IHasMoniker<IBoundedGeometric>, OblaLio.Geometry.IBoundedSpatial, OblaLio.Geometry.IBounded, OblaLio.Geometry.ISpatial, OblaLio.Geometry.IHasExtremePoints, IHasMoniker<ICoordinateSystem>, IHasOccurrenceVisibilityThatWasMissingBeforeR4, IHasOccurrenceVisibility, IHasVisibility, IUsesVisualOverrides, IHasLayer, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasDrawMethods, IHasSuppressState, OblaLio.Geometry.ITransformable, IDeleteParent, ICopyToNewParent<IPart>, IExplicitCoordinateSystem {
        /// <summary>
        /// Returns the new system as seen from the given parent. When the parent is an occurrence,
        /// the definition is created under that occurrence's master, and the evaluation returned is
        /// the matching occurrence, so a caller working in occurrence space gets an object back in
        /// that space.
        /// </summary>
        public static ICoordinateSystem Create(IEvaluation parent, OblaLio.Geometry.IFrame frame, string name) {
            Argument.IsNotNull("parent", parent);
            IOccurrence occurrence = parent as IOccurrence;
            if (occurrence != null) {
                parent = occurrence.Master;
                // The caller supplies the frame in occurrence space, but the definition lives in
                // the master. The origin and both directions are therefore pulled back through the
                // inverse of TransformFromMaster. If the occurrence moves the master by +10 along
                // X, an origin given at (10,0,0) is stored as (0,0,0).
                Matrix inverse = (occurrence as ITransformOcc).TransformFromMaster.Inverse;
                // The frame is rebuilt with the same class, so a LeftHandedFrame stays left-handed
                // after the change of coordinates; any other frame becomes a plain Frame.
                frame = frame is LeftHandedFrame ? (OblaLio.Geometry.IFrame)new LeftHandedFrame(inverse * ((IHasOrigin)frame).Origin, inverse * ((IHasFrame)frame).DirX, inverse * ((IHasFrame)frame).DirY) : new Frame(inverse * ((IHasOrigin)frame).Origin, inverse * ((IHasFrame)frame).DirX, inverse * ((IHasFrame)frame).DirY);
            }
            CoordinateSystemDef def = new CoordinateSystemDef(parent.Definition, frame);
            ICoordinateSystem evaluation = def.GetEvaluation(parent.Context);
            var captionType = CaptionType.Name;
            // With no name given, a generated name is still stored on the caption, but with
            // CaptionType.None instead of CaptionType.Name.
            if (string.IsNullOrEmpty(name)) {
                name = ObjectNameFactory.Instance.GetName(ObjectNameType.CoordinateSystem);
                captionType = CaptionType.None;
            }
            // The caption is attached to the master-side evaluation, before the switch to the
            // occurrence below.
            Caption.Demand(Presentation.GetPresentation(parent), (IEvaluation)evaluation, name, captionType);
            if (occurrence != null) {
                evaluation = occurrence.GetEquivalentOccurrence<ICoordinateSystem>(evaluation);
            }
            // The axes are created after that switch, so with an occurrence parent they are
            // created against the occurrence object.
            CoordinateSystemAxis.Create(evaluation, AxisId.X);
            CoordinateSystemAxis.Create(evaluation, AxisId.Y);
            CoordinateSystemAxis.Create(evaluation, AxisId.Z);
            return evaluation;
        }
        protected internal CoordinateSystem(IEvalContext context, ICoordinateSystemDef def) : base(context, def) {
        }
        /// <summary>
        /// Draws the axis children together with the system itself, and the system is appended
        /// last.
        /// </summary>
        ICollection<IEvaluation> IHasDrawMethods.GetItemsToDraw() {
            return new List<IEvaluation>(GetChildren<ICoordinateSystemAxis>()) { this };
        }

        /// <summary>
        /// Recreates this system under newParent with the same frame, then carries over the layer,
        /// the visibility and the custom attributes. Unless sameName is set, the name comes from
        /// Names.GetCopyName over the captions already in this system's presentation. The mapping
        /// entry is recorded only when a table is passed and a copy was made.
        /// </summary>
        public void Copy(IPart newParent, bool sameName = false, ICopyMappingTable mapTable = null)
        {
            var caption = CaptionHelper.GetCaption(this);
            string name = sameName ? caption.Name : Names.GetCopyName<ICaption>(Presentation.GetPresentation(this).Captions, caption.Name);
            // If newParent is an occurrence, Create pulls Frame back into master space; Frame here
            // is this system's own definition frame.
            var frame = Create(newParent, Frame, name);
            if (frame == null)
                return;

            frame.Layer = Layer;
            // Only the override visibility of this system is copied, not its other visual
            // overrides.
            AppearanceHelper.SetVisible(frame, AppearanceHelper.GetOverrideVisualProperties(this).IsVisible, null);
            if (mapTable != null)
                mapTable[this] = frame;

            CustomAttribute.CopyAll(this, frame);
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.Moniker {
            get {
                return base.GetMoniker<IFramedEvaluation>(base.Context);
            }
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        IMoniker<IFramedEvaluation> IFramedEvaluation.Moniker {
            get {
                return base.GetMoniker<IFramedEvaluation>(base.Context);
            }
        }

        IMoniker<IFramedEvaluation> IHasMoniker<IFramedEvaluation>.GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IFramedEvaluation>(sourceContext);
        }

        public IMoniker<ICoordinateSystem> GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<ICoordinateSystem>(sourceContext);
        }

        public IMoniker<ICoordinateSystem> Moniker {
            get {
                return base.GetMoniker<ICoordinateSystem>(base.Context);
            }
        }

        public ICoordinateSystemDef Definition {
            get {
                return (ICoordinateSystemDef)base.Definition;
            }
        }

        /// <summary>
        /// A system built by this class never reports itself as the default one.
        /// </summary>
        bool ICoordinateSystem.IsDefault {
            get {
                return false;
            }
        }

        /// <summary>
        /// Occurrences need a transform instance; the cast throws InvalidCastException for any
        /// other IInstance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance) {
            return new CoordinateSystemOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// An axis does not outlive its system: deleting any ICoordinateSystemAxis child deletes
        /// the whole system and reports the deletion as handled. Any other child returns false.
        /// </summary>
        public bool HandleChildDeletion(IEvaluation child) {
            if (child is ICoordinateSystemAxis) {
                Delete();
                return true;
            }
            return false;
        }

        public bool IsLayerReadOnly {
            get { return false; }
        }

        /// <summary>
        /// Holds the last layer resolved for this system; it is refreshed through LayerHelper on
        /// every read of Layer.
        /// </summary>
        ILayer cachedLayer;
        public ILayer Layer {
            get {
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set {
                // Reading Layer here refreshes the cache first. The assignment is skipped only
                // when the definition already has a layer id that resolves to the requested layer.
                // With an empty id, the layer is assigned even if it compares equal.
                if (!Definition.LayerId.IsEmpty && Layer == value)
                    return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// These layer settings do not apply to this class. Locking, line style and line weight
        /// read as false, null and None, and their setters discard the value.
        /// </summary>
        bool IHasLayer.IsLocked {
            get { return false; }
            set { }
        }

        ILineStyle IHasLayer.LineStyle {
            get { return null; }
            set { }
        }

        LineWeight IHasLayer.LineWeight {
            get { return LineWeight.None; }
            set { }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker {
            get {
                return base.GetMoniker<IGeometric>(base.Context);
            }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker {
            get {
                return base.GetMoniker<IGeometric>(base.Context);
            }
        }

        /// <summary>
        /// The geometry is the frame itself, so the call fails only when the definition has no
        /// frame.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry) {
            geometry = Frame;
            return geometry != null;
        }

        /// <summary>
        /// Yields null when the frame is not of type TGeometry.
        /// </summary>
        TGeometry IGeometric.GetGeometry<TGeometry>() {
            return Frame as TGeometry;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry {
            return Frame is TGeometry;
        }

        public bool IsReversed {
            get { return false; }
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
        /// The box collapses to the transformed origin, so the axes add no extent.
        /// </summary>
        public Box GetBoundingBox(Matrix transf) {
            return new Box(transf * Frame.Origin);
        }

        /// <summary>
        /// Moves the system by replacing the definition's frame with a transformed frame, in this
        /// system's own space.
        /// </summary>
        public void Transform(Matrix transform) {
            Definition.Frame = Definition.Frame.CreateTransformedCopy(transform);
        }

        public bool CanSuppress
        {
            get { return true; }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.Moniker {
            get {
                return base.GetMoniker<IBoundedGeometric>(base.Context);
            }
        }

        IMoniker<IBoundedGeometric> IHasMoniker<IBoundedGeometric>.GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        /// <summary>
        /// Every point projects onto the origin, since the system is treated as a single point.
        /// </summary>
        public Point3D ProjectPoint(Point3D point) {
            return Origin;
        }

        /// <summary>
        /// True only for the origin itself, as judged by Point3D's == comparison.
        /// </summary>
        public bool ContainsPoint(Point3D point) {
            return point == Origin;
        }

        /// <summary>
        /// Both overloads ignore their direction and modeler arguments and always succeed with the
        /// origin.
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
                return base.GetMoniker<IBoundedGeometric>(base.Context);
            }
        }

        IMoniker<IBoundedGeometric> IBoundedGeometric.GetTargetMoniker(IEvalContext sourceContext) {
            return base.GetMoniker<IBoundedGeometric>(sourceContext);
        }

        public bool TryGetBoundedGeometry(out IBoundedSpatialWithExtremePointsAndSpan boundedGeom) {
            boundedGeom = new PointGeometryCurve(Origin);
            return true;
        }

        public IFrame Frame {
            get { return Definition.Frame; }
            set { Definition.Frame = value; }
        }

        /// <summary>
        /// Built from the current frame on each read, so it follows later changes to Frame.
        /// </summary>
        public Matrix TransformToFrame {
            get {
                return Matrix.CreateTransformToFrame(Frame);
            }
        }

        /// <summary>
        /// Returns the first axis child with the matching id, or null when there is no such child.
        /// </summary>
        public ICoordinateSystemAxis GetAxis(AxisId id) {
            return GetChildren<ICoordinateSystemAxis>().FirstOrDefault(axis => axis.AxisId == id);
        }

        public bool IsLeftHanded {
            get { return Definition.IsLeftHanded; }
            set { Definition.IsLeftHanded = value; }
        }
    }
}
