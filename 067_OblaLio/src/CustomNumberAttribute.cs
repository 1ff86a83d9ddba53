/*
 * A custom attribute holding a double whose value lives in its definition object, so reading or
 * writing Value goes to that definition. Create builds a new definition under the parent's
 * definition and returns that definition's evaluation in the parent's context. Copy calls Create
 * again with the current name and value. The untyped ICustomAttribute members forward to the typed
 * ones.
 */
using System;

namespace OblaLio
{
    public class CustomNumberAttribute : CustomAttribute, ICustomNumberAttribute
    {
        /// <summary>
        /// Returns null for every instance.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        public new ICustomNumberAttributeDef Definition
        {
            get { return (ICustomNumberAttributeDef)(object)base.Definition; }
        }

        public static ICustomNumberAttribute Create(IEvaluation parent, string name, double value)
        {
            Argument.IsNotNull(nameof(parent), parent);
            Argument.IsNotNull(nameof(name), name);

            return ((ICustomNumberAttributeDef)new CustomNumberAttributeDef(parent.Definition, name, value)).GetEvaluation(parent.Context);
        }

        internal protected CustomNumberAttribute(IEvalContext context, ICustomNumberAttributeDef def)
            : base(context, def)
        {
        }

        public double Value
        {
            get { return Definition.Value; }
            set { Definition.Value = value; }
        }

        object ICustomAttribute.Value
        {
            get { return Value; }
            // Unboxing cast: only a boxed double is accepted, so a boxed int such as 3 throws
            // InvalidCastException rather than being converted.
            set { Value = (double)value; }
        }

        public Type Type
        {
            get { return typeof(double); }
        }

        public new ICustomNumberAttribute Copy(IEvaluation newParent)
        {
            return Create(newParent, Name, Value);
        }

        ICustomAttribute ICustomAttribute.Copy(IEvaluation newParent)
        {
            return Copy(newParent);
        }
    }
}
