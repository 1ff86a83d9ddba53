using System;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Occurrence of a sketch curve or point in a placed copy. Line style and weight are read and
    /// written through Master, so setting an override on one copy changes the master and every
    /// other copy.
    /// </summary>
    public abstract class SketchCurveAppearanceBaseOcc : LayeredTransformOccWithMasterVisibility, ISketchCurveAppearanceBase
    {
        /// <summary>
        /// Standard instance constructor
        /// </summary>
        /// <param name="instance">Instance object that created this occurrence.</param>
        /// <param name="original">Original evaluation object</param>
        protected SketchCurveAppearanceBaseOcc(ITransformInstance instance,
            ISketchCurveAppearanceBase original)
            : base(instance, original)
        {
        }

        /// <summary>
        /// Gets the master instance of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The master instance of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        ISketchCurveAppearanceBase Master
        {
            // Casts the base master to the appearance interface, so line style and weight are read
            // from the master element.
            get { return (ISketchCurveAppearanceBase)base.Master; }
        }

        #region IHasLineStyle Members

        /// <summary>
        /// Gets the override line style of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The override line style of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        ILineStyle IHasLineStyle.OverrideLineStyle
        {
            get { return Master.OverrideLineStyle; }
            // Writes to Master, not to this occurrence.
            set { Master.OverrideLineStyle = value; }
        }

        /// <summary>
        /// Gets the effective line style of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The effective line style of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        ILineStyle IHasLineStyle.EffectiveLineStyle
        {
            get { return Master.EffectiveLineStyle; }
        }

        /// <summary>
        /// Gets whether the line style of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// Whether the line style of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        bool IHasLineStyle.IsReadOnly
        {
            get { return ((IHasLineStyle)Master).IsReadOnly; }
        }
        #endregion IHasLineStyle Members

        #region IHasLineWeight Members

        /// <summary>
        /// Gets the override line weight of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The override line weight of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        LineWeight IHasLineWeight.OverrideLineWeight
        {
            get { return Master.OverrideLineWeight; }
            // Writes to Master, not to this occurrence.
            set { Master.OverrideLineWeight = value; }
        }

        /// <summary>
        /// Gets the effective line weight of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// The effective line weight of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        LineWeight IHasLineWeight.EffectiveLineWeight
        {
            get { return Master.EffectiveLineWeight; }
        }

        /// <summary>
        /// Gets whether the line weight of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </summary>
        /// <value>
        /// Whether the line weight of this container, which has a definition that
        /// reflects the original state of its <see cref="Original"/> master evaluation.
        /// </value>
        bool IHasLineWeight.IsReadOnly
        {
            get { return ((IHasLineWeight)Master).IsReadOnly; }
        }
        #endregion IHasLineWeight Members

        #region IHasLinkedVisibility Members

        bool IsBlockCurve
        {
            // A curve counts as a block curve only when both checks hold: its immediate instance
            // is an IFramedEvaluation, and that instance's runtime type name starts with
            // "BlockInstance". Renaming that type would silently turn off the block handling.
            get { return (ImmediateInstance is IFramedEvaluation) && ImmediateInstance.GetType().Name.StartsWith("BlockInstance"); }
        }

        /// <summary>
        /// Gets the visibility linkage type.
        /// </summary>
        /// <value>The visibility linkage type.</value>
        VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
        {
            // Block curves take their visibility from the object and follow the block through
            // SpecialVisibilityParent. Other curves use master visibility.
            get { return IsBlockCurve ? VisibilityLinkageType.Object : VisibilityLinkageType.Master; }
        }

        /// <summary>
        /// Gets whether the instance has a special visibility parent, which overrides the master and/or occurrence resolution.
        /// </summary>
        /// <value>A boolean value indicating whether the instance has special visibility parent or not.</value>
        bool IHasLinkedVisibility.HasSpecialVisibilityParent
        {
            get { return IsBlockCurve; }
        }

        /// <summary>
        /// Gets the object that has to be visible for this item to be visible in this context.
        /// </summary>
        /// <value>The object that has to be visible for this item to be visible in this context.</value>
        IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
        {
            // Null even for a block curve when RootInstance does not implement IHasVisibility.
            get { return IsBlockCurve ? RootInstance as IHasVisibility : null; }
        }

        #endregion IHasLinkedVisibility Members

        public IHasColor ColorDeterminant
        {
            get
            {
                // Null when the original does not link its color. Otherwise the original's color
                // determinant is mapped into this occurrence's context, and the cast throws when
                // that occurrence is not an IHasColor.
                IHasLinkedColor linker = Original as IHasLinkedColor;
                if (linker == null) return null;
                return (IHasColor)GetOccurrence<IEvaluation>(linker.ColorDeterminant);
            }
        }
    }

}
