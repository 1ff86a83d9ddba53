using System;

namespace OblaLio
{
    /// <summary>
    /// A user attribute holding a bool value, evaluated from <see cref="CustomUserBoolAttributeDef"/>.
    /// </summary>
    public class CustomUserBoolAttribute : CustomUserAttribute<bool>, ICustomUserBoolAttribute
    {
        public static ICustomUserBoolAttribute Create(IEvaluation parent, string name, bool value)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(name), name);

            return new CustomUserBoolAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        protected internal CustomUserBoolAttribute(IEvalContext context, ICustomUserBoolAttributeDef def)
            : base(context, def)
        {
        }

        public new IMoniker<ICustomUserBoolAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICustomUserBoolAttribute>(sourceContext);
        }

        public new IMoniker<ICustomUserBoolAttribute> Moniker
        {
            get { return GetMoniker<ICustomUserBoolAttribute>(Context); }
        }

        public new ICustomUserBoolAttributeDef Definition
        {
            get { return (ICustomUserBoolAttributeDef)base.Definition; }
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            bool value = Value;
            return value.ToString(formatProvider);
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CustomUserBoolAttributeOcc(instance, this);
        }
    }
}
