using System;

namespace OblaLio
{
    [Serializable]
    public class CustomTextAttributeDef : CustomAttributeDef, ICustomTextAttributeDef
    {
        string value;
        public CustomTextAttributeDef(IDefinition parent, string name, string value) : base(parent, name)
        {
            this.value = value;
        }

        protected CustomTextAttributeDef(CustomTextAttributeDef other) : base(other)
        {
            this.value = other.value;
        }

        new public ICustomTextAttribute GetEvaluation(IEvalContext context) { return (ICustomTextAttribute)base.GetEvaluation(context); }
        public override sealed IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new CustomTextAttribute(context, this);
        }
        /// <summary>
        /// Clone keeps the same parent, unlike Copy.
        /// </summary>
        public override sealed IDefinition Clone()
        {
            return new CustomTextAttributeDef(this);
        }
        public string Value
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
            // A null passes through and becomes the text value; anything other than a string throws
            // InvalidCastException.
            set { Value = (string)value; }
        }

        /// <summary>
        /// A copy gets the new parent with the current name and value.
        /// </summary>
        public new ICustomTextAttributeDef Copy(IDefinition newParent) { return new CustomTextAttributeDef(newParent, Name, value); }
        ICustomAttributeDef ICustomAttributeDef.Copy(IDefinition newParent) { return Copy(newParent); }
    }
}
