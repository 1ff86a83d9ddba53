/*
 * Exposes a named script parameter as an editable design parameter. Its start value is read
 * straight from the script parameter, it reports no unit and no value info, and each evaluation
 * step writes that step's value back to the parameter.
 */
using OblaLio.Numeric;
using OblaLio.UserInterface;

namespace OblaLio
{
    internal class NamedScriptParameterData : StoredSelectionParameterData, INamedScriptParameterData
    {
        internal NamedScriptParameterData(ISrDesignParameter editParameter)
            : base(editParameter)
        {
        }

        internal NamedScriptParameterData(INamedScriptParameter scriptParameter)
            : base(scriptParameter)
        {
        }

        private INamedScriptParameter ScriptParameter => this.Evaluation as INamedScriptParameter;

        protected override double GetInitialStartValue() => this.ScriptParameter.Value;

        public override string GetUnitStr() => string.Empty;

        public override ValueInfo GetValueInfo() => (ValueInfo)null;

        protected override bool DoSetEvalValue(
          int step,
          IInteractionWindow window,
          IInteractionContext context)
        {
            // The value is copied unconverted, and window and context are not used.
            this.ScriptParameter.Value = this.SrDesignParameterToEdit.Values[step];
            return true;
        }
    }
}
