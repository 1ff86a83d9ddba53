using System;

namespace OblaLio
{
    /// <summary>
    /// Represents custom attached attributes on model items.
    /// </summary>
    public class CustomBoolAttribute : CustomAttribute, ICustomBoolAttribute
    {
        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }
        
        new public ICustomBoolAttributeDef Definition { get { return (ICustomBoolAttributeDef)base.Definition; } }

        /// <summary>
        /// Creates a new custom attribute.
        /// </summary>
        /// <param name="parent">The owner of the attribute.</param>
        /// <param name="name">The name of the attribute.</param>
        /// <param name="value">The value of the attribute.</param>
        /// <returns>The new custom attribute.</returns>
        public static ICustomBoolAttribute Create(IEvaluation parent, string name, bool value)
        {
            Argument.IsNotNull("parent", parent);
            Argument.IsNotNull("name", name);
            // Each call makes a new definition under the parent's definition and returns its
            // evaluation in the parent's context.
            return new CustomBoolAttributeDef(parent.Definition, name, value).GetEvaluation(parent.Context);
        }

        protected internal CustomBoolAttribute(IEvalContext context, ICustomBoolAttributeDef def) : base(context, def)
        {
        }

        public bool Value
        {
            get { return Definition.Value; }
            set { Definition.Value = value; }
        }

        object ICustomAttribute.Value
        {
            get { return Value; }
            // Unboxing throws for null or any non-bool value.
            set { Value = (bool)value; }
        }

        public Type Type { get { return typeof(bool); } }

        ICustomAttribute ICustomAttribute.Copy(IEvaluation newParent)
        {
            return Copy(newParent);
        }

        public new ICustomBoolAttribute Copy(IEvaluation newParent)
        {
            // The copy gets this attribute's name and current value, and the source is left
            // unchanged.
            return Create(newParent, Name, Value);
        }
    }
}
