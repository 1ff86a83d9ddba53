using System;

namespace OblaLio
{
    /// <summary>
    /// A user attribute holding a double value, evaluated from <see cref="CustomUserNumberAttributeDef"/>.
    /// </summary>
    public class CustomUserNumberAttribute : CustomUserAttribute<double>, ICustomUserNumberAttribute
    {
        public static ICustomUserNumberAttribute Create(IEvaluation parent, string name, double value)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(name), name);

            return new CustomUserNumberAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        protected internal CustomUserNumberAttribute(IEvalContext context, ICustomUserNumberAttributeDef def)
            : base(context, def)
        {
        }

        public new IMoniker<ICustomUserNumberAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICustomUserNumberAttribute>(sourceContext);
        }

        public new IMoniker<ICustomUserNumberAttribute> Moniker
        {
            get { return GetMoniker<ICustomUserNumberAttribute>(Context); }
        }

        public new ICustomUserNumberAttributeDef Definition
        {
            get { return (ICustomUserNumberAttributeDef)base.Definition; }
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            double value = Value;
            return value.ToString(formatProvider);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CustomUserNumberAttributeOcc(instance, this);
        }
    }
}
