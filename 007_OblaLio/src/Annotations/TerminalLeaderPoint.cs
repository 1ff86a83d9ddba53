/*
 * Terminator points of a leader store per-terminator overrides for arrow length, arrow width,
 * terminator size, attachment direction and style on their definition. The effective arrow and
 * size values use the detail-settings value when no override is set. An override is instead
 * multiplied by the annotation's transform-to-model scale. The effective style turns any Smart
 * shape or fill into a concrete one. Delete removes the whole leader rather than the single point
 * when few terminators would remain, unless the static SkipDeleteParent flag is set.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Annotations
{
    /// <summary>
    /// Represents a leader terminator point, specifically one that is the centre
    /// for a leader terminator.
    /// </summary>
    public abstract class TerminalLeaderPoint : AnnotationLeaderPoint, ITerminalLeaderPoint
    { 

        #region IAnnotationLeaderPoint Members

        /// <summary>
        /// See <see cref="ITerminalLeaderPoint"/>.
        /// </summary>
        protected internal TerminalLeaderPoint(IEvalContext context, ITerminalLeaderPointDef def)
            : base(context, def)
        {
        }

        /// <summary>
        /// See <see cref="ITerminalLeaderPoint"/>.
        /// </summary>
        public IMoniker<ITerminalLeaderPoint> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<ITerminalLeaderPoint>(sourceContext);
        }

        /// <summary>
        /// See <see cref="ITerminalLeaderPoint"/>.
        /// </summary>
        public IMoniker<ITerminalLeaderPoint> Moniker
        {
            get
            {
                return GetMoniker<ITerminalLeaderPoint>(Context);
            }
        }

        #endregion

        #region ITerminalLeaderPoint Members


        /// <summary>
        /// Gets the definition for this instance.
        /// </summary>
        public new ITerminalLeaderPointDef Definition
        {
            get { return (ITerminalLeaderPointDef)base.Definition; }
        }

        /// <summary>
        /// ArrowLength overwrites for  LeaderElement
        /// </summary>
        public double? ArrowOverrideLength
        {
            // A null override means the effective length comes from detail settings.
            get { return Definition.ArrowOverrideLength; }
            set { Definition.ArrowOverrideLength = value; }
        }

        /// <summary>
        /// Read-only effective Arrow length.
        /// </summary>
        public double ArrowEffectiveLength
        { 
            get
            {
                double retLength;
                // Without an override the settings value is returned unscaled. With one, the
                // override is scaled; for example, an override of 2.5 at a model scale of 4 gives
                // 10.
                if (!ArrowOverrideLength.HasValue)
                {
                    retLength = DetailSettingsHelper.GetSettings(this).LeaderArrowLength;
                }
                else
                {
                    retLength = ArrowOverrideLength.Value * Annotation.GetTransformToModelScale(this);
                }
                return retLength;
            }
        }

        /// <summary>
        /// ArrowWidth overwrites for  LeaderElement
        /// </summary>
        public double? ArrowOverrideWidth
        {
            // A null override means the effective width comes from detail settings.
            get { return Definition.ArrowOverrideWidth; }
            set { Definition.ArrowOverrideWidth = value; }
        }

        /// <summary>
        /// Read-only effective Arrow width.
        /// </summary>
        public double ArrowEffectiveWidth
        {
            get
            {
                double retWidth;
                // Width follows the same rule as length: an override is scaled, while the settings
                // value is returned unscaled.
                if (!ArrowOverrideWidth.HasValue)
                {
                    retWidth = DetailSettingsHelper.GetSettings(this).LeaderArrowWidth;
                }
                else
                {
                    retWidth = ArrowOverrideWidth.Value * Annotation.GetTransformToModelScale(this);                  
                }
                return retWidth;
            }
        }

        /// <summary>
        /// TerminatorSize overwrite for LeaderElement
        /// </summary>
        public double? TerminatorOverrideSize
        {
            // A null override means the effective size comes from the leader circle size in detail
            // settings.
            get { return Definition.TerminatorOverrideSize; }
            set { Definition.TerminatorOverrideSize = value; }
        }

        /// <summary>
        /// Read-only effective terminator size
        /// </summary>
        public double TerminatorEffectiveSize
        {
            get
            {
                double retSize;
                // For example, an override of 3 at a model scale of 2 gives 6, while no override
                // returns the settings circle size as is.
                if (!TerminatorOverrideSize.HasValue)
                {
                    retSize = DetailSettingsHelper.GetSettings(this).LeaderCircleSize;
                }
                else
                {
                    retSize = TerminatorOverrideSize.Value * Annotation.GetTransformToModelScale(this);                  
                }
                return retSize;
            }
        }

        /// <summary>
        /// Gets or sets the attachment direction feature.
        /// </summary>
        public AttachmentDirection AttachDirection
        {
            get { return Definition.AttachDirection; }
            set { Definition.AttachDirection = value; }
        }

        /// <summary>
        /// See <see cref="ITerminalLeaderPoint"/>.
        /// </summary>
        public LeaderTerminatorStyle TerminatorStyle
        {
            get { return Definition.TerminatorStyle; }
            set { Definition.TerminatorStyle = value; }
        }

        /// <summary>
        /// See <see cref="ITerminalLeaderPoint"/>.
        /// </summary>
        public LeaderTerminatorShape EffectiveSmartShape
        {
            get { return LeaderHelper.GetEffectiveSmartShape(this); }
        }

        /// <summary>
        /// See <see cref="ITerminalLeaderPoint"/>.
        /// </summary>
        public LeaderTerminatorStyle EffectiveTerminatorStyle
        {
            get
            {
                LeaderTerminatorStyle style = TerminatorStyle;
                LeaderTerminatorShape effectiveShape;
                // A Smart shape is resolved by LeaderHelper from this point; any other shape is
                // kept unchanged.
                switch (style.Shape)
                {
                    case LeaderTerminatorShape.Smart:
                        effectiveShape = this.EffectiveSmartShape;
                        break;
                    default:
                        effectiveShape = style.Shape;
                        break;
                };
                LeaderTerminatorFillStyle effectiveFillStyle;
                switch (style.FillStyle)
                {
                    case LeaderTerminatorFillStyle.Smart:
                        // A Smart fill becomes Solid when no detail settings are found. Otherwise
                        // it becomes the settings' default fill style, cast to the fill-style
                        // enum.
                        effectiveFillStyle = DetailSettingsHelper.GetSettings(this) == null ? 
                            LeaderTerminatorFillStyle.Solid: 
                            (LeaderTerminatorFillStyle)DetailSettingsHelper.GetSettings(this).DefaultFillStyle;
                        break;
                    default:
                        effectiveFillStyle = style.FillStyle;
                        break;
                };
                // A new style value is returned, and the stored TerminatorStyle keeps its Smart
                // entries.
                return new LeaderTerminatorStyle(
                    effectiveShape, 
                    effectiveFillStyle
                    );
            }
        }

        /// <summary>
        /// Deletes this terminator.
        /// The last terminator also deletes the leader.
        /// </summary>
        public override void Delete()
        {
            // When the flag is set, the parent check is skipped and only this point is removed.
            if (!SkipDeleteParent)
            {
                int terminatorCount = 0;
                // Only terminator points in the parent's point list are counted; jogs and other
                // points are ignored.
                foreach (ITerminalLeaderPoint t in
                    Walk.Filter<ITerminalLeaderPoint>(Parent.Points))
                {
                    terminatorCount++;
                }
                // With two or fewer terminators the leader itself is deleted and this point's own
                // base deletion does not run. With three terminators, only this point is removed
                // and two remain.
                if (terminatorCount <= 2)
                {
                    Parent.Delete();
                    return;
                }
            }
            base.Delete();
        }

        /// <summary>
        /// When set, deleting a terminator never deletes its leader.
        /// </summary>
        public static Flag SkipDeleteParent = new Flag(false);
        #endregion
    }

}
