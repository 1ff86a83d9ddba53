using OblaLio.Properties;
using System.Drawing;

namespace OblaLio.UserInterface
{
    internal sealed class SmtBendUpOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private readonly INumericInputOption beadRadiusInput;
        private readonly INumericInputOption beadRoundRadiusInput;
        private readonly INumericInputOptionWithDefault bendAllowanceInput;
        private readonly INumericInputOption bendAngleInput;
        private readonly INumericInputOptionWithDefault bendDeductionInput;
        private readonly BendRadiusCompositeInput bendRadiusInput;
        private readonly INumericInputOption joggleHeightInput;
        private readonly IComboOption<string> veeDieWidthInput;

        protected override string HeaderText => Resources.GeneralOptionsGroup;

        protected override Image HeaderImage => ImageResources.SmtBendUp;

        public INumericInputOption BendAngleInput => bendAngleInput;

        public BendRadiusCompositeInput BendRadiusInput => bendRadiusInput;

        public INumericInputOption JoggleHeightInput => joggleHeightInput;

        public INumericInputOption BeadRadiusInput => beadRadiusInput;

        public INumericInputOption BeadRoundRadiusInput => beadRoundRadiusInput;

        public IComboOption<string> VeeDieWidthInput => veeDieWidthInput;

        public INumericInputOptionWithDefault BendAllowanceInput => bendAllowanceInput;

        public INumericInputOptionWithDefault BendDeductionInput => bendDeductionInput;

        public bool Initialized { get; set; }

        /// <summary>
        /// Only bendRadiusInput is disposed here. The other inputs are left to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                bendRadiusInput.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Marks the panel for a fresh setup and disables the die-width, allowance and deduction
        /// inputs until they apply again.
        /// </summary>
        public void ResetState()
        {
            Initialized = false;
            ((IOption)veeDieWidthInput).Enabled = false;
            ((IOption)bendAllowanceInput).Enabled = false;
            ((IOption)bendDeductionInput).Enabled = false;
        }
    }
}
