using System;

namespace OblaLio
{
    [Serializable]
    public class CustomNumberAttributeDef : CustomAttributeDef, ICustomNumberAttributeDef
    {
        double value;
        public CustomNumberAttributeDef(IDefinition parent, string name, double value) : base(parent, name)
        {
            this.value = value;
        }

        protected CustomNumberAttributeDef(CustomNumberAttributeDef other) : base(other)
        {
            this.value = other.value;
        }

        new public ICustomNumberAttribute GetEvaluation(IEvalContext context) { return (ICustomNumberAttribute)base.GetEvaluation(context); }
        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomNumberAttribute(context, this);
        }
        /// <summary>
        /// Clone keeps the same parent, unlike Copy.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new CustomNumberAttributeDef(this);
        }
        public double Value
        {
            get { return value; }
            set
            {
                // Skipping equal values avoids an undo backup entry for a no-op assignment.
                if (value == this.value) return;
                // Backup runs before the change so undo restores the previous value.
                Backup();
                this.value = value;
            }
        }
        // ICustomAttributeDef
        object ICustomAttributeDef.Value
        {
            get { return Value; }
            // Throws InvalidCastException or NullReferenceException when given anything other than
            // a boxed double.
            set { Value = (double)value; }
        }

        /// <summary>
        /// A copy gets the new parent with the current name and value.
        /// </summary>
        public new ICustomNumberAttributeDef Copy(IDefinition newParent) { return new CustomNumberAttributeDef(newParent, Name, value); }
        ICustomAttributeDef ICustomAttributeDef.Copy(IDefinition newParent) { return Copy(newParent); }
    }
}
