/*
 * Wraps a special-results solution's settings as an editable design parameter; the factory builds
 * the wrapper from a solution with an optional id or from a stored parameter. Solver fidelity is
 * its only valid id. The start value is the solution's fidelity, converted through the dimension
 * value type and units. Input is checked against the 0 to 1 percent range. Each step pushes the
 * new fidelity to the main form's special results.
 */
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UserInterface;
using System;

namespace OblaLio
{
    internal class SolutionSettingsParameterDataFactory
    {
        public static ISolutionSettingsParameterData Create(
            ISpecialResultsSolution solution,
            SrDesignParameterValueId? valueId)
        {
            return new SolutionSettingsParameterData(solution, valueId);
        }

        public static ISolutionSettingsParameterData Create(ISrDesignParameter editParameter)
        {
            return new SolutionSettingsParameterData(editParameter);
        }
    }

    class SolutionSettingsParameterData : ParameterData, ISolutionSettingsParameterData
    {
        /// <summary>
        /// Backing field for ValueId; the setter compares against it, so SetValueType runs only
        /// when the id changes.
        /// </summary>
        SrDesignParameterValueId valueId;

        SrDesignParameterValueId[] validIds = new SrDesignParameterValueId[]
                    {
            SrDesignParameterValueId.SolverFidelity
                    };

        internal SolutionSettingsParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
            this.ValueId = editParameter.ValueId.Value;
            // Runs after the ValueId setter, so the stored value type replaces whatever
            // SetValueType chose.
            this.DimensionValueType = editParameter.ValueType.Value;
        }

        internal SolutionSettingsParameterData(ISpecialResultsSolution solution, SrDesignParameterValueId? valueId)
            : base(solution)
        {
            // With no id given, the first and only valid id, SolverFidelity, is used.
            ValueId = valueId.HasValue ? valueId.Value : ValidValueIds[0];
        }

        ISpecialResultsSolution Solution
        {
            get { return this.Evaluation as ISpecialResultsSolution; }
        }

        public SrDesignParameterValueId[] ValidValueIds
        {
            get { return validIds; }
        }

        public SrDesignParameterValueId ValueId
        {
            get { return this.valueId; }
            set
            {
                if (this.valueId == value)
                    return;

                this.valueId = value;
                SetValueType();
            }
        }

        void SetValueType()
        {
            // Fidelity and every other id both map to DimensionValueType.Current.
            if (ValueId == SrDesignParameterValueId.SolverFidelity)
            {
                this.DimensionValueType = DimensionValueType.Current;
                return;
            }

            this.DimensionValueType = DimensionValueType.Current;
        }

        public DimensionValueType DimensionValueType
        {
            get;
            set;
        }

        public Boolean DisallowNegativeValue { get { return false; } }
        public Boolean IgnoreDimensionValueType { get { return false; } }

        /// <summary>
        /// Falls back to the generic solution name when ParameterData gives no label.
        /// </summary>
        public override string GetLabel()
        {
            string name = base.GetLabel();
            return !string.IsNullOrEmpty(name)
                                   ? name
                                   : NameResources.SpecialResultsSolution;

        }

        /// <summary>
        /// Converts Solution.Settings.Fidelity with the current DimensionValueType and Units; other
        /// ids use the ParameterData default.
        /// </summary>
        protected override double GetInitialStartValue()
        {
            switch (ValueId)
            {
                case SrDesignParameterValueId.SolverFidelity:
                    return SrDesignParameterHelper.ValueConverter(Solution.Settings.Fidelity,
                        DimensionValueType, Units);
                default:
                    return base.GetInitialStartValue();
            }
        }

        public override string GetUnitStr()
        {
            return SrDesignParameterHelper.GetUnitStr(DimensionValueType);

        }

        public override ValueInfo GetValueInfo()
        {
            return SrDesignParameterHelper.GetValueInfo(DimensionValueType);
        }

        /// <summary>
        /// The percent check applies whatever ValueId is, so input must parse to a value from 0 to
        /// 1.
        /// </summary>
        public override Func<string, string> GetValueValidator()
        {
            return Validators.PercentValidator;
        }

        /// <summary>
        /// The step value is narrowed to float and applied through MainForm.Instance, not on
        /// Solution itself. Other ids return false.
        /// </summary>
        protected override bool DoSetEvalValue(int step, IInteractionWindow window, IInteractionContext context)
        {
            var newValue = this.SrDesignParameterToEdit.Values[step];
            switch (ValueId)
            {
                case SrDesignParameterValueId.SolverFidelity:
                    MainForm.Instance.SpecialResults.ChangeSolverFidelity((float)newValue);
                    return true;
                default:
                    return false;
            }
        }

        public override string ToString()
        {
            // Formats as the solution name, followed by the start value text and unit in
            // parentheses.
            return $"{Solution.Name} ({GetStartValueText()} {GetUnitStr()})";
        }
    }
}
