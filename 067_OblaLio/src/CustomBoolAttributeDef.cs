/*
 * Defines a custom attribute that holds a bool, creates CustomBoolAttribute evaluations from
 * itself, clones or copies itself, and round-trips its value through the v1 serialization record.
 * Writes to Value, whether typed or through the object-typed interface, go through one setter that
 * skips unchanged values and calls Backup first.
 */
using System;
using System.Runtime.Serialization;
using Serialization = OblaLio.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
    [Serializable]
    public class CustomBoolAttributeDef : CustomAttributeDef, ISerializable, ICustomBoolAttributeDef
    {
        bool value;
        public CustomBoolAttributeDef(IDefinition parent, string name, bool value) : base(parent, name)
        {
            this.value = value;
        }

        protected CustomBoolAttributeDef(CustomBoolAttributeDef other) : base(other)
        {
            this.value = other.value;
        }

        /// <summary>
        /// Narrows the base evaluation to the bool interface, and the cast fits the objects that
        /// CreateEvaluation below makes.
        /// </summary>
        new public ICustomBoolAttribute GetEvaluation(IEvalContext context) { return (ICustomBoolAttribute)base.GetEvaluation(context); }
        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomBoolAttribute(context, this);
        }
        public override sealed IDefinition Clone()
        {
            return new CustomBoolAttributeDef(this);
        }
        protected internal CustomBoolAttributeDef(IDeserializationProxy proxy) : base(proxy) { }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("value", this.value);
            DeserializationProxy.SetType(info, typeof(Serialization.CustomBoolAttributeDef_v1));
        }
        internal void SetObjectData(Serialization.CustomBoolAttributeDef_v1 data)
        {
            this.value = data.value;
        }

        public bool Value
        {
            get { return value; }
            set
            {
                if (value == this.value) return;
                Backup();
                this.value = value;
            }
        }
        // ICustomAttributeDef
        object ICustomAttributeDef.Value
        {
            get { return Value; }
            // Unboxing throws InvalidCastException for a non-bool value and NullReferenceException
            // for null.
            set { Value = (bool)value; }
        }

        /// <summary>
        /// Unlike Clone, which copies through the copy constructor, this builds a new definition
        /// under newParent from the current name and value.
        /// </summary>
        public new ICustomBoolAttributeDef Copy(IDefinition newParent) { return new CustomBoolAttributeDef(newParent, Name, value); }
        ICustomAttributeDef ICustomAttributeDef.Copy(IDefinition newParent) { return Copy(newParent); }
    }
}
