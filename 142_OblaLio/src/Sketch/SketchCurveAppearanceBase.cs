using System.Drawing;

namespace OblaLio.Sketch
{
    /// <summary>
    /// Represents the base of a sketch curve or sketch point with appearance information.
    /// </summary>
    public abstract class SketchCurveAppearanceBase : Evaluation, ISketchCurveAppearanceBase, IHasMasterColor
    {
        /// <summary>
        /// Refreshed through LayerHelper on every read of Layer. It is never trusted on its own.
        /// </summary>
        private ILayer cachedLayer;

        /// <summary>
        /// Gets or sets whether this sketch curve appearance element is read only or can it be changed.
        /// </summary>
        /// <value>Whether this sketch curve appearance element is read only or can it be changed.</value>
        public abstract bool IsReadOnly { get; }

        /// <summary>
        /// Trivial protected constructor.  Only to be used by derived classes.
        /// </summary>
        protected SketchCurveAppearanceBase(IEvalContext context, IDefinition def) : base(context, def)
        {
        }

        /// <summary>
        /// Hides the base Definition with the typed appearance definition. All overrides below are
        /// stored there.
        /// </summary>
        private ISketchCurveAppearanceBaseDef Definition
        {
            get { return (ISketchCurveAppearanceBaseDef)base.Definition; }
        }

        #region IHasLayer Members

        /// <summary>
        /// Gets whether this Element's Layer is read-only or editable.
        /// </summary>
        /// <value>Whether this Element's Layer is read-only or editable.</value>
        public bool IsLayerReadOnly
        {
            // Always reports false, so the layer is always editable.
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the layer of the Element.
        /// </summary>
        /// <value>The layer of the element.</value>
        public ILayer Layer
        {
            get
            {
                // Refreshed on every read, so a layer that has been replaced or changed is picked
                // up.
                cachedLayer = LayerHelper.GetUpdatedLayer(cachedLayer, this);
                return cachedLayer;
            }
            set
            {
                // Skips the assignment only when a layer id is already stored and it resolves to
                // the same layer. With an empty LayerId the assignment always goes through, which
                // writes an id. Reading Layer here also refreshes cachedLayer.
                if (!Definition.LayerId.IsEmpty && (Layer == value)) return;
                cachedLayer = LayerHelper.AssignLayer(value, this);
            }
        }

        /// <summary>
        /// Gets or sets whether the element is locked.
        /// </summary>
        /// <value>Whether the element is locked.</value>
        public bool IsLocked
        {
            // Always false, and any value that is set is ignored.
            get { return false; }
            set { }
        }

        #endregion IHasLayer Members

        #region IHasLineStyle Members

        /// <summary>
        /// Gets or sets line-style on the sketch curve.
        /// </summary>
        /// <value>LineStyle on the sketch curve.</value>
        public ILineStyle LineStyle
        {
            get
            {
                return EffectiveLineStyle;
            }
            set
            {
                // Null stores a null id.
                Definition.LineStyleId = (value != null) ? value.StyleId : null;
            }
        }

        /// <summary>
        /// Gets or sets line-weight on sketch curve.
        /// </summary>
        /// <value>LineStyle on the sketch curve.</value>
        public LineWeight LineWeight
        {
            get { return EffectiveLineWeight; }
            set { Definition.LineWeight = value; }
        }

        /// <summary>
        /// Gets whether line-weight on sketch curve is read-only or if it can be changed.
        /// </summary>
        /// <value>Whether line-weight on sketch curve is read-only or if it can be changed.</value>
        bool IHasLineWeight.IsReadOnly
        {
            get { return IsReadOnly; }
        }

        #endregion IHasLineStyle Members

        #region IHasMasterColor Members

        Color? IHasMasterColor.MasterOverrideColor
        {
            get { return Definition.MasterOverrideColor; }
            set { Definition.MasterOverrideColor = value; }
        }

        #endregion IHasMasterColor Members

        #region IHasLineStyle Members

        /// <summary>
        /// Gets the effective line style for the sketch curve.
        /// </summary>
        /// <value>Effective LineStyle for the sketch curve.</value>
        public ILineStyle EffectiveLineStyle
        {
            get
            {
                // An override style wins. Otherwise the layer's style is used, and the result is
                // null when there is neither an override nor a layer.
                var style = OverrideLineStyle;
                if (style == null)
                {
                    // Each read of Layer runs the LayerHelper refresh again.
                    if (Layer == null) return null;
                    style = Layer.LineStyle;
                }
                return style;
            }
        }

        /// <summary>
        /// Gets or sets the override line style on the sketch curve.
        /// </summary>
        /// <value>Override LineStyle on the sketch curve.</value>
        public ILineStyle OverrideLineStyle
        {
            // The stored id is resolved to a system line style.
            get { return OblaLio.LineStyle.GetSystemStyle(Definition.OverrideLineStyle); }
            // Null clears the override, so the effective style falls back to the layer.
            set { Definition.OverrideLineStyle = (value == null) ? null : value.StyleId; }
        }

        /// <summary>
        /// Gets whether the line-style on sketch curve is read-only or if it can be changed.
        /// </summary>
        /// <value>Whether line-style on sketch curve is read-only or if it can be changed.</value>
        bool IHasLineStyle.IsReadOnly
        {
            get { return IsReadOnly; }
        }
        #endregion IHasLineStyle Members

        #region IHasLineWeight Members

        /// <summary>
        /// Gets the effective line weight for the sketch curve.
        /// </summary>
        /// <value>Effective LineStyle for the sketch curve.</value>
        public LineWeight EffectiveLineWeight
        {
            get
            {
                // An invalid override weight means none is set. The layer's weight is then used,
                // or LineWeight.None when there is no layer.
                if (!OverrideLineWeight.IsValid)
                {
                    if (Layer == null) return LineWeight.None;
                    return Layer.LineWeight;
                }
                return OverrideLineWeight;
            }
        }

        /// <summary>
        /// Gets or sets the override line weight on the sketch curve.
        /// </summary>
        /// <value>Override LineStyle on the sketch curve.</value>
        public LineWeight OverrideLineWeight
        {
            get { return Definition.OverrideLineWeight; }
            set { Definition.OverrideLineWeight = value; }
        }

        #endregion IHasLineWeight Members

        #region IHasMasterVisibility Members

        bool? IHasMasterVisibility.MasterOverrideVisibility { get { return MasterOverrideVisibility; } }

        private bool? MasterOverrideVisibility
        {
            get
            {
                // The stored master override is exposed only when LegacyBehavior.IsCurrent(1.21)
                // holds or the element has a caption. Otherwise this returns null, meaning no
                // override.
                if (LegacyBehavior.IsCurrent(1.21) || CaptionHelper.GetCaption(this) != null)
                    return Definition.MasterOverrideVisibility;

                return null;
            }
        }

        #endregion IHasMasterVisibility Members

        #region IHasLinkedVisibility Members

        /// <summary>
        /// Gets the visibility linkage type.
        /// </summary>
        /// <value>The visibility linkage type.</value>
        public VisibilityLinkageType LinkedVisibilityType
        {
            // The original element always links to Master visibility and has no special visibility
            // parent. Block curves are handled only in the occurrence class.
            get { return VisibilityLinkageType.Master; }
        }

        /// <summary>
        /// Gets whether the instance has a special visibility parent, which overrides the master and/or occurrence resolution.
        /// </summary>
        /// <value>A boolean value indicating whether the instance has special visibility parent or not.</value>
        public bool HasSpecialVisibilityParent
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the object that has to be visible for this item to be visible in this context.
        /// </summary>
        /// <value>The object that has to be visible for this item to be visible in this context.</value>
        public IHasVisibility SpecialVisibilityParent
        {
            get { return null; }
        }

        #endregion IHasLinkedVisibility Members
    }
}
