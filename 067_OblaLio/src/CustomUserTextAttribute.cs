using System;

namespace OblaLio
{
    /// <summary>
    /// A user attribute holding a string value, evaluated from <see cref="CustomUserTextAttributeDef"/>.
    /// </summary>
    public class CustomUserTextAttribute : CustomUserAttribute<string>, ICustomUserTextAttribute
    {
        public static ICustomUserTextAttribute Create(IEvaluation parent, string name, string value)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(name), name);

            return new CustomUserTextAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        protected internal CustomUserTextAttribute(IEvalContext context, ICustomUserTextAttributeDef def)
            : base(context, def)
        {
        }

        public new IMoniker<ICustomUserTextAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICustomUserTextAttribute>(sourceContext);
        }

        public new IMoniker<ICustomUserTextAttribute> Moniker
        {
            get { return GetMoniker<ICustomUserTextAttribute>(Context); }
        }

        public new ICustomUserTextAttributeDef Definition
        {
            get { return (ICustomUserTextAttributeDef)base.Definition; }
        }

        public override string StringValue(IFormatProvider formatProvider)
        {
            string value = Value;
            return value;
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CustomUserTextAttributeOcc(instance, this);
        }
    }
}
