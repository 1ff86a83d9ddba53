using System;

using System.Runtime.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Abstract base for unit definitions; evaluation yields IObjectUnits, and saving records the
    /// v1 data type for the deserialization proxy.
    /// </summary>
    [Serializable]
    public abstract class ObjectUnitsDef : Definition, IObjectUnitsDef
    {

        /// <summary>
        /// Static, so the setting is shared by every units definition in the process.
        /// </summary>
        public static Flag DisableBackupOfUnitsForRunningJournals= false;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectUnitsDef"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        public ObjectUnitsDef(IDefinition parent) : base(parent)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectUnitsDef"/> class.
        /// </summary>
        /// <param name="other">The other.</param>
        protected ObjectUnitsDef(ObjectUnitsDef other) : base(other)
        {
        }

        /// <summary>
        /// Gets the evaluation.
        /// </summary>
        /// <param name="context">The context.</param>
        public new IObjectUnits GetEvaluation(IEvalContext context)
        {
            // Throws InvalidCastException unless the base evaluation returns IObjectUnits.
            return (IObjectUnits)base.GetEvaluation(context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ObjectUnitsDef"/> class.
        /// </summary>
        /// <param name="proxy">
        /// The deserialization proxy.
        /// </param>
        protected internal ObjectUnitsDef(Serialization.IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// The get object data.
        /// </summary>
        /// <param name="info">
        /// The info.
        /// </param>
        /// <param name="context">
        /// The context.
        /// </param>
        new public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // Must follow the base call so the stored type is ObjectUnitsDef_v1, which is then
            // used on load.
            Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.ObjectUnitsDef_v1));
        }
        /// <summary>
        /// The v1 data adds no fields at this level, so nothing is restored here.
        /// </summary>
        internal void SetObjectData(Serialization.ObjectUnitsDef_v1 data)
        {
        }
    }
}
