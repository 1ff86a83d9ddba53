namespace OblaLio
{
    /// <summary>
    /// An evaluation (sim object) with flexible parameters
    /// </summary>
    public abstract class ObjectWithFlexibleParameters<TEnum> :
        Evaluation,
        IObjectWithFlexibleParameters<TEnum>
        where TEnum : struct
    {
        /// <summary>
        /// The parameters associated with this object
        /// </summary>
        public FlexibleParameterList<TEnum> Parameters
        {
            get
            {
                // Each call builds a new read-only list from the definition's map. Changes must go
                // through SetParameter, ReplaceParameters or RemoveParameter, not through this
                // list.
                return new FlexibleParameterList<TEnum>(Definition.ParameterMap, readOnly: true);
            }
        }

        /// <summary>
        /// Gets a parameter from the object
        /// </summary>
        /// <param name="paramType">The parameter type</param>
        /// <param name="value">The parameter value</param>
        public bool TryGetParameter(TEnum paramType, out IFlexibleParameterValue value)
        {
            // All parameter state lives on the definition. Evaluations only forward to it.
            return Definition.TryGetParameterValue(paramType, out value);
        }

        /// <summary>
        /// Sets a parameter on the object
        /// </summary>
        /// <param name="paramType">The parameter type</param>
        /// <param name="value">The parameter value</param>
        public void SetParameter(TEnum paramType, IFlexibleParameterValue value)
        {
            Definition.SetParameterValue(paramType, value);
        }

        /// <summary>
        /// Replaces the parameters on this object. NOTE: Existing values not present in the new
        /// dictionary will be removed.
        /// </summary>
        public void ReplaceParameters(FlexibleParameterList<TEnum> parameters)
        {
            Definition.ReplaceParameters(parameters);
        }

        /// <summary>
        /// Removes the parameter of a specific type, if present
        /// </summary>
        public void RemoveParameter(TEnum paramType)
        {
            Definition.RemoveParameter(paramType);
        }

        #region construction and serialization

        /// <summary>
        /// Creates an evaluation.
        /// </summary>
        protected internal ObjectWithFlexibleParameters(IEvalContext context, IObjectWithFlexibleParametersDef<TEnum> def)
            : base(context, def)
        {
        }

        #endregion

        #region IObjectWithFlexibleParameters<TEnum> Members

        /// <summary>
        /// This method will create a new IOccurrence for this design object.
        /// </summary>
        /// <returns>A new occurrence for this design object.</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // Occurrences delegate parameter access to this master object. Callers must pass an
            // ITransformInstance or the cast throws.
            return new ObjectWithFlexibleParametersOcc<TEnum>((ITransformInstance)instance, this);
        }

        #endregion

        #region IHasMoniker<IHasFlexibleParameters<TEnum>> Members

        /// <summary>
        /// Returns the target moniker for the type.
        /// </summary>
        /// <param name="sourceContext">The source (starting) context for the moniker. This
        /// is so we can determine if we are going to traverse reference boundaries.</param>
        public IMoniker<IObjectWithFlexibleParameters<TEnum>> GetTargetMoniker(IEvalContext sourceContext)
        {
            return base.GetMoniker<IObjectWithFlexibleParameters<TEnum>>(sourceContext);
        }

        /// <summary>
        /// Returns a target moniker for the type in the same context as the object.
        /// </summary>
        public IMoniker<IObjectWithFlexibleParameters<TEnum>> Moniker
        {
            get { return base.GetMoniker<IObjectWithFlexibleParameters<TEnum>>(this.Context); }
        }

        #endregion

        #region Open API Members

        /// <summary>The definition for this design object.</summary>
        public IObjectWithFlexibleParametersDef<TEnum> Definition
        {
            // The cast holds because the constructor takes an
            // IObjectWithFlexibleParametersDef<TEnum>.
            get { return (IObjectWithFlexibleParametersDef<TEnum>)base.Definition; }
        }

        /// <summary>The parent for this design object.</summary>
        /// <remarks>
        /// <para>You can access a design object's parent to move up the part hierarchy.
        /// You can also make the current object a child of a different part.
        /// </para>
        /// </remarks>
        public IPart Parent
        {
            get { return (IPart)base.Parent; }
            set { base.Parent = value; }
        }

        #endregion
    }
}
