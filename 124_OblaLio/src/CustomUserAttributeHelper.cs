using System;

namespace OblaLio
{
    /// <summary>
    /// Adds custom user attributes (named number, text, bool and date values) to a part.
    /// </summary>
    public static class CustomUserAttributeHelper
    {
        public static ICustomUserNumberAttributeDef NewNumberAttributeDef(IDefinition parent, string name, double value)
        {
            return new CustomUserNumberAttributeDef(parent, name, value);
        }

        public static ICustomUserTextAttributeDef NewTextAttributeDef(IDefinition parent, string name, string value)
        {
            return new CustomUserTextAttributeDef(parent, name, value);
        }

        public static ICustomUserBoolAttributeDef NewBoolAttributeDef(IDefinition parent, string name, bool value)
        {
            return new CustomUserBoolAttributeDef(parent, name, value);
        }

        public static ICustomUserDateAttributeDef NewDateAttributeDef(IDefinition parent, string name, DateTime value)
        {
            return new CustomUserDateAttributeDef(parent, name, value);
        }

        public static ICustomUserNumberAttribute NewNumberAttribute(IEvaluation parent, string name, double value)
        {
            return new CustomUserNumberAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        public static ICustomUserTextAttribute NewTextAttribute(IEvaluation parent, string name, string value)
        {
            return new CustomUserTextAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        public static ICustomUserBoolAttribute NewBoolAttribute(IEvaluation parent, string name, bool value)
        {
            return new CustomUserBoolAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        public static ICustomUserDateAttribute NewDateAttribute(IEvaluation parent, string name, DateTime value)
        {
            return new CustomUserDateAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }
    }
}
