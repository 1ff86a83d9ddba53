using System;
using System.Runtime.Serialization;

using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition (of an evaluation) that consists of a pattern of element evaluations.
    /// </summary>
    /// <remarks>This definition is not currently enabled for creation by users.</remarks>
    /// <!-- This type is only CORE as it is required by CutoutPatternInfo -->
    [Serializable]
    public class EvaluationPatternDef : UsageCountedDefinition, IEvaluationPatternDef, ISerializable
    {
        /// <summary>
        /// :nodoc:
        /// </summary>
        /// <param name="parent"></param>
        public EvaluationPatternDef(IDefinition parent)
            : base(parent)
        {
        }


        /// <summary>
        /// :nodoc:
        /// </summary>
        /// <param name="other"></param>
        protected EvaluationPatternDef(EvaluationPatternDef other)
            : base(other)
        {
            // Copies both fields so the clone is saved and evaluated the same way as the source.
            isLightweight = other.isLightweight;
            patternBase = other.patternBase;
        }

        /// <summary>
        /// Retrieves or creates the evaluation for the definition
        /// </summary>
        public new IEvaluationPattern GetEvaluation(IEvalContext context)
        {
            return (IEvaluationPattern)base.GetEvaluation(context);
        }

        /// <summary>
        /// Gets or sets the pattern base
        /// </summary>
        public PatternBase PatternBase
        {
            get { return patternBase; }
            set
            {
                // Backup runs before the value changes so the earlier state can be restored.
                // Unlike IsLightweight, it runs even when the value is unchanged.
                Backup();
                patternBase = value;
            }
        }

        /// <summary>
        /// Gets or sets whether the pattern is a lightweight pattern or not
        /// </summary>
        /// <remarks>The pattern based on faces cut symmetrically into the host body by punch faces.</remarks>
        public bool IsLightweight
        {
            get { return isLightweight; }
            set
            {
                // Setting the same value does nothing and records no backup.
                if (isLightweight == value)
                    return;
                Backup();
                isLightweight = value;
            }
        }

        private bool isLightweight;
        private PatternBase patternBase;

        /// <summary>
        /// :nodoc:
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new EvaluationPattern(context, this);
        }

        /// <summary>
        /// :nodoc:
        /// </summary>
        /// <returns></returns>
        public override IDefinition Clone()
        {
            return new EvaluationPatternDef(this);
        }

        /// <summary>
        /// One shared key for all instances; it must match the worker type that
        /// CreateDefinitionUpdateWorker returns.
        /// </summary>
        static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
        /// <summary>
        /// Create a DefaultDefinitionUpdateWorkerWithNoPostUpdate.
        /// </summary>
        /// <returns>DefaultDefinitionUpdateWorkerWithNoPostUpdate.</returns>
        public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
        {
            return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
        }
        /// <summary>
        /// Gets the key for the appropriate DefinitionUpdateWorker (static).
        /// </summary>
        /// <value>The update worker key.</value>
        public override DefinitionUpdateWorkerKey UpdateWorkerKey
        {
            get { return definitionUpdateWorkerKey; }
        }

        #region Deserialization
        /// <summary>
        /// Used when loading saved data. The fields are then filled by SetObjectData, not in this
        /// constructor.
        /// </summary>
        protected internal EvaluationPatternDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy) { }
        #endregion

        #region ISerializable Members
        /// <summary>
        /// Called by the .NET serialization binary protocol to serialize the implementor of this interface.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        /// <remarks>This method is not intended to be called by user code.</remarks>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // These field names, together with the versioned type set below, make up the saved
            // format. Renaming either breaks loading files saved earlier.
            info.AddValue("isLightweight", isLightweight);
            info.AddValue("patternBase", patternBase);
            // Data is loaded back through the versioned type, which hands its values to
            // SetObjectData.
            OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.EvaluationPatternDef_v1));
        }

        internal void SetObjectData(OblaLio.Serialization.EvaluationPatternDef_v1 data)
        {
            isLightweight = data.isLightweight;
            patternBase = data.patternBase;
        }
        #endregion
    }
}
