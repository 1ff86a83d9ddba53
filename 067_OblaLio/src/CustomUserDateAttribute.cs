using System;

namespace OblaLio
{
    /// <summary>
    /// A user attribute holding a DateTime value, evaluated from <see cref="CustomUserDateAttributeDef"/>.
    /// </summary>
    public class CustomUserDateAttribute : CustomUserAttribute<DateTime>, ICustomUserDateAttribute
    {
        public static ICustomUserDateAttribute Create(IEvaluation parent, string name, DateTime value)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(name), name);

            return new CustomUserDateAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        protected internal CustomUserDateAttribute(IEvalContext context, ICustomUserDateAttributeDef def)
            : base(context, def)
        {
        }

        public new IMoniker<ICustomUserDateAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICustomUserDateAttribute>(sourceContext);
        }

        public new IMoniker<ICustomUserDateAttribute> Moniker
        {
            get { return GetMoniker<ICustomUserDateAttribute>(Context); }
        }

        public new ICustomUserDateAttributeDef Definition
        {
            get { return (ICustomUserDateAttributeDef)base.Definition; }
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            DateTime value = Value;
            return value.ToString(formatProvider);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CustomUserDateAttributeOcc(instance, this);
        }
    }
}
