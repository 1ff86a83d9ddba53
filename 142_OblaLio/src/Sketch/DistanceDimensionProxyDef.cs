using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.DCMSketch;
using OblaLio.Serialization;

namespace OblaLio.Sketch
{
    /// <summary>
    /// The dimension proxy; there is only one dimension proxy per sketch (eval, not def), and they
    /// all connect to a dimension proxy def.  A dimension does not actually know which selection
    /// it is a dimension of, it is really just a part of the ISketchCurveProxy that has direct
    /// ISketchConstraintProxy children.  Since any question posed to a child of
    /// a sketch curve proxy (in this case a constraint proxy) will in fact go out to the curve
    /// proxy to ask for validity,
    /// we don't have to worry about whose request we are looking at, as long as we match the
    /// curve proxy that the sketch constraint is a child of.
    /// </summary>
    [Serializable]
    public class DistanceDimensionProxyDef : SketchDimensionProxyDef, ISerializable, IDeserializationCallback, IDistanceDimensionProxyDef
    {
        /// <summary>
        /// These flags default to false on creation and are saved with the design under the keys
        /// "startDirReversed" and "endDirReversed".
        /// </summary>
        private bool startDirReversed;
        private bool endDirReversed;

        /// <summary>
        /// Initializes a new instance of the <see cref="DistanceDimensionProxyDef"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="inputSelections">The input selections.</param>
        /// <param name="inputConstraintType">Type of the input constraint.</param>
        public DistanceDimensionProxyDef(
            IDatumDef parent,
            IList<OblaLio.Sketch.SketchSelection> inputSelections,
            IEvaluation dimension,
            IEvaluation dimensionPresentation,
            ConstraintType inputConstraintType,
            double dimensionValue,
            ChiralityFlag chiralityCase)
            : base(parent, inputSelections, dimension, dimensionPresentation, inputConstraintType, dimensionValue, chiralityCase)
        {
            startDirReversed = false;
            endDirReversed = false;
        }

        /// <summary>
        /// This protected copy constructor is expected to be called by the Clone() method.
        /// </summary>
        protected DistanceDimensionProxyDef(DistanceDimensionProxyDef other)
            : base(other)
        {
            startDirReversed = other.startDirReversed;
            endDirReversed = other.endDirReversed;
        }

        /// <summary>
        /// Makes a deep copy of this definition.
        /// </summary>
        /// <remarks>
        /// <para>Any <see cref="IHasMoniker{IDefinition}">moniker</see> associated with
        /// this item will not be copied.</para>
        /// </remarks>
        /// <returns>A deep copy of this definition.</returns>
        public sealed override IDefinition Clone()
        {
            return new DistanceDimensionProxyDef(this);
        }

        /// <summary>
        /// Creates the corresponding proxy evaluation.
        /// </summary>
        /// <param name="context">The evaluation context that will own the created
        /// evaluation.</param>
        /// <returns></returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            DistanceDimensionProxy proxy = new DistanceDimensionProxy(context, this);

            // A DCM dimension proxy is created only once per definition. Later evaluations reuse
            // the existing DCMHelper link.
            if (DCMHelper == null)
            {
                DCMDimensionProxy dcmProxy = new DCMDimensionProxy(DCMProviderManager.Instance.GetDcmProvider(proxy).GetDCMProvider, (DCMConstraintType)ConstraintType);

                DCMDataManagerBase.Instance.AddProxyRelationship(dcmProxy, proxy);
            }

            return proxy;
        }

        /// <summary>
        /// Gets/sets whether start direction reversed.
        /// </summary>
        public bool StartDirReversed
        {
            get
            {
                return startDirReversed;
            }
            set
            {
                // Setting the same value skips Backup, so unchanged flags add nothing to undo.
                if (startDirReversed == value)
                    return;
                // Backup must run before the field changes so undo can restore the previous value.
                Backup();
                this.startDirReversed = value;
            }
        }

        /// <summary>
        /// Gets/sets whether end direction reversed.
        /// </summary>
        public bool EndDirReversed
        {
            get
            {
                return endDirReversed;
            }
            set
            {
                if (endDirReversed == value)
                    return;
                Backup();
                this.endDirReversed = value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DistanceDimensionProxyDef"/> class.
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        public DistanceDimensionProxyDef(IDeserializationProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        /// <param name="context">Describes the object type Identifier.</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("startDirReversed", startDirReversed);
            info.AddValue("endDirReversed", endDirReversed);
            // The stored type name points deserialization at the v1 data class, which returns the
            // flags through SetObjectData.
            DeserializationProxy.SetType(info, typeof(DistanceDimensionProxyDef_v1));
        }

        internal void SetObjectData(DistanceDimensionProxyDef_v1 data)
        {
            startDirReversed = data.startDirReversed;
            endDirReversed = data.endDirReversed;
        }

        /// <summary>
        /// Called after all objects in a container have been fully deserialized.
        /// </summary>
        public void OnDeserialization(object sender)
        {
        }
    }
}
