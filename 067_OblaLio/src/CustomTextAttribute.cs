/*
 * A custom attribute holding a string whose value lives in its definition object, so reading or
 * writing Value goes to that definition. Create builds a new definition under the parent's
 * definition and returns that definition's evaluation in the parent's context. Copy calls Create
 * again with the current name and value. The untyped ICustomAttribute members forward to the typed
 * ones.
 */
using System;

namespace OblaLio
{
    public class CustomTextAttribute : CustomAttribute, ICustomTextAttribute
    {
        public new ICustomTextAttributeDef Definition
        {
            get { return (ICustomTextAttributeDef)(object)base.Definition; }
        }

        public static ICustomTextAttribute Create(IEvaluation parent, string name, string value)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(name), name);

            return ((ICustomTextAttributeDef)new CustomTextAttributeDef(parent.Definition, name, value)).GetEvaluation(parent.Context);
        }

        internal protected CustomTextAttribute(IEvalContext context, ICustomTextAttributeDef def)
            : base(context, def)
        {
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Returns null for every instance.
            return null;
        }

        public string Value
        {
            get { return Definition.Value; }
            set { Definition.Value = value; }
        }

        object ICustomAttribute.Value
        {
            get { return Value; }
            // The string cast lets null through, but any other type, for example a boxed 5, throws
            // InvalidCastException.
            set { Value = (string)value; }
        }

        public Type Type
        {
            get { return typeof(string); }
        }

        public new ICustomTextAttribute Copy(IEvaluation newParent)
        {
            return Create(newParent, Name, Value);
        }

        ICustomAttribute ICustomAttribute.Copy(IEvaluation newParent)
        {
            return Copy(newParent);
        }
    }
}
