/*
 * Definition of a generated part that carries one flag, applyBlends. The flag is copied by Clone,
 * written by GetObjectData and restored from a GeneratedPartDef_v1 record through SetObjectData.
 * Evaluating the definition for a context creates a GeneratedPart.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class GeneratedPartDef : Definition, IGeneratedPartDef
    {
        public GeneratedPartDef(IDefinition parent)
            : base(parent)
        { }

        /// <summary>
        /// Copy constructor used by Clone. The base copies its own state first, then applyBlends is
        /// copied.
        /// </summary>
        protected GeneratedPartDef(GeneratedPartDef other)
            : base(other)
        {
            this.applyBlends = other.applyBlends;
        }

        public new IGeneratedPart GetEvaluation(IEvalContext context)
        {
            // The cast relies on CreateEvaluation returning an object that implements
            // IGeneratedPart.
            return (IGeneratedPart)base.GetEvaluation(context);
        }

        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new GeneratedPart(context, this);
        }

        public sealed override IDefinition Clone()
        {
            return new GeneratedPartDef(this);
        }

        #region Object data handling

        protected internal GeneratedPartDef(IDeserializationProxy proxy)
            : base(proxy)
        { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("applyBlends", this.applyBlends);

            // Records GeneratedPartDef_v1 as the type to deserialize, and that record's
            // applyBlends later reaches SetObjectData.
            DeserializationProxy.SetType(info, typeof(GeneratedPartDef_v1));
        }

        internal void SetObjectData(GeneratedPartDef_v1 data)
        {
            this.applyBlends = data.applyBlends;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Defaults to true, and the proxy constructor leaves it so until SetObjectData assigns the
        /// stored value.
        /// </summary>
        private bool applyBlends = true;
        /// <summary>
        /// Whether blends will be applied
        /// </summary>
        public bool ApplyBlends
        {
            get
            {
                return this.applyBlends;
            }
            set
            {
                // Backup runs only when the value really changes, and it runs before the
                // assignment.
                if (value == this.applyBlends)
                    return;
                Backup();
                this.applyBlends = value;
            }
        }

        #endregion
    }

}
