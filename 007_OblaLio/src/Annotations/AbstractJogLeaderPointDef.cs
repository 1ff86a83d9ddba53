using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Base definition of a jog leader point.
    /// </summary>
    [Serializable]
    public abstract class AbstractJogLeaderPointDef : AnnotationLeaderPointDef, IAbstractJogLeaderPointDef
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractJogLeaderPointDef"/> class.
        /// </summary>
        /// <param name="parent">
        /// The definition of the object that owns this definition.
        /// </param>
        public AbstractJogLeaderPointDef(OblaLio.IDefinition parent) : base(parent)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbstractJogLeaderPointDef"/> class.
        /// </summary>
        /// <param name="other">
        /// The definition to clone.
        /// </param>
        protected AbstractJogLeaderPointDef(AbstractJogLeaderPointDef other) : base(other)
        {
        }

        /// <summary>
        /// Gets the evaluation of this definition for the specified context.
        /// </summary>
        /// <param name="context">The context being asked for.</param>
        new public IAbstractJogLeaderPoint GetEvaluation(OblaLio.IEvalContext context)
        {
            // The cast assumes the base evaluation for this definition is always a jog leader
            // point; any other type throws an invalid cast.
            return (IAbstractJogLeaderPoint)base.GetEvaluation(context);
        }

        #region Serialization
        /// Serialization Constructor
        protected internal AbstractJogLeaderPointDef(IDeserializationProxy proxy) : base(proxy)
        { }

        /// Serialization GetObjectData
        public new virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Records the versioned proxy type in the stream, so that on reading,
            // AbstractJogLeaderPointDef_v1 is created to restore this data. It must run after the
            // base call, so the base data is written first and this type entry is the one kept.
            DeserializationProxy.SetType(info, typeof(AbstractJogLeaderPointDef_v1));
        }

        /// <summary>
        /// Has nothing to restore, because this class adds no stored fields beyond those its base
        /// handles.
        /// </summary>
        internal void SetObjectData(AbstractJogLeaderPointDef_v1 data)
        {
        }
        #endregion
    }
}
