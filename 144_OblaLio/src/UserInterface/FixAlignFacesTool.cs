/*
 * Adds HUD inputs to the align-faces fix tool: a maximum angle in the primary options and a
 * checkable linear snap increment in the extended options. Each HUD input copies its value into
 * the matching input on the handler's options groups through ValueChanged handlers. Those handlers
 * are attached when the panels are enabled and detached when they are disabled. The snap input
 * starts from the effective solid linear snap increment in the current units.
 */
using OblaLio.Collections;
using OblaLio.Numeric;
using OblaLio.UICommands;
using System;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// tool for automatically fixing errors
    /// </summary>
    internal class FixAlignFacesTool : BaseFixTool<FixAlignFacesHandler>, IHasHudViewModelInfo
    {
        /// <summary>
        /// constructs the tool and its handler
        /// </summary>
        public FixAlignFacesTool(IInteractionWindow window) : base(window)
        {
        }

        /// <summary>
        /// sectioning state requirements
        /// </summary>
        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.ThreeD | SectionMode.Section | SectionMode.Sketch;
            }
        }

        public string CommandName => "CaeAlign";

        public string ToolState => string.Empty;

        public IList<UICommand> GestureHints => EmptyList<UICommand>.Default;

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (enable)
            {
                var extendedGroup = extended.CreateGroup();

                IOptionGroup input = extendedGroup.CreateItemContainer();

                // The snap box is created inside its own container, which is then added to the
                // extended group.
                hudlinearSnapInput = extendedGroup.CreateSelfContainedCheckBoxTextInput(input.SubItems,
                        OptionValueType.Length2, Handler, 2, "CaeFixAlignFacesSnapLinear");
                hudlinearSnapInput.Hint = OblaLio.Properties.Resources.StraightenToolSnapIncrementOptionHint;
                extendedGroup.SubItems.Add(input);
                hudlinearSnapInput.SetValue(CurrentContext.SnapManager.SnapSettings.
                    GetEffectiveSnapSolidsLinearIncrement(CurrentContext.Units));
                // Zero is the lowest snap increment the input accepts.
                hudlinearSnapInput.MinimumValue = 0;

                hudlinearSnapInput.CheckedChanged += hudlinearSnapInput_CheckedChanged;
                hudlinearSnapInput.ValueChanged += hudlinearSnapInput_ValueChanged;
            }
            else
            {
                // Disabling only detaches the handlers and relies on an earlier enable having
                // created the input.
                hudlinearSnapInput.CheckedChanged -= hudlinearSnapInput_CheckedChanged;
                hudlinearSnapInput.ValueChanged -= hudlinearSnapInput_ValueChanged;
            }
        }

        void hudlinearSnapInput_ValueChanged(object sender, EventArgs e)
        {
            // Edits are dropped while there is no handler or no fix options group; otherwise the
            // HUD value is copied to the group's LinearSnapInput.
            if (Handler == null)
                return;
            if (Handler.fixOptionsGroup == null)
                return;
            Handler.fixOptionsGroup.LinearSnapInput.Value = hudlinearSnapInput.Value;
        }

        void hudlinearSnapInput_CheckedChanged(object sender, EventArgs e)
        {
            // Sets both the HUD box and the handler's LinearSnapInput to the opposite of the
            // sender's Checked value; for example, a sender reading true leaves both unchecked.
            var isChecked = ((ICheckBoxOption)sender).Checked;
            hudlinearSnapInput.Checked = !isChecked;
            Handler.fixOptionsGroup.LinearSnapInput.Checked = !isChecked;
        }

        private IInputOptionWithCheck hudlinearSnapInput;

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            if (enable)
            {
                var maxAngle = primaryOptionsPanel.CreateGroup();
                hudMaxAngleInput = maxAngle.CreateTextInput(maxAngle.SubItems, OptionValueType.Angle, () => Properties.Resources.FindFixMaximumAngleLabel, Handler, 0, 0,
                        false, false);

                // Starts from the handler's current MaxAngle.
                hudMaxAngleInput.SetValue(Handler.MaxAngle);

                hudMaxAngleInput.ValueChanged += hudMaxAngleInput_ValueChanged;
            }
            else
            {
                hudMaxAngleInput.ValueChanged -= hudMaxAngleInput_ValueChanged;
                // On teardown the final HUD angle is copied to the handler's AngleInput, after the
                // change handler has been detached.
                Handler.optionsGroup.AngleInput.Value = hudMaxAngleInput.Value;
            }
        }

        void hudMaxAngleInput_ValueChanged(object sender, EventArgs e)
        {
            // Uses the same guards as the snap handler: nothing is copied without a handler and an
            // options group.
            if (Handler == null)
                return;
            if (Handler.optionsGroup == null)
                return;

            Handler.optionsGroup.AngleInput.Value = hudMaxAngleInput.Value;
        }

        private INumericInputOption hudMaxAngleInput;


    }
}
