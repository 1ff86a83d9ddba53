/*
 * Serves as the typed base for a custom user attribute evaluation whose name and value are kept on
 * its ICustomUserAttributeDef definition rather than on the evaluation itself. Name and both the
 * typed and untyped Value properties read and write that definition. Type reports the generic
 * argument. Subclasses supply only the format-aware string conversion.
 */
using System;
using OblaLio;
namespace OblaLio
{
    public abstract class CustomUserAttribute<TValueType> : Evaluation, ICustomUserAttribute, IEvaluation, IDeleteStateProvider, OblaLio.IHasMoniker<IEvaluation>, OblaLio.IHasMoniker<ICustomUserAttribute>, IHasName, IStringValueProvider
    {
        protected internal CustomUserAttribute(IEvalContext context, ICustomUserAttributeDef def) : base(context, def)
        {
        }
        public IMoniker<ICustomUserAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICustomUserAttribute>(sourceContext);
        }

        public IMoniker<ICustomUserAttribute> Moniker
        {
            get
            {
                // Unlike GetTargetMoniker, this builds the moniker from the evaluation's own
                // Context instead of a caller-supplied one.
                return this.GetMoniker<ICustomUserAttribute>(Context);
            }
        }
        public virtual string StringValue()
        {
            return Value.ToString();
        }
        public abstract string StringValue(IFormatProvider formatProvider);

        public ICustomUserAttributeDef Definition
        {
            get
            {
                // Downcasts the base definition, relying on the constructor having received an
                // ICustomUserAttributeDef.
                return (ICustomUserAttributeDef)base.Definition;
            }
        }
        public string Name
        {
            get
            {
                return this.Definition.Name;
            }
            set
            {
                this.Definition.Name = value;
            }
        }
        object ICustomUserAttribute.Value
        {
            get
            {
                return this.Definition.Value;
            }
            set
            {
                this.Definition.Value = value;
            }
        }
        public TValueType Value
        {
            get
            {
                // Casts or unboxes the stored object, so a value set through the untyped
                // ICustomUserAttribute.Value that is not a TValueType makes this getter throw
                // InvalidCastException.
                return (TValueType)this.Definition.Value;
            }
            set
            {
                this.Definition.Value = value;
            }
        }
        public System.Type Type
        {
            get
            {
                return typeof(TValueType);
            }
        }
    }
}
