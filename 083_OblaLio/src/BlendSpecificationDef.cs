using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
    /// <summary>
    /// Definition for the blending faces around specified edges.
    /// <seealso cref="IBlendSpecification"/>
    /// </summary>
    [Serializable]
    public class BlendSpecificationDef : Definition, IBlendSpecificationDef
    {
        /// <summary>
        /// Held as a private array and handed out read-only, so the list can only change by
        /// building a new definition.
        /// </summary>
        private readonly EdgeToBlend[] edgesToBlend;
        private double radius;

        /// <summary>
        /// Creates a blend definition, but does not attach it to a document.
        /// </summary>
        /// <param name="parent">The part this definition will be attached to.</param>
        /// <param name="edgesToBlend">The edges to blend.</param>
        /// <param name="radius">The radius to blend the edges.</param>
        public BlendSpecificationDef(IPartDef parent, ICollection<EdgeToBlend> edgesToBlend, double radius)
            : base(parent)
        {
            // A zero or negative radius is rejected before any field is set.
            LengthArgument.IsPositive("radius", radius);
            this.edgesToBlend = OblaLio.Collections.CollectionHelper.ToArray(edgesToBlend);
            this.radius = radius;
        }

        /// <summary>
        /// Creates a copy of a BlendSpecificationDef.
        /// </summary>
        /// <param name="other">The other BlendSpecificationDef to copy.</param>
        protected BlendSpecificationDef(BlendSpecificationDef other)
            : base(other)
        {
            // The copy gets its own array so the clone and the source share no storage.
            edgesToBlend = OblaLio.Collections.ArrayHelper.Copy(other.edgesToBlend);
            radius = other.radius;
        }

        /// <summary>
        /// Gets the evaluation for this definition.
        /// </summary>
        /// <param name="context">The evaluation context.</param>
        /// <returns>The evaluation for this definition.</returns>
        public IBlendSpecification GetEvaluation(IEvalContext context)
        {
            return (IBlendSpecification) base.GetEvaluation(context);
        }

        /// <summary>
        /// Create the evaluation for this definition.  This method should
        /// create the right subclass of <see cref="ImplicitEvaluationBase"/>.
        /// </summary>
        /// <param name="context">The context in which to evaluate.</param>
        /// <returns>The new evaluation.</returns>
        public sealed override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new BlendSpecification(context, this);
        }

        /// <summary>
        /// Clones the definition and returns the clone without a new name.
        /// </summary>
        /// <returns>The cloned definition with no name.</returns>
        public sealed override IDefinition Clone()
        {
            return new BlendSpecificationDef(this);
        }

        #region Serialization

        /// <summary>
        /// Serialization constructor (do not call directly)
        /// </summary>
        protected internal BlendSpecificationDef(IDeserializationProxy proxy) : base(proxy)
        {
        }

        /// <summary>
        /// Serialization method (do not call directly)
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
			base.GetObjectData(info, context);
            // Written under a versioned type name, which decides how the stored data is read back.
            DeserializationProxy.SetType(info, typeof(BlendSpecificationDef_v1));
        }

        internal void SetObjectData(BlendSpecificationDef_v1 data)
        {
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets the edges to blend.
        /// </summary>
        public ICollection<EdgeToBlend> EdgesToBlend
        {
            get { return OblaLio.Collections.CollectionHelper.AsReadOnly(edgesToBlend); }
        }

        /// <summary>
        /// Gets or sets the radius used to blend edges.
        /// </summary>
        public double Radius
        {
            get { return radius; }
            // Setting a value equal within length accuracy returns early, so no backup is taken
            // for a change that does nothing.
            set
            {
                LengthArgument.IsPositive("value", value);

                // If they have the same value, then don't modify the value
                if (Accuracy.EqualLengths(value, radius))
                    return;

                // Backup runs before the field changes so the earlier radius is what gets kept.
                Backup();
                radius = value;
            }
        }
        #endregion
    }
}
