using System;

namespace OblaLio
{
    /// <summary>
    /// Occurrence of <see cref="CustomUserTextAttribute"/>.
    /// </summary>
    public class CustomUserTextAttributeOcc : CustomUserAttributeOcc<string>, ICustomUserTextAttributeOcc
    {
        /// <summary>
        /// Constructor, automatically adds itself to containing instance.
        /// </summary>
        /// <param name="instance">Instance containing occurrence.</param>
        /// <param name="original">Original attribute.</param>
        public CustomUserTextAttributeOcc(IInstance instance, ICustomUserTextAttribute original)
            : base(instance, original) { }

        /// <summary>
        /// Original of this occurrence.
        /// </summary>
        public new ICustomUserTextAttribute Original
        {
            get { return (ICustomUserTextAttribute)base.Original; }
        }

        /// <summary>
        /// Master of this evaluation.
        /// </summary>
        public new ICustomUserTextAttribute Master
        {
            get { return (ICustomUserTextAttribute)(base.Master); }
        }

        /// <summary>
        /// Returns the target moniker for custom attribute occ type.
        /// </summary>
        /// <param name="sourceContext">Source evaluation context.</param>
        public IMoniker<ICustomUserTextAttribute> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ICustomUserTextAttribute>(sourceContext);
        }

        /// <summary>
        /// Returns a moniker to this occurrence.
        /// </summary>
        public new IMoniker<ICustomUserTextAttribute> Moniker
        {
            get { return GetMoniker<ICustomUserTextAttribute>(Context); }
        }

        /// <summary>
        /// Definition to which this occurrence refers.
        /// </summary>
        public new ICustomUserTextAttributeDef Definition
        {
            get { return (ICustomUserTextAttributeDef)base.Definition; }
        }

        /// <summary>
        /// Parent of this occurrence.
        /// </summary>
        /// <exception cref="NotSupportedException">
        /// This method is not supported.
        /// </exception>
        public new IEvaluation Parent
        {
            get
            {
                return base.Parent;
            }
            set
            {
                throw Occurrence.ErrorNotSupported;
            }
        }

        /// <summary>
        /// Creates an occurrence of this Evaluation in the specified instance.
        /// </summary>
        /// <param name="instance">Instance in which to place the occurrence.</param>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return new CustomUserTextAttributeOcc(instance, this);
        }
    }
}
