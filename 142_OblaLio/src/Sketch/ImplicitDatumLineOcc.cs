/*
 * Presents an implicit datum line seen through a transform instance, as an occurrence of a master
 * line. Geometric answers are read from the master and moved by the base class's
 * TransformFromMaster, so nothing geometric is stored here. Monikers, layer, style, locking,
 * pinning lists, bounding boxes and in-place transforms are not supported and throw
 * NotSupportedException. Original and Master narrow the base values to IImplicitDatumLine, and the
 * explicit interface members route to those two properties.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Sketch
{
    public class ImplicitDatumLineOcc : TransformOcc, IImplicitDatumLineOcc 
    {
        /// <summary>
        /// The given instance must be an ITransformInstance, or the cast throws
        /// InvalidCastException; this occurrence becomes the new one's original.
        /// </summary>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new ImplicitDatumLineOcc((ITransformInstance)instance, this);
        }

        public AxisType AxisType
        {
            // Read from the master, since a transform does not change the axis type; the setter
            // throws, so an occurrence cannot change it.
            get => ((IDatumLine)Master).AxisType;
            set => throw new System.NotSupportedException();
        }

        /// <summary>
        /// None of the moniker members are supported here, so callers must not ask this occurrence
        /// for a moniker or target moniker.
        /// </summary>
        IMoniker<IHasCurveProxy> IHasCurveProxy.Moniker => throw new System.NotSupportedException();
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.GetTargetMoniker(IEvalContext sourceContext) =>
            throw new System.NotSupportedException();
        IMoniker<IHasCurveProxy> IHasMoniker<IHasCurveProxy>.Moniker => throw new System.NotSupportedException();
        IMoniker<IGeometric> IHasMoniker<IGeometric>.Moniker => throw new System.NotSupportedException();
        IMoniker<IDatumLine> IDatumLine.Moniker => throw new System.NotSupportedException();
        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.GetTargetMoniker(IEvalContext sourceContext) => throw new System.NotSupportedException();
        /// <summary>
        /// Hard casts, so a base value of another non-null type throws InvalidCastException.
        /// </summary>
        public IImplicitDatumLine Original => (IImplicitDatumLine)base.Original;
        public IImplicitDatumLine Master => (IImplicitDatumLine) base.Master;

        IHasCurveProxy IOccurrence<IHasCurveProxy>.Original => Original;
        IHasCurveProxy IOccurrence<IHasCurveProxy>.Master => Master;
        /// <summary>
        /// An occurrence has no definition of its own, so this is always null.
        /// </summary>
        public IDatumLineDef Definition => null;
        /// <summary>
        /// Each read builds a new transformed copy of the master's line, so changes to the copy do
        /// not reach the master.
        /// </summary>
        public ILine Line => ((IDatumLine)Master).Line.CreateTransformedCopy(TransformFromMaster);
        IMoniker<IDatumLine> IHasMoniker<IDatumLine>.Moniker => throw new System.NotSupportedException();
        IMoniker<IGeometric> IGeometric.GetTargetMoniker(IEvalContext sourceContext) => throw new System.NotSupportedException();
        IMoniker<IDatumLine> IDatumLine.GetTargetMoniker(IEvalContext sourceContext) => throw new System.NotSupportedException();
        public bool IsReversed => ((IGeometric)Master).IsReversed;
        /// <summary>
        /// Returns false with no transform if the master has no geometry; otherwise the out value
        /// is the transformed copy.
        /// </summary>
        public bool TryGetGeometry(out IGeometry geometry)
        {
            if (((IGeometric)Master).TryGetGeometry(out geometry))
            {
                geometry = geometry.CreateTransformedCopy(TransformFromMaster);
                // A null transformed copy yields false with geometry left null.
                return !(geometry is null);
            }

            return false;
        }

        /// <summary>
        /// Null both when there is no geometry and when the transformed geometry is not a
        /// TGeometry.
        /// </summary>
        public TGeometry GetGeometry<TGeometry>() where TGeometry : class, IGeometry =>
            TryGetGeometry(out var geometry) ? geometry as TGeometry : null;
        /// <summary>
        /// Answers from the master's geometry without building a transformed copy.
        /// </summary>
        public bool IsGeometry<TGeometry>() where TGeometry : class, IGeometry => ((IGeometric)Master).IsGeometry<TGeometry>();
        IMoniker<IGeometric> IGeometric.Moniker => throw new System.NotSupportedException();
        IMoniker<IGeometric> IHasMoniker<IGeometric>.GetTargetMoniker(IEvalContext sourceContext) => throw new System.NotSupportedException();
        /// <summary>
        /// The occurrence's placement comes from its instance, so bounding boxes and in-place
        /// transforms or scaling are not supported.
        /// </summary>
        public Box GetBoundingBox(Matrix transf) => throw new System.NotSupportedException();
        public void Transform(Matrix transform) => throw new System.NotSupportedException();
        public void Scale(NonUniformScale scale) => throw new System.NotSupportedException();
        public ICollection<IEvaluation> PinReferences => throw new System.NotSupportedException();
        /// <summary>
        /// Always reads false; setting throws.
        /// </summary>
        public bool Pinned { get => false;
            set => throw new System.NotSupportedException();
        }

        public bool IsCoincidentWithPinReferences => throw new System.NotSupportedException();
        
        public IGenericCurveProxy CurveProxy(IDatum datum) => throw new System.NotSupportedException();
        public IList<IGenericCurveProxy> CurveProxies => throw new System.NotSupportedException();
        /// <summary>
        /// Builds a trimmed curve from the master's proxy curve and the same transform used for
        /// Line.
        /// </summary>
        public ITrimmedCurve ProxyTrimmedCurve =>
            TrimmedCurve.Create(((IHasCurveProxy)Master).ProxyTrimmedCurve, TransformFromMaster);
        /// <summary>
        /// Layer, lock and line style or weight throw on both read and write.
        /// </summary>
        public ILayer Layer { get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }

        public bool IsLayerReadOnly => throw new System.NotSupportedException();
        public bool IsLocked { get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }

        public ILineStyle LineStyle { get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }

        public LineWeight LineWeight { get => throw new System.NotSupportedException();
            set => throw new System.NotSupportedException();
        }

        /// <summary>
        /// Every interface view returns the same Original and Master objects as the typed
        /// properties.
        /// </summary>
        IDatumLine IDatumLineOcc.Original => Original;
        IDatumLine IDatumLineOcc.Master => Master;
        IDatumLine IOccurrence<IDatumLine>.Original => Original;
        IDatumLine IOccurrence<IDatumLine>.Master => Master;
        IHasLayer IOccurrence<IHasLayer>.Original => Original;
        IHasLayer IOccurrence<IHasLayer>.Master => Master;
        IDatumBase IOccurrence<IDatumBase>.Original => Original;
        IDatumBase IOccurrence<IDatumBase>.Master => Master;
        IGeometric IGeometricOcc.Original => Original;
        IGeometric IGeometricOcc.Master => Master;
        IGeometric IOccurrence<IGeometric>.Original => Original;
        IGeometric IOccurrence<IGeometric>.Master => Master;

        /// <summary>
        /// Adds no state of its own; instance and original are kept by the base class.
        /// </summary>
        public ImplicitDatumLineOcc(ITransformInstance instance, IEvaluation original) : base(instance, original)
        {
        }
    }
}
