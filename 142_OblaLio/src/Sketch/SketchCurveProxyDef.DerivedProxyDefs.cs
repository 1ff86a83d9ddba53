/*
 * Defines the proxy definitions for sketch axes, origins, circles, ellipses, lines, splines and
 * points. Each class reports the curve type it expects and clones itself through a protected copy
 * constructor. When asked for an evaluation, it builds the matching sketch proxy. If no DCM helper
 * is set yet, it also builds a matching DCM proxy and registers the pair with the DCM data
 * manager. Serialization writes the base state plus evalMoniker and tags the data with a _v1 type,
 * which SetObjectData later restores from. Axis and origin are always reference geometry: their
 * constructors pass true and their restore sets true, so isReference is not stored for them.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
using OblaLio.DCMSketch;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Definition of a sketch axis proxy: always a reference, and it expects a line curve.
    /// </summary>
    [Serializable()]
    public class SketchAxisProxyDef : SketchCurveProxyDef, ISketchAxisProxyDef, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// Passes true as isReference to the base, so an axis built here cannot be non-reference.
        /// </summary>
        public SketchAxisProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval)
            : base(parent, possibleDatumOcc, sketchEval, true)
        { }

        /// <summary>
        /// Copy constructor used by Clone; all state copying is left to the base.
        /// </summary>
        protected SketchAxisProxyDef(SketchAxisProxyDef other)
            : base(other)
        { }

        /// <summary>
        /// Goes through the copy constructor so the clone keeps the SketchAxisProxyDef type rather
        /// than the base type.
        /// </summary>
        public override IDefinition Clone()
        {
            return new SketchAxisProxyDef(this);
        }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Line;
            }
        }

        /// <summary>
        /// Creates the SketchAxisProxy evaluation for context and, only when DCMHelper is null,
        /// also creates a DCMAxisProxy for it and registers the pair before returning.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            var result = new SketchAxisProxy(context, this);
            // If a DCM helper already exists, the new evaluation is returned with no DCM proxy
            // made here.
            if (DCMHelper == null)
            {
                // The DCM provider is looked up from the evaluation's parent cast to IDatum; a
                // parent that is not an IDatum throws InvalidCastException at this cast.
                var dcmPrxy = new DCMAxisProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                // The pair is registered first, so it already exists when
                // UpdateCurveProxyRelationship runs for result.
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }
#region Serialization
        /// <summary>
        /// Deserialization entry point: the base reads its state from the proxy, and this class's
        /// own fields are set through SetObjectData.
        /// </summary>
        public SketchAxisProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Writes the base data first, then evalMoniker; isReference is not written because an axis
        /// is always a reference.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            // Tags the stored data with SketchAxisProxyDef_v1, the type whose instance
            // SetObjectData reads back.
            DeserializationProxy.SetType(info, typeof(SketchAxisProxyDef_v1));
        }

        /// <summary>
        /// Only evalMoniker is read from the _v1 data; isReference is forced to true to match the
        /// constructor.
        /// </summary>
        internal void SetObjectData(SketchAxisProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = true;
        }

        /// <summary>
        /// No work is done after the object graph is rebuilt; the fields were already set in
        /// SetObjectData.
        /// </summary>
        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }

    /// <summary>
    /// Definition of the sketch origin proxy. Like the axis it is always a reference, but it
    /// expects a Spline curve, and its evaluation is a SketchOriginProxy paired with a
    /// DCMOriginProxy.
    /// </summary>
    [Serializable()]
    public class SketchOriginProxyDef : SketchCurveProxyDef, ISketchOriginProxyDef, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// isReference is fixed to true here as well, matching the restore in SetObjectData.
        /// </summary>
        public SketchOriginProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval)
            : base(parent, possibleDatumOcc, sketchEval, true)
        { }

        public override IDefinition Clone()
        {
            return new SketchOriginProxyDef(this);
        }

        protected SketchOriginProxyDef(SketchOriginProxyDef other)
            : base(other)
        { }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Spline;
            }
        }

        /// <summary>
        /// Same flow as the axis: build the evaluation, then create and register a DCMOriginProxy
        /// only when DCMHelper is null.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            var result = new SketchOriginProxy(context, this);
            if (DCMHelper == null)
            {
                var dcmPrxy = new DCMOriginProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }

        #region Serialization
        public SketchOriginProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Same layout as the axis: base data and evalMoniker but no isReference, tagged with
        /// SketchOriginProxyDef_v1.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            DeserializationProxy.SetType(info, typeof(SketchOriginProxyDef_v1));
        }

        /// <summary>
        /// isReference is set to true rather than read, since GetObjectData never stored it.
        /// </summary>
        internal void SetObjectData(SketchOriginProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = true;
        }

        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }


    /// <summary>
    /// Circle proxy definition. Unlike the axis and origin, its reference flag comes from the
    /// caller and is saved and restored.
    /// </summary>
    [Serializable()]
    public class SketchCircleProxyDef : SketchCurveProxyDef, ISketchCircleProxyDef, ISerializable, IDeserializationCallback
    {
        /// <summary>
        /// isReference is passed through unchanged, so this one class serves both reference and
        /// regular circles.
        /// </summary>
        public SketchCircleProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval, bool isReference)
            : base(parent, possibleDatumOcc, sketchEval, isReference)
        { }

        public override IDefinition Clone()
        {
            return new SketchCircleProxyDef(this);
        }

        protected SketchCircleProxyDef(SketchCircleProxyDef other)
            : base(other)
        { }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Circle;
            }
        }

        /// <summary>
        /// Builds a SketchCircleProxy; a DCMCircleProxy is created and registered only when
        /// DCMHelper is null.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            SketchCircleProxy result = new SketchCircleProxy(context, this);
            if (DCMHelper == null)
            {
                var dcmPrxy = new DCMCircleProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }
        #region Serialization
        public SketchCircleProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Writes isReference next to evalMoniker, so a reference circle stays one after a round
        /// trip through SketchCircleProxyDef_v1.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            info.AddValue("isReference", isReference);
            DeserializationProxy.SetType(info, typeof(SketchCircleProxyDef_v1));

        }

        /// <summary>
        /// Both fields are copied from the _v1 data; neither is defaulted, unlike the axis and
        /// origin.
        /// </summary>
        internal void SetObjectData(SketchCircleProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = data.isReference;
        }

        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }

    /// <summary>
    /// Ellipse proxy definition, following the circle's pattern with Ellipse as the expected curve
    /// type and DCMEllipseProxy as its DCM counterpart.
    /// </summary>
    [Serializable()]
    public class SketchEllipseProxyDef : SketchCurveProxyDef, ISketchEllipseProxyDef, ISerializable, IDeserializationCallback
    {
        public SketchEllipseProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval, bool isReference)
            : base(parent, possibleDatumOcc, sketchEval, isReference)
        { }

        public override IDefinition Clone()
        {
            return new SketchEllipseProxyDef(this);
        }

        protected SketchEllipseProxyDef(SketchEllipseProxyDef other)
            : base(other)
        { }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Ellipse;
            }
        }

        /// <summary>
        /// Builds a SketchEllipseProxy and, only if no DCM helper is set yet, a registered
        /// DCMEllipseProxy.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            SketchEllipseProxy result = new SketchEllipseProxy(context, this);
            if (DCMHelper == null)
            {
                var dcmPrxy = new DCMEllipseProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }
        #region Serialization
        public SketchEllipseProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Stores evalMoniker and isReference under the same keys the circle uses, tagged with
        /// SketchEllipseProxyDef_v1.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            info.AddValue("isReference", isReference);
            DeserializationProxy.SetType(info, typeof(SketchEllipseProxyDef_v1));

        }

        internal void SetObjectData(SketchEllipseProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = data.isReference;
        }

        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }

    /// <summary>
    /// Line proxy definition; it expects a Line curve like the axis, but its reference flag is
    /// chosen by the caller and serialized.
    /// </summary>
    [Serializable()]
    public class SketchLineProxyDef : SketchCurveProxyDef, ISketchLineProxyDef, ISerializable, IDeserializationCallback
    {
        public SketchLineProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval, bool isReference)
            : base(parent, possibleDatumOcc, sketchEval, isReference)
        { }

        public override IDefinition Clone()
        {
            return new SketchLineProxyDef(this);
        }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Line;
            }
        }

        protected SketchLineProxyDef(SketchLineProxyDef other)
            : base(other)
        { }

        /// <summary>
        /// Creates a SketchLineProxy, with a DCMLineProxy registered when DCMHelper is null.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            SketchLineProxy result = new SketchLineProxy(context, this);
            if (DCMHelper == null)
            {
                var dcmPrxy = new DCMLineProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }
        #region Serialization
        public SketchLineProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            info.AddValue("isReference", isReference);
            DeserializationProxy.SetType(info, typeof(SketchLineProxyDef_v1));

        }

        /// <summary>
        /// Restores both evalMoniker and isReference from SketchLineProxyDef_v1.
        /// </summary>
        internal void SetObjectData(SketchLineProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = data.isReference;
        }

        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }

    /// <summary>
    /// Spline proxy definition; it expects a Spline curve and pairs with a DCMSplineProxy.
    /// </summary>
    [Serializable()]
    public class SketchSplineProxyDef : SketchCurveProxyDef, ISketchSplineProxyDef, ISerializable, IDeserializationCallback
    {
        public SketchSplineProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval, bool isReference)
            : base(parent, possibleDatumOcc, sketchEval, isReference)
        { }

        public override IDefinition Clone()
        {
            return new SketchSplineProxyDef(this);
        }

        protected SketchSplineProxyDef(SketchSplineProxyDef other)
            : base(other)
        { }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Spline;
            }
        }

        /// <summary>
        /// Creates a SketchSplineProxy, with a DCMSplineProxy registered only when no DCM helper
        /// exists.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            SketchSplineProxy result = new SketchSplineProxy(context, this);
            if (DCMHelper == null)
            {
                var dcmPrxy = new DCMSplineProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }
        #region Serialization
        public SketchSplineProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            info.AddValue("isReference", isReference);
            DeserializationProxy.SetType(info, typeof(SketchSplineProxyDef_v1));

        }

        internal void SetObjectData(SketchSplineProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = data.isReference;
        }

        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }

    /// <summary>
    /// Point proxy definition. Its ExpectedCurveType returns Spline, the same value as the spline
    /// and origin definitions, while its evaluation and DCM counterpart are point-specific.
    /// </summary>
    [Serializable()]
    public class SketchPointProxyDef : SketchCurveProxyDef, ISketchPointProxyDef, ISerializable, IDeserializationCallback
    {
        public SketchPointProxyDef(IDatumDef parent, IDatum possibleDatumOcc, IEvaluation sketchEval, bool isReference)
            : base(parent, possibleDatumOcc, sketchEval, isReference)
        { }

        public override IDefinition Clone()
        {
            return new SketchPointProxyDef(this);
        }

        protected SketchPointProxyDef(SketchPointProxyDef other)
            : base(other)
        { }

        public override CurveType ExpectedCurveType
        {
            get
            {
                return CurveType.Spline;
            }
        }

        /// <summary>
        /// Builds a SketchPointProxy and, when DCMHelper is null, a DCMPointProxy registered with
        /// the data manager.
        /// </summary>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            SketchPointProxy result = new SketchPointProxy(context, this);
            if (DCMHelper == null)
            {
                var dcmPrxy = new DCMPointProxy(DCMProviderManager.Instance.DemandProvider((IDatum)result.Parent).GetDCMProvider, result);
                DCMDataManagerBase.Instance.AddProxyRelationship(dcmPrxy, result);
                DCMDataManagerBase.Instance.UpdateCurveProxyRelationship(result);
            }
            return result;
        }
        #region Serialization
        public SketchPointProxyDef(IDeserializationProxy proxy) : base(proxy) { }

        /// <summary>
        /// Saves evalMoniker and isReference after the base data, tagged with
        /// SketchPointProxyDef_v1.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("evalMoniker", evalMoniker);
            info.AddValue("isReference", isReference);
            DeserializationProxy.SetType(info, typeof(SketchPointProxyDef_v1));
        }

        /// <summary>
        /// Restores both fields from SketchPointProxyDef_v1 as written by GetObjectData.
        /// </summary>
        internal void SetObjectData(SketchPointProxyDef_v1 data)
        {
            evalMoniker = data.evalMoniker;
            isReference = data.isReference;
        }

        public void OnDeserialization(object sender)
        {
        }
        #endregion
    }
}
