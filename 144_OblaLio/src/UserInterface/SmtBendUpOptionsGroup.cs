/*
 * Builds the general options group of the sheet-metal bend-up tool: eight inputs for bend angle,
 * radius, vee die width, bend allowance, bend deduction, joggle height, bead radius and bead round
 * radius, each wired to the handler. The handler later fills the vee die list and works with the
 * exposed inputs. ResetState returns the group to its uninitialised state, with the vee die,
 * allowance and deduction inputs disabled.
 */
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

        /// <summary>
        /// The vee die list starts empty; the handler fills it from the bend table.
        /// </summary>
        public SmtBendUpOptionsGroup(IDynamicToolOptionsPanel panel, SmtBendUpHandler handler)
            : base(panel)
        {
            // index++ assigns the positions 0 to 7 in the order of these calls.
            int index = 0;
            bendAngleInput = CreateTextInput(SubItems, OptionValueType.Angle, () => Resources.SmtBendAngleLabel, handler, index++);
            bendRadiusInput = BendRadiusCompositeInput.Create(this, SubItems, handler, index++);
            veeDieWidthInput = CreateComboInput(SubItems, () => Resources.SmtVeeDieWidthLabel, new System.Collections.Generic.List<string>(), handler, index++);
            // Allowance and deduction use the with-default input variant, unlike the plain numeric
            // inputs around them.
            bendAllowanceInput = CreateTextInputWithDefault(SubItems, OptionValueType.Length, () => Resources.SmtBendAllowanceLabel, handler, index++);
            bendDeductionInput = CreateTextInputWithDefault(SubItems, OptionValueType.Length, () => Resources.SmtBendDeductionLabel, handler, index++);
            joggleHeightInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtJoggleHeightLabel, handler, index++);
            beadRadiusInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtBeadRadiusLabel, handler, index++);
            beadRoundRadiusInput = CreateTextInput(SubItems, OptionValueType.Length, () => Resources.SmtBeadRoundRadiusLabel, handler, index++);
        }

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
        /// Only the composite radius input is disposed explicitly, before the base dispose runs.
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
        /// Clears Initialized and disables the vee die, allowance and deduction inputs; the angle,
        /// radius, joggle and bead inputs keep their enabled state.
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
