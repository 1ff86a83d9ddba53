using System;
using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Abstract base for detail-settings definitions; evaluation yields IObjectDetailSettings, and
    /// saving records the v1 data type so loading goes through the deserialization proxy.
    /// </summary>
    [Serializable]
    public abstract class ObjectDetailSettingsDef : Definition, IObjectDetailSettingsDef
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDetailSettingsDef"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public ObjectDetailSettingsDef(IDefinition parent) : base(parent)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDetailSettingsDef"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        protected ObjectDetailSettingsDef(ObjectDetailSettingsDef other) : base(other)
        {
        }

        /// <summary>
        /// Gets the evaluation.
        /// </summary>
        /// <param name="context">The context.</param>
        public new IObjectDetailSettings GetEvaluation(IEvalContext context)
        {
            // The cast throws InvalidCastException if the base evaluation returns anything other
            // than IObjectDetailSettings, so derived definitions must evaluate to that interface.
            return (IObjectDetailSettings)base.GetEvaluation(context);
        }

        #region Serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectDetailSettingsDef"/> class.
        /// </summary>
        /// <param name="proxy">The deserialization proxy.</param>
        protected internal ObjectDetailSettingsDef(Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Serializes the class using the specified serialization info.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        new public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Runs after the base writes its data, so the type recorded here is the one stored and
            // loading constructs ObjectDetailSettingsDef_v1 instead of this class.
            Serialization.DeserializationProxy.SetType(info, typeof(Serialization.ObjectDetailSettingsDef_v1));
        }

        /// <summary>
        /// The v1 data carries nothing for this level, so there is nothing to copy back.
        /// </summary>
        internal void SetObjectData(Serialization.ObjectDetailSettingsDef_v1 data)
        {
        }
        #endregion
    }
}
