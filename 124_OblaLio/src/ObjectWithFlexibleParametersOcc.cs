using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// An occurrence of an ObjectWithFlexibleParameters<TEnum>.
    /// </summary>
    public class ObjectWithFlexibleParametersOcc<TEnum> :
        TransformOcc,
        IObjectWithFlexibleParametersOcc<TEnum>
        where TEnum : struct
    {
        /// <overloads>Creates an occurrence from design data.</overloads>
        public ObjectWithFlexibleParametersOcc(ITransformInstance instance, IObjectWithFlexibleParameters<TEnum> original)
            : base(instance, original)
        {
        }

        #region Open API Members

        /// <summary>The original object for this occurrence.</summary>
        /// <seealso cref="Master"/>
        public new IObjectWithFlexibleParameters<TEnum> Original
        {
            get { return (IObjectWithFlexibleParameters<TEnum>)base.Original; }
        }

        /// <summary>The master object for this occurrence.</summary>
        /// <seealso cref="Original"/>
        public new IObjectWithFlexibleParameters<TEnum> Master
        {
            get { return (IObjectWithFlexibleParameters<TEnum>)base.Master; }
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
            return GetMoniker<IObjectWithFlexibleParameters<TEnum>>(sourceContext);
        }

        /// <summary>
        /// Returns a target moniker for the type in the same context as the object.
        /// </summary>
        public IMoniker<IObjectWithFlexibleParameters<TEnum>> Moniker
        {
            get { return GetMoniker<IObjectWithFlexibleParameters<TEnum>>(Context); }
        }

        #endregion
        /// <summary>This method will create a new IOccurrence for this design object.</summary>
        /// <returns>A new occurrence for this design object.</returns>
        public override IOccurrence CreateOccurrence(IInstance instance)
        {
            // An occurrence of an occurrence uses this one as its original, so nested instances
            // chain back to the master.
            return new ObjectWithFlexibleParametersOcc<TEnum>((ITransformInstance)instance, this);
        }

        #region Open API Members

        /// <summary>The definition for this design object.</summary>
        public IObjectWithFlexibleParametersDef<TEnum> Definition
        {
            get { return (IObjectWithFlexibleParametersDef<TEnum>)base.Definition; }
        }

        /// <summary>The parent for this design object.</summary>
        /// <remarks>
        /// <para>You can access a design object's parent to move up the part hierarchy.</para>
        /// <para>You cannot make an occurrence the child of another part.</para>
        /// </remarks>
        public IPart Parent
        {
            get { return (IPart)base.Parent; }
            set
            {
                // Occurrences cannot be reparented. Move the master instead.
                throw ErrorNotSupported;
            }
        }

        #endregion

        #region IObjectWithFlexibleParameters<TEnum> Members

        /// <summary>
        /// The parameters associated with this evaluation, taken from the master
        /// </summary>
        public FlexibleParameterList<TEnum> Parameters
        {
            get
            {
                // Parameters are shared with the master and are not stored per occurrence. Every
                // instance sees the same values.
                return Master.Parameters;
            }
        }

        /// <summary>
        /// Gets a parameter from the object
        /// </summary>
        /// <param name="paramType">The parameter type</param>
        /// <param name="value">The parameter value</param>
        public bool TryGetParameter(TEnum paramType, out IFlexibleParameterValue value)
        {
            return Master.TryGetParameter(paramType,out value);
        }

        /// <summary>
        /// Sets a parameter on the object
        /// </summary>
        /// <param name="paramType">The parameter type</param>
        /// <param name="value">The parameter value</param>
        public void SetParameter(TEnum paramType, IFlexibleParameterValue value)
        {
            // Writing through an occurrence changes the master and so changes all of its
            // instances.
            Master.SetParameter(paramType, value);
        }

        /// <summary>
        /// Replaces the parameters on this object. NOTE: Existing values not present in the new
        /// dictionary will be removed.
        /// </summary>
        public void ReplaceParameters(FlexibleParameterList<TEnum> parameters)
        {
            Master.ReplaceParameters(parameters);
        }

        /// <summary>
        /// Removes the parameter of a specific type, if present
        /// </summary>
        public void RemoveParameter(TEnum paramType)
        {
            Master.RemoveParameter(paramType);
        }

        #endregion
    }
}
