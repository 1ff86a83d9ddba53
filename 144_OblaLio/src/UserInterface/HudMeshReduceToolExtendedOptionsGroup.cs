/*
 * Adds two numeric inputs to an extended tool options panel and keeps them in step with a mesh
 * reduction handler: one is the face-count reduction percentage and one is the maximum deviation.
 * AddInputControls creates both inputs. DoSetValues pushes the handler's current values into them,
 * and ExtendedOptions_ValueChanged writes the inputs back into the handler's options group. Both
 * of these methods dereference the input fields, so AddInputControls has to run first. Otherwise
 * they throw a NullReferenceException.
 */
#region using directives
using System;
using OblaLio.UICommands;
#endregion

namespace OblaLio.UserInterface
{
    #region HudMeshReductionToolExtendedOptionsGroup
    internal sealed class HudMeshReduceToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        private MeshReduceHandler handler;
        private INumericInputOption meshReduceTriangleReductionInput;
        private INumericInputOption meshReduceMaxDeviationInput;
        /// <summary>
        /// The setter replaces the input that DoSetValues and ExtendedOptions_ValueChanged read, so
        /// an input assigned here is the one that gets synced from then on.
        /// </summary>
        public INumericInputOption MeshReduceTriangleReductionInput
        {
            get
            {
                return this.meshReduceTriangleReductionInput;
            }
            set
            {
                this.meshReduceTriangleReductionInput = value;
            }
        }
        public INumericInputOption MeshReduceMaxDeviationInput
        {
            get
            {
                return this.meshReduceMaxDeviationInput;
            }
            set
            {
                this.meshReduceMaxDeviationInput = value;
            }
        }

        public HudMeshReduceToolExtendedOptionsGroup(IDynamicToolOptionsPanel extendedOptionsPanel, MeshReduceHandler handler)
            : base(extendedOptionsPanel)
        {
            this.handler = handler;
        }

        protected override string HeaderText
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Builds a group that holds one vertical container. Each input gets the next index from
        /// the counter, so the reduction input is item 0 and the deviation input is item 1.
        /// </summary>
        public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel)
        {
            IDynamicToolOptionsPanelGroup extendedOptionitemContainer = extendedOptionsPanel.CreateGroup(true);

            var optionItemGroup = extendedOptionitemContainer.CreateItemContainer(OptionGroupOrientation.Vertical, false);

            int i = 0;
            // RealNonNegative accepts zero, so a reduction of 0 is a valid entry.
            this.meshReduceTriangleReductionInput = this.CreateTextInput(optionItemGroup.SubItems,
                    OptionValueType.RealNonNegative,
                    () => Properties.Resources.AdditiveMfgReduceMaxFaceCountReduction,
                    handler, i++, 0, false, false);
            this.meshReduceTriangleReductionInput.OverlayHelpId = "AdditiveMfgReduceMaxFaceCountReduction";

            // GreaterThanZero rejects zero, so the deviation must be strictly positive. This is
            // stricter than the rule for the reduction input above.
            this.meshReduceMaxDeviationInput = this.CreateTextInput(optionItemGroup.SubItems,
                    OptionValueType.GreaterThanZero,
                    () => Properties.Resources.AdditiveMfgReduceMaxError,
                    handler, i++, 0, false, false);
            this.meshReduceMaxDeviationInput.OverlayHelpId = "AdditiveMfgReduceMaxError";

            extendedOptionitemContainer.SubItems.Add(optionItemGroup);
        }

        /// <summary>
        /// Copies the handler's MaxFaceCountPercent and MaxError into the inputs. This is the
        /// direction opposite to ExtendedOptions_ValueChanged.
        /// </summary>
        public void DoSetValues()
        {
            this.meshReduceTriangleReductionInput.SetValue(this.handler.MaxFaceCountPercent);
            this.meshReduceMaxDeviationInput.SetValue(this.handler.MaxError);
        }

        /// <summary>
        /// Ends early without a handler or before its options group exists. After that it writes
        /// both values on every change, even when only one input was edited.
        /// </summary>
        public void ExtendedOptions_ValueChanged(object sender, EventArgs e)
        {
            if (handler == null) return;
            if (handler.OptionsGroup == null) return;
            handler.OptionsGroup.MaxFaceCountPercent.Value = this.meshReduceTriangleReductionInput.Value;
            handler.OptionsGroup.MaxError.Value = this.meshReduceMaxDeviationInput.Value;
        }
    }
    #endregion
}
