using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents the implicitly defined <see cref="ICoordinateSystemAxis" /> for an
    /// <see cref="ICoordinateSystem" />.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", MessageId = "Evaluation")]
    public class ImplicitCoordinateSystemAxis : ImplicitEvaluation<ICoordinateSystemAxis>, ICoordinateSystemAxis, IHasImplicitEvalIndex<AxisId>
    {
        /// <summary>
        /// Fixed at creation; serves as the axis identity and as the index its moniker stores.
        /// </summary>
        readonly AxisId axisId;

        /// <summary>
        /// Creates an <see cref="ImplicitCoordinateSystemAxis" />.
        /// </summary>
        /// <param name="parent">Must be an <see cref="ICoordinateSystem" />.</param>
        /// <param name="axisId">Which axis.</param>
        /// <returns>A new <see cref="ImplicitCoordinateSystemAxis" />.</returns>
        public static ICoordinateSystemAxis Create(ImplicitCoordinateSystem parent, AxisId axisId)
        {
            // Takes the concrete ImplicitCoordinateSystem so an axis is only ever parented by an
            // implicit system.
            return new ImplicitCoordinateSystemAxis(parent, axisId);
        }

        private ImplicitCoordinateSystemAxis(IEvaluation parent, AxisId axisId) : base(parent)
        {
            this.axisId = axisId;
        }

        /// <summary>
        /// Gets the containing coordinate system.
        /// </summary>
        ICoordinateSystem CoordinateSystem
        {
            get { return Parent as ICoordinateSystem; }
        }

        AxisId AxisId
        {
            get { return axisId; }
        }

        /// <summary>
        /// Gets a <see cref="IMoniker{T}"/> for this evaluation object.
        /// </summary>
        /// <returns>The moniker.</returns>
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            // The moniker is built from this axis itself, so the source context argument is not
            // used.
            return new ImplicitCoordinateSystemAxisMoniker<TEvaluation>(this);
        }
        private ILine Line
        {
            // Recomputed on every access from the parent system and axis id, so the line follows
            // the parent's frame.
            get { return CoordinateSystemAxis.GetLine(CoordinateSystem, AxisId); }
        }

        /// <summary>
        /// The axis cannot be individually deleted.
        /// </summary>
        public override void Delete()
        {

        }

        #region IDeleteStateProvider Members

        /// <summary>
        /// Gets a value indicating if this evaluation is deleted.
        /// </summary>
        public bool IsDeleted
        {
            // An axis counts as deleted exactly when its coordinate system does.
            get { return ((IDeleteStateProvider)Parent).IsDeleted; }
        }

        #endregion

        /// <summary>
        /// Creates the occurrence for this evaluation.
        /// </summary>
        /// <param name="instance">The instance that will contain the occurrence.</param>
        /// <returns>The occurrence.</returns>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The instance must be an ITransformInstance or the cast throws.
            return new CoordinateSystemAxisOcc((ITransformInstance)instance, this);
        }

        #region ICoordinateSystemAxis Members

        IMoniker<ICoordinateSystemAxis> ICoordinateSystemAxis.Moniker
        {
            get { return GetMoniker<ICoordinateSystemAxis>(Context); }
        }

        IMoniker<ICoordinateSystemAxis> ICoordinateSystemAxis.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICoordinateSystemAxis>(sourceContext);
        }

        ICoordinateSystemAxisDef ICoordinateSystemAxis.Definition
        {
            get { return (ICoordinateSystemAxisDef)Definition; }
        }

        ICoordinateSystem ICoordinateSystemAxis.Parent
        {
            get { return CoordinateSystem; }
            // The parent is fixed at creation; any assignment throws.
            set { throw new Exception("The method or operation is not implemented."); }
        }

        ILine ICoordinateSystemAxis.Line
        {
            get { return Line; }
        }

        ICoordinateSystem ICoordinateSystemAxis.CoordinateSystem
        {
            get { return CoordinateSystem; }
        }

        AxisId ICoordinateSystemAxis.AxisId
        {
            get { return AxisId; }
        }

        string ICoordinateSystemAxis.Label
        {
            // Implicit axes have no label; reads give null and writes throw.
            get { return null; }
            set { throw Error.NotSupportedException(this); }
        }

        IMoniker<ICoordinateSystemAxis> IHasMoniker<ICoordinateSystemAxis>.Moniker
        {
            get { return GetMoniker<ICoordinateSystemAxis>(Context); }
        }

        IMoniker<ICoordinateSystemAxis> IHasMoniker<ICoordinateSystemAxis>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICoordinateSystemAxis>(sourceContext);
        }

        #region IGeometric Members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get { return GetMoniker<IGeometric>(Context); }
        }

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IGeometric>(sourceContext);
        }

        /// <summary>
        /// Determines if the geometry is reversed. If so any data coming from the
        /// geometry must be reversed. This would consist of any direction data.
        /// </summary>
        public bool IsReversed
        {
            get { return false; }
        }

        /// <summary>
        /// Attempts to get the geometry of this axis.
        /// </summary>
        /// <param name="geometry">The geometry of the axis, if it is available.</param>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            geometry = Line;
            // Null only when no line is produced for this system and axis.
            return geometry != null;
        }

        /// <summary>
        /// Gets the geometric representation of this axis, if available.
        /// </summary>
        /// <typeparam name="TGeometry">The type deriving from <see cref="IGeometry" />.</typeparam>
        /// <returns>
        /// The geometry of the axis.
        /// </returns>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Line as TGeometry;
        }

        /// <summary>
        /// Determines whether the geometry of this axis is a specific type.
        /// </summary>
        /// <typeparam name="TGeometry">The type deriving from <see cref="IGeometry" />.</typeparam>
        /// <returns>
        ///   <c>true</c> if the geometry is of type <typeparamref name="TGeometry" />; otherwise, <c>false</c>.
        /// </returns>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            return Line is TGeometry;
        }

        #endregion

        #endregion

        System.IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
        {
            get { return ImplicitEvalIndex; }
        }

        /// <summary>
        /// An index to help distinguish one implicit evaluation object from another.
        /// </summary>
        public AxisId ImplicitEvalIndex
        {
            // The axis id doubles as the index that tells sibling implicit axes apart, e.g. X from
            // Y under one system.
            get { return AxisId; }
        }

        #region IBoundedGeometric Members

        ILine IHasAxis.Axis 
        { 
            get { return Line; } 
        }

        #endregion

        #region ISpatial Members

        Point3D IHasOrigin.Origin
        {
            // Assumes the line implements IHasOrigin; otherwise the cast throws.
            get { return ((IHasOrigin)Line).Origin; }
        }

        Direction IHasDirection.Direction
        {
            // Assumes the line implements IHasDirection; otherwise the cast throws.
            get { return ((IHasDirection)Line).Direction; }
        }

        #endregion
    }
}
