namespace OblaLio
{
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.UserInterface;

    /// <summary>
    /// ParameterData to pass to ParameterDataSelectionForm
    /// </summary>
    internal class ParameterData : IParameterData
    {
        /// <summary>
        /// Gets SrDesignParameter value id
        /// </summary>
        /// <param name="parameterData">parameter data</param>
        /// <returns>SrDesignParameter value id</returns>
        public static SrDesignParameterValueId? GetParameterDataValueId(IParameterData parameterData)
        {
            var hasValueId = parameterData as IHasDesignParameterValueId;
            if (hasValueId != null)
            {
                return hasValueId.ValueId;
            }

            return null;
        }

        /// <summary>
        /// Initializes an instance of class ParameterData
        /// </summary>
        /// <param name="editParameter">ISrDesignParameter</param>
        internal ParameterData(OblaLio.ISrDesignParameter editParameter)
        {
            Argument.IsNotNull("editParameter", editParameter);

            this.SrDesignParameterToEdit = editParameter;
            // When a parameter is edited, its evaluation is the parameter's reference.
            this.Evaluation = editParameter.Reference;
        }

        /// <summary>
        /// Initializes an instance of class ParameterData
        /// </summary>
        /// <param name="eval">IEvaluation</param>
        internal ParameterData(IEvaluation eval)
        {
            // This constructor is for a new parameter; SrDesignParameterToEdit stays null, so the
            // initial start and end values are used.
            Argument.IsNotNull("eval", eval);

            this.Evaluation = eval;
        }

        /// <summary>
        /// Returns true if expression evaluation is alive.
        /// </summary>
        public bool IsEvalAlive => NominalHelper.IsAlive(this.Evaluation);

        /// <summary>
        /// Returns true if this instance is used in SrDesignParameter editing.
        /// </summary>
        public bool IsEditing => NominalHelper.IsAlive(this.SrDesignParameterToEdit);

        /// <summary>
        /// Gets SrDesignParameter
        /// </summary>
        public ISrDesignParameter SrDesignParameterToEdit { get; private set; }

        /// <summary>
        /// Gets IEvaluation
        /// </summary>
        public IEvaluation Evaluation { get; private set; }

        /// <summary>
        /// Gets label audited.
        /// </summary>
        /// <returns>label audited</returns>
        public virtual string GetLabel()
        {
            return CaptionHelper.GetName(this.Evaluation, true);
        }

        /// <summary>
        /// Gets unit string audited.
        /// </summary>
        /// <returns>unit string audited</returns>
        public virtual string GetUnitStr()
        {
            // Derived classes must override this, because ToString calls it.
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Gets UI.ValueInfo audited.
        /// </summary>
        /// <returns>UI.ValueInfo audited</returns>
        public virtual Numeric.ValueInfo GetValueInfo()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Gets value validator audited.
        /// </summary>
        /// <returns>validator audited</returns>
        public virtual System.Func<string, string> GetValueValidator()
        {
            return Validators.GenericDoubleValidator;
        }

        /// <summary>
        /// Format to string audited.
        /// </summary>
        /// <param name="value">The value to format</param>
        /// <returns>The formatted string</returns>
        private string Format(double value)
        {
            // The cast succeeds only in derived classes that also implement the interface.
            var hasDimensionValueType = this as IHasDesignParameterDimensionValueType;
            if (hasDimensionValueType != null && !hasDimensionValueType.IgnoreDimensionValueType)
            {
                if (hasDimensionValueType.DimensionValueType == DimensionValueType.Count)
                {
                    // The cast drops the fraction toward zero, so 2.9 is shown as 2 and -2.9 as
                    // -2.
                    return ((int)value).ToString();
                }
            }

            return SpecialResultsModule.FormatValue(value, false);
        }

        /// <summary>
        /// Gets start value string audited
        /// </summary>
        /// <returns>start value string audited</returns>
        public string GetStartValueText()
        {
            return this.Format(this.GetStartValue());
        }

        /// <summary>
        /// Gets end value string audited
        /// </summary>
        /// <returns>end value string audited</returns>
        public string GetEndValueText()
        {
            return this.Format(this.GetEndValue());
        }

        /// <summary>
        /// Gets start value
        /// </summary>
        /// <returns>start value</returns>
        protected double GetStartValue()
        {
            // A parameter that is being edited shows its stored start value converted to document
            // units; a new one uses the initial value of the derived class.
            return this.SrDesignParameterToEdit != null
                ? SrDesignParameterHelper.ValueConverter(
                    this.SrDesignParameterToEdit.StartValue,
                    this.SrDesignParameterToEdit,
                    null,
                    null,
                    this.Units,
                    false)
                : this.GetInitialStartValue();
        }

        /// <summary>
        /// Gets initial start value
        /// </summary>
        /// <returns>initial start value</returns>
        protected virtual double GetInitialStartValue()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Gets end value
        /// </summary>
        /// <returns>end value</returns>
        protected double GetEndValue()
        {
            return this.SrDesignParameterToEdit != null
                ? SrDesignParameterHelper.ValueConverter(
                    this.SrDesignParameterToEdit.EndValue,
                    this.SrDesignParameterToEdit,
                    null,
                    null,
                    this.Units,
                    false)
                : this.GetInitialEndValue();
        }

        /// <summary>
        /// Gets initial end value
        /// </summary>
        /// <returns>initial end value</returns>
        protected virtual double GetInitialEndValue()
        {
            // The end value defaults to 1.5 times the start value. For example, a start of 10
            // gives 15, and a start of 0 gives 0.
            return this.GetInitialStartValue() * 1.5;
        }

        /// <summary>
        /// Gets units
        /// </summary>
        protected IUnits Units
        {
            get
            {
                // The units come from the document of the evaluation, not from the active window.
                return SpecialResultsFoundation.ApolloUnits.GetDocUnits(this.Evaluation.Context.Document);
            }
        }

        /// <summary>
        /// Tries to set value on target evaluation
        /// </summary>
        /// <param name="step">step</param>
        /// <param name="window">interaction window</param>
        /// <returns>true if value is set on evaluation, false otherwise</returns>
        public bool TrySetEvalValue(int step, IInteractionWindow window)
        {
            // Only a parameter that is being edited and is still alive can be set, so new
            // parameter data always returns false.
            if (!NominalHelper.IsAlive(this.SrDesignParameterToEdit))
            {
                return false;
            }

            // The context is looked up from the window's root context for this evaluation before
            // the derived class sets the value.
            IInteractionContext context = NativeContextHelper.GetNativeContext(window.RootContext, this.Evaluation);
            return this.DoSetEvalValue(step, window, context);
        }

        /// <summary>
        /// Tries to set the evaluation value
        /// </summary>
        /// <param name="step">value</param>
        /// <param name="window">window</param>
        /// <param name="context">context</param>
        /// <returns>true if value is set on evaluation, false otherwise</returns>
        protected virtual bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Override for display name in ParameterEditForm audited
        /// </summary>
        /// <returns>display name</returns>
        public override string ToString()
        {
            // ToString depends on GetUnitStr and the initial values of the derived class. On a
            // class that does not override them it throws.
            var unit = this.GetUnitStr();
            return !string.IsNullOrEmpty(unit)
                ? this.GetLabel() + " (" + this.GetStartValueText() + " " + unit + ")"
                : this.GetLabel() + " (" + this.GetStartValueText() + ")";
        }
    }
}
