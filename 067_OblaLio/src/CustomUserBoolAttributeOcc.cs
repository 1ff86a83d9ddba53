using System;

namespace OblaLio
{
    /// <summary>
    /// Occurrence of <see cref="CustomUserBoolAttribute"/>.
    /// </summary>
    public class CustomUserBoolAttributeOcc : CustomUserAttributeOcc<bool>, ICustomUserBoolAttributeOcc
    {
        /// <summary>
        /// Constructor, automatically adds itself to containing instance.
        /// </summary>
        /// <param name="instance">Instance containing occurrence.</param>
        /// <param name="original">Original attribute.</param>
        public CustomUserBoolAttributeOcc(IInstance instance, ICustomUserBoolAttribute original)
            : base(instance, original) { }

        /// <summary>
        /// Original of this occurrence.
        /// </summary>
        public new ICustomUserBoolAttribute Original
        {
            // The cast relies on the base constructor having received an ICustomUserBoolAttribute.
            get { return (ICustomUserBoolAttribute)base.Original; }
        }

        /// <summary>
        /// Master of this evaluation.
        /// </summary>
        public new ICustomUserBoolAttribute Master
        {
            get { return (ICustomUserBoolAttribute)(base.Master); }
        }

        /// <summary>
        /// Returns the target moniker for custom attribute occ type.
        /// </summary>
        /// <param name="sourceContext">Source evaluation context.</param>
        public IMoniker<ICustomUserBoolAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            // This is a typed wrapper over GetMoniker, so callers receive an IMoniker of the bool
            // attribute type.
            return GetMoniker<ICustomUserBoolAttribute>(sourceContext);
        }

        /// <summary>
        /// Returns a moniker to this occurrence.
        /// </summary>
        public new IMoniker<ICustomUserBoolAttribute> Moniker
        {
            // The moniker is resolved against this occurrence's own context.
            get { return GetMoniker<ICustomUserBoolAttribute>(Context); }
        }

        /// <summary>
        /// Definition to which this occurrence refers.
        /// </summary>
        public new ICustomUserBoolAttributeDef Definition
        {
            get { return (ICustomUserBoolAttributeDef)base.Definition; }
        }

        /// <summary>
        /// Parent of this occurrence.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// This method is not supported.
        /// </exception>
        public new IEvaluation Parent
        {
            // Reads pass through to the base. Reparenting an occurrence is rejected in the setter.
            get
            {
                return base.Parent;
            }
            set
            {
                // An occurrence's parent is fixed by the instance that contains it, so assignment
                // always throws.
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Creates an occurrence of this Evaluation in the specified instance.
        /// </summary>
        /// <param name="instance">Instance in which to place the occurrence.</param>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            // The new occurrence uses this occurrence as its original, which lets occurrences nest
            // inside nested instances.
            return new CustomUserBoolAttributeOcc(instance, this);
        }
    }
}
