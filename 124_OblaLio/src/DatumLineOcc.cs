using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// Represents a datum line occurrence.
    /// </summary>
    public class DatumLineOcc : LayeredTransformOcc, IDatumLineOcc, IPinnedDatum
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DatumLineOcc"/> class.
        /// </summary>
        /// <param name="instance">The instance.</param>
        /// <param name="original">The original.</param>
        public DatumLineOcc(ITransformInstance instance, IDatumLine original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Gets the original transform occurrence.
        /// </summary>
        /// <value>The original transform occurrence.</value>
        public new IDatumLine Original
        {
            get { return (IDatumLine)base.Original; }
        }

        /// <summary>
        /// Gets the master transform occurrence.
        /// </summary>
        /// <value>The master transform occurrence.</value>
        public new IDatumLine Master
        {
            // This cast throws if the master is not an IDatumLine.
            get { return (IDatumLine)base.Master; }
        }

        #region IOccurrence<IHasLayer> Members

        /// <summary>
        /// Gets the master.
        /// </summary>
        /// <value>The master.</value>
        IHasLayer IOccurrence<IHasLayer>.Master
        {
            get
            {
                return Master;
            }
        }

        /// <summary>
        /// Gets the original.
        /// </summary>
        /// <value>The original.</value>
        IHasLayer IOccurrence<IHasLayer>.Original
        {
            get
            {
                return Original;
            }
        }
        #endregion

        #region IOccurrence<IDatumBase> Members

        /// <summary>
        /// Gets the original.
        /// </summary>
        /// <value>The original.</value>
        IDatumBase IOccurrence<IDatumBase>.Original
        {
            get { return Original; }
        }

        /// <summary>
        /// Gets the master.
        /// </summary>
        /// <value>The master.</value>
        IDatumBase IOccurrence<IDatumBase>.Master
        {
            get { return Master; }
        }
        #endregion

        #region IOccurrence<IGeometric> Members

        /// <summary>
        /// Gets the original.
        /// </summary>
        /// <value>The original.</value>
        IGeometric IOccurrence<IGeometric>.Original
        {
            get { return Original; }
        }

        /// <summary>
        /// Gets the master.
        /// </summary>
        /// <value>The master.</value>
        IGeometric IOccurrence<IGeometric>.Master
        {
            get { return Master; }
        }
        #endregion

        #region IOccurrence<IDatumLine> Members

        public IMoniker<IDatumLine> GetTargetMoniker(IEvalContext sourceContext)
        {
            // The moniker is resolved against sourceContext, whereas Moniker uses this
            // occurrence's own Context.
            return this.GetMoniker<IDatumLine>(sourceContext);
        }

        /// <summary>
        /// Gets the moniker.
        /// </summary>
        /// <value>The moniker.</value>
        public IMoniker<IDatumLine> Moniker
        {
            get
            {
                return this.GetMoniker<IDatumLine>(Context);
            }
        }

        /// <summary>
        /// Gets the definition.
        /// </summary>
        /// <value>The definition.</value>
        public new IDatumLineDef Definition
        {
            get { return (IDatumLineDef)base.Definition; }
        }

        #endregion

        #region IOccurrence<IHasCurveProxy> Members

        public IGenericCurveProxy CurveProxy(IDatum datum)
        {
            // Proxies are looked up with this occurrence rather than the master, so each placement
            // has its own proxies.
            return DCMDataManagerBase.Instance.GetActiveCurveProxy(datum, this);
        }

        public IList<IGenericCurveProxy> CurveProxies
        {
            get
            {
                return DCMDataManagerBase.Instance.GetAllCurveProxies(this);
            }
        }

        public ITrimmedCurve ProxyTrimmedCurve
        {
            get
            {
                // The trimmed curve is built from the placed Line, not from the master's line.
                ITrimmedCurve trimmed = TrimmedCurve.Create(Line);
                return trimmed;
            }
            set
            {
                // The proxy curve follows the master and cannot be set through an occurrence.
                throw new NotSupportedException();
            }
        }

        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(Context); }
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IHasCurveProxy>(sourceContext);
        }

        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker
        {
            get { return this.GetMoniker<IHasCurveProxy>(Context); }
        }

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Original
        {
            get { return Original; }
        }

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Master
        {
            // This explicit cast throws if the master does not implement IHasCurveProxy.
            get { return (IHasCurveProxy)Master; }
        }
        #endregion

        #region IGeometricOcc Members

        IGeometric IGeometricOcc.Original
        {
            get { return Original; }
        }

        IGeometric IGeometricOcc.Master
        {
            get { return Master; }
        }
        #endregion

        #region IDatumLine Members

        /// <summary>
        /// Creates the occurrence.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Nesting makes this occurrence the original of the new one, so placements stack
            // instance by instance.
            return new DatumLineOcc((ITransformInstance)instance, this);
        }

        /// <summary>
        /// Gets the bounding box is local coordinates.
        /// </summary>
        /// <param name="matrix">The box to local matrix.</param>
        public Box GetBoundingBox(Matrix matrix)
        {
            IBounded occ = Master;
            // The master's bounds are taken through TransformFromMaster followed by matrix, so the
            // box is in the requested coordinates of this occurrence's placement.
            return occ.GetBoundingBox(matrix * TransformFromMaster);
        }

        #region IDatumLine Members

        /// <summary>
        /// Gets the line.
        /// </summary>
        /// <value>The line.</value>
        public ILine Line
        {
            get
            {
                // A fresh transformed copy is built on every read, so editing the returned line
                // never changes the master's line.
                return Master.Line.CreateTransformedCopy(TransformFromMaster);
            }
        }

        /// <summary>
        /// Gets or sets the type of the axis.
        /// </summary>
        /// <value>The type of the axis.</value>
        public AxisType AxisType
        {
            get
            {
                return Master.AxisType;
            }
            set
            {
                // The axis type is written to the master, so every occurrence sharing that master
                // sees the change.
                Master.AxisType = value;
            }
        }
        #endregion
        #endregion

        #region IPinnedDatum implementation - mirrored from master
        /// <summary>
        /// Gets the collection of IEvaluations that this Datum uses to define its geometry
        /// </summary>
        public ICollection<IEvaluation> PinReferences
        {
            get
            {
                // Pin state lives only on the master. This cast throws InvalidCastException if the
                // master does not implement IPinnedDatum.
                IPinnedDatum pinnedDatum = (IPinnedDatum)Master;
                return pinnedDatum.PinReferences;
            }
        }

        /// <summary>
        /// Gets or sets whether this Datum has been Pinned
        /// </summary>
        public bool Pinned
        {
            get
            {
                IPinnedDatum pinnedDatum = (IPinnedDatum)Master;
                return pinnedDatum.Pinned;
            }
            set
            {
                IPinnedDatum pinnedDatum = (IPinnedDatum)Master;
                // Pinning through an occurrence pins the master itself.
                pinnedDatum.Pinned = value;
            }
        }

        /// <summary>
        /// Checks whether the pinning geometry of the referenced Datum is currently
        /// coincident with the pinning geometry of this Datum
        /// </summary>
        public bool IsCoincidentWithPinReferences
        {
            get
            {
                IPinnedDatum pinnedDatum = (IPinnedDatum)Master;
                return pinnedDatum.IsCoincidentWithPinReferences;
            }
        }
        #endregion

        #region ITransformable, IScalable implementation - mirrored from master
        /// <summary>
        /// Manipulate the Datum by a series of rotations and translations.
        /// </summary>
        /// <param name="trans">A Matrix that describes the operation to be performed.</param>
        public void Transform(Matrix trans)
        {
            // The move arrives in this occurrence's placement, so it is conjugated by
            // TransformFromMaster before it reaches the master. Moving the master by this product
            // means the occurrence, seen back through TransformFromMaster, moves by exactly trans.
            // Changing the order of the three factors would apply the move in the wrong frame.
            Matrix masterTrans = TransformFromMaster.Inverse * trans * TransformFromMaster;
            Master.Transform(masterTrans);
        }

        /// <summary>
        /// Scale the Datums in each dimension.
        /// </summary>
        /// <param name="scale">A NonUniformScale that describes the transformation to be performed.</param>
        public void Scale(NonUniformScale scale)
        {
            // The scale is mapped into the master's frame with the inverse placement only, and
            // that result is what the master is scaled by.
            NonUniformScale masterScale = TransformFromMaster.Inverse * scale;
            Master.Scale(masterScale);
        }
        #endregion

        #region IHasMoniker<IGeometric> Members

        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(Context);
            }
        }

        #endregion

        #region IGeometric Members

        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<IGeometric>(sourceContext);
        }

        IMoniker<IGeometric> IGeometric.Moniker
        {
            get
            {
                return this.GetMoniker<IGeometric>(Context);
            }
        }

        public bool TryGetGeometry(out IGeometry geometry)
        {
            // The out value comes from the master first and is then replaced by its placed copy.
            // When the master has no geometry, false is returned with whatever the master left in
            // geometry.
            if (Master.TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(TransformFromMaster);
                // The result is also false if the transformed copy comes back null.
                return (geometry != null);
            }

            return false;
        }

        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            IGeometry geometry;
            if (TryGetGeometry(out geometry))
                return geometry as TGeometry;

            return null;
        }

        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry
        {
            // This asks the master directly and builds no transformed copy.
            return Master.IsGeometry<TGeometry>();
        }

        public bool IsReversed
        {
            get { return Master.IsReversed; }
        }

        #endregion
    }
}
