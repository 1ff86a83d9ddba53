namespace OblaLio
{
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Geometry;

    /// <summary>
    /// Provides a base class for computed values.  Computed values will be returned as either computed
    /// dimension tools, or computed handle tools, as defined by the derived classes based on the
    /// information provided to this base class constructor.
    /// </summary>
    public class ToolProxy : Evaluation, IToolProxy
    {
        /// <summary>Creates a new <see cref="IToolProxy"/> in the <see cref="IStoredSelection"/> <paramref name="parent"/>.</summary>
        public static IToolProxy Create(IStoredSelection parent, IDerivedValue derivedValue)
        {
            // Created with no anchor, anchor point, end moniker or end point, so such a proxy
            // counts as a Dimension only when derivedValue is non-null or the parent holds
            // dimension selections.
            return (IToolProxy)new ToolProxyDef(parent.Definition, null, null, null, null, derivedValue).GetEvaluation(parent.Context);
        }

        protected internal ToolProxy(IEvalContext context, IToolProxyDef def)
            : base(context, def)
        {
        }

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            // Anchor and end evaluation are resolved from monikers and may be null, so only
            // objects that exist feed the update state.
            if (this.Anchor != null)
            {
                state.AddState(this.Anchor.UpdateState);
            }
            if (this.EndEvaluation != null)
            {
                state.AddState(this.EndEvaluation.UpdateState);
            }
        }

        #region Public methods

        /// <summary>If defined, returns the resolved definition for the computed value.</summary>
        public new IToolProxyDef Definition
        {
            get { return (IToolProxyDef)base.Definition; }
        }

        /// <inheritdoc />
        IDefinition IEvaluation.Definition
        {
            get { return base.Definition; }
        }

        /// <summary>
        /// Null here; derived classes supply the tool to run.
        /// </summary>
        public virtual System.Type ToolType
        {
            get { return null; }
        }

        public virtual void Execute(object windowObj)
        {
        }

        /// <summary>
        /// Gets or sets the anchor of the computed tool.  Can be null for computed values
        /// that will result in computed dimensional tools.
        /// </summary>
        public IEvaluation Anchor
        {
            get
            {
                // Kept as a moniker in the definition, so the object is found again in this
                // proxy's context on each read.
                IMoniker<IEvaluation> anchor = this.Definition.Anchor;
                if (anchor == null)
                {
                    return null;
                }
                return anchor.Resolve(this.Context);
            }
            set
            {
                // Setting null clears the moniker; the definition backs up first only when the
                // value changes.
                this.Definition.Anchor = value == null ? null : value.Moniker;
            }
        }

        /// <summary>
        /// Gets the anchor point of the computed tool.
        /// </summary>
        public Point3D? AnchorPoint
        {
            get
            {
                return this.Definition.AnchorPoint;
            }
        }

        /// <summary>
        /// Gets or sets a evaluation that moniker tracks the end point.  Can be null when the
        /// EndPoint property has a value.
        /// </summary>
        public IEvaluation EndEvaluation
        {
            get
            {
                IMoniker<IEvaluation> end = this.Definition.EndMoniker;
                if (end == null)
                {
                    return null;
                }
                return end.Resolve(this.Context);
            }
            set
            {
                this.Definition.EndMoniker = value == null ? null : value.Moniker;
            }
        }

        /// <summary>
        /// Gets or sets the end point of the computed tool.  Can be null if the EndEvaluation
        /// has a value.
        /// </summary>
        public Point3D? EndPoint
        {
            get
            {
                return this.Definition.EndPoint;
            }
            protected set
            {
                this.Definition.EndPoint = value;
            }
        }

        /// <summary>Returns the derived value of the tool.</summary>
        public IDerivedValue DerivedValue
        {
            get { return this.Definition.DerivedValue; }
        }

        public bool TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation)
        {
            return Definition.TryRemapDerivedValue(oldEvalContext, newEvalContext, remapDelegatEvaluation);
        }

        public void ReplaceDerivedValue(IDerivedValue newValue)
        {
            if (newValue == null)
            {
                return;
            }
            Definition.ReplaceDerivedValue(newValue);
        }

        public virtual ToolProxyType ToolProxyType
        {
            get
            {
                // Checks run in order: an end point or a dimension source makes a Dimension even
                // when an anchor point is also set.
                if (EndPoint != null)
                {
                    return ToolProxyType.Dimension;
                }
                if (Parent.GetSelection(UserInterface.SelectionBucket.DimensionDrivenToolDimension).Count > 0 || DerivedValue != null)
                {
                    return ToolProxyType.Dimension;
                }
                if (this.AnchorPoint != null)
                {
                    return ToolProxyType.HandlePlacement;
                }
                return ToolProxyType.Unknown;
            }
        }

        public virtual IToolProxy CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
        {
            IDerivedValue derivedValue = DerivedValue;

            // When remapping succeeds, the new proxy gets the remapped copy in tmpDerivedValue.
            IDerivedObject tmpDerivedValue = null;
            if (derivedValue != null)
            {
                if (((ICopyRemappable<IDerivedObject>)derivedValue).TryCreateRemappedCopy(this.Context, newParent.Context,
                    transform.GetTransformedVersion<IEvaluation>, out tmpDerivedValue))
                {
                    derivedValue = (IDerivedValue)tmpDerivedValue;
                }
            }
            return ToolProxy.Create((IStoredSelection)newParent, derivedValue);
        }

        /// <summary>
        /// Some computed values may have additional requirements on what edges need to currently be selected.
        /// This method allows for additional edges that are not given back as a SelectionWrapper tool.
        /// </summary>
        public virtual ICollection<IEvaluation> AdditionalAffectedObjects(IStoredSelection storedSelection)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>Returns the <see cref="IStoredSelection"/> containing this proxy.</summary>
        public new IStoredSelection Parent
        {
            get
            {
                return (IStoredSelection)base.Parent;
            }
        }

        #endregion

        /// <summary>
        /// Returns <c>null</c>, since this is not a standard evaluation.
        /// </summary>
        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            return null;
        }

        /// <summary>
        /// Updates the target moniker if it has been replaced
        /// </summary>
        public void ApplyReplacements(TryGetReplacement tryGetReplacements)
        {
            IEnumerable<IEvaluation> replacements;
            // Each target is replaced by the first replacement only; when the callback returns
            // false, the moniker is left as it is.
            if (tryGetReplacements(Anchor, out replacements))
            {
                Anchor = replacements.GetFirstMember();
            }
            if (tryGetReplacements(EndEvaluation, out replacements))
            {
                EndEvaluation = replacements.GetFirstMember();
            }
        }

        /// <summary>
        /// This method is called during an update in subdivision edit mode to update any endpoints that may have
        /// changed for dimensions based on running subdivision.
        /// </summary>
        /// <param name="formerSelections">The selection before running subdivision</param>
        /// <param name="formerEndpoint">The proxy's endpoint before running subdivision</param>
        /// <param name="newSelections">The selection after running subdivision</param>
        public virtual bool UpdateEndPoint(ICollection<IEvaluation> formerSelections, Point3D formerEndpoint, ICollection<IEvaluation> newSelections)
        {
            // The base class never changes its end point and returns false.
            return false;
        }
    }
}
