using System;

namespace OblaLio
{
    /// <summary>
    /// Occurrence of <see cref="CustomUserNumberAttribute"/>.
    /// </summary>
    public class CustomUserNumberAttributeOcc : CustomUserAttributeOcc<double>, ICustomUserNumberAttributeOcc
    {
        /// <summary>
        /// Constructor, automatically adds itself to containing instance.
        /// </summary>
        /// <param name="instance">Instance containing occurrence.</param>
        /// <param name="original">Original attribute.</param>
        public CustomUserNumberAttributeOcc(IInstance instance, ICustomUserNumberAttribute original)
            : base(instance, original) { }

        /// <summary>
        /// Original of this occurrence.
        /// </summary>
        public new ICustomUserNumberAttribute Original
        {
            // The cast relies on the base constructor having received an
            // ICustomUserNumberAttribute.
            get { return (ICustomUserNumberAttribute)base.Original; }
        }

        /// <summary>
        /// Master of this evaluation.
        /// </summary>
        public new ICustomUserNumberAttribute Master
        {
            // The cast relies on the base Master being a number attribute.
            get { return (ICustomUserNumberAttribute)(base.Master); }
        }

        /// <summary>
        /// Returns the target moniker for custom attribute occ type.
        /// </summary>
        /// <param name="sourceContext">Source evaluation context.</param>
        public IMoniker<ICustomUserNumberAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            // This is a typed wrapper over GetMoniker, so callers receive an IMoniker of the
            // number attribute type.
            return GetMoniker<ICustomUserNumberAttribute>(sourceContext);
        }

        /// <summary>
        /// Returns a moniker to this occurrence.
        /// </summary>
        public new IMoniker<ICustomUserNumberAttribute> Moniker
        {
            // The moniker is resolved against this occurrence's own context.
            get { return GetMoniker<ICustomUserNumberAttribute>(Context); }
        }

        /// <summary>
        /// Definition to which this occurrence refers.
        /// </summary>
        public new ICustomUserNumberAttributeDef Definition
        {
            get { return (ICustomUserNumberAttributeDef)base.Definition; }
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
            return new CustomUserNumberAttributeOcc(instance, this);
        }
    }
}
