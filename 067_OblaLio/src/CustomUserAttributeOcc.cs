/*
 * Represents a custom user attribute as it occurs within an instance, created from that instance
 * and the original attribute. Name, Value, Type and both string conversions delegate to the Master
 * attribute resolved by the Occurrence base. Reads therefore show the master's data, and writes
 * change the master rather than the occurrence. Parent is read-only here. Monikers are built from
 * the occurrence itself, using either its own context or a caller's context.
 */
using System;
using OblaLio;
namespace OblaLio
{
    public abstract class CustomUserAttributeOcc<TValueType> : Occurrence, ICustomUserAttributeOcc, ICustomUserAttribute, IEvaluation, IDeleteStateProvider, OblaLio.IHasMoniker<IEvaluation>, OblaLio.IHasMoniker<ICustomUserAttribute>, IHasName, IStringValueProvider, IOccurrence<ICustomUserAttribute>, IOccurrence, OblaLio.IHasMoniker<IOccurrence>, IEvaluationOcc, IOccurrence<IEvaluation>
    {
        public CustomUserAttributeOcc(OblaLio.IInstance instance, ICustomUserAttribute original) : base(instance, original)
        {
        }


        public ICustomUserAttribute Original
        {
            get
            {
                return (ICustomUserAttribute)base.Original;
            }
        }
        public ICustomUserAttribute Master
        {
            get
            {
                // Narrows the base Master to the attribute interface; every value, name and string
                // member below depends on it.
                return (ICustomUserAttribute)base.Master;
            }
        }
        public IMoniker<ICustomUserAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return this.GetMoniker<ICustomUserAttribute>(sourceContext);
        }

        public IMoniker<ICustomUserAttribute> Moniker
        {
            get
            {
                return this.GetMoniker<ICustomUserAttribute>(Context);
            }
        }
        public ICustomUserAttributeDef Definition
        {
            get
            {
                return (ICustomUserAttributeDef)base.Definition;
            }
        }
        public new IEvaluation Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                // Any assignment throws Occurrence.ErrorNotSupported; only reading passes through
                // to the base Parent.
                throw Occurrence.ErrorNotSupported;
            }
        }
        public TValueType Value
        {
            get
            {
                // Casts the master to the concrete CustomUserAttribute<TValueType>, so typed
                // access works only when the master is that class with the same type argument;
                // otherwise the cast throws InvalidCastException.
                return ((CustomUserAttribute<TValueType>)(OblaLio.ICustomUserAttribute)this.Master).Value;
            }
            set
            {
                ((CustomUserAttribute<TValueType>)(OblaLio.ICustomUserAttribute)this.Master).Value = value;
            }
        }
        public string Name
        {
            get
            {
                return this.Master.Name;
            }
            set
            {
                this.Master.Name = value;
            }
        }
        object ICustomUserAttribute.Value
        {
            get
            {
                return this.Master.Value;
            }
            set
            {
                this.Master.Value = value;
            }
        }
        public System.Type Type
        {
            get
            {
                return this.Master.Type;
            }
        }
        public string StringValue()
        {
            // Goes through IStringValueProvider so that the master's own implementation, including
            // any override, produces the text.
            return ((IStringValueProvider)this.Master).StringValue();
        }
        public string StringValue(IFormatProvider formatProvider)
        {
            return ((IStringValueProvider)this.Master).StringValue(formatProvider);
        }
    }
}
