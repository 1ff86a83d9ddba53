/*
 * Drives the HUD for the CAE imprint fix tool, whose work is done by a CaeImprintHandler. It
 * reports fixed HUD metadata and builds three option panels. The extended panel holds three radio
 * buttons for face, edge and beam-or-curve imprinting. The expanded panel holds a labelled list of
 * the three instance-handling commands, preselected from their checked state or the handler's
 * ImprintInstanceType. The primary panel mirrors the handler's tolerance into a HUD input, and
 * disabling it writes the value back; disabling relies on an earlier enable call having created
 * Handler.primaryOptionsGroup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using OblaLio;
using OblaLio.UICommands;


using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    sealed class CaeImprintTool : BaseFixTool<CaeImprintHandler>, IHasExpandedHudViewModelInfo, IHasHudViewModelInfo
    {
        #region Constructor and Member Variables

        /// <summary>
        /// Looked up once by name in the constructor; each command serves both as an item in the
        /// expanded list and as a source of checked state for choosing which item starts selected.
        /// </summary>
        private readonly UICommand HudCaeIgnoreInstances;
        private readonly UICommand HudCaeImprintAcrossInstances;
        private readonly UICommand HudCaeImprintAndBreakInstances;


        public CaeImprintTool(IInteractionWindow window)
            : base(window)
        {
            HudCaeIgnoreInstances = UICommandManager.Instance.GetUICommand("CaeIgnoreInstances");
            HudCaeImprintAcrossInstances = UICommandManager.Instance.GetUICommand("CaeImprintAcrossInstances");
            HudCaeImprintAndBreakInstances = UICommandManager.Instance.GetUICommand("CaeImprintAndBreakInstances");
        }

        #endregion Constructor and Member Variables

        #region IHasExpandedHudViewModelInfo Implementation

        /// <summary>
        /// Fixed name that the HUD uses to identify this tool.
        /// </summary>
        public string CommandName
        {
            get
            {
                return "CaeImprint";
            }
        }

        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Returns a shared empty list, so this tool offers no gesture hints.
        /// </summary>
        public IList<UICommand> GestureHints
        {
            get
            {
                return OblaLio.Collections.EmptyList<UICommand>.Default;
            }
        }

        public bool IsExpanded { get; set; }

        #endregion IHasExpandedHudViewModelInfo Implementation

        #region HUD Implementation

        /// <summary>
        /// Does nothing when disabling; the group it builds is owned by the extended panel.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (!enable)
            {
                return;
            }

            IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);

            IOptionGroup radioGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            // Each button is bound to a UI command by name, and the vertical container stacks the
            // three as one radio set.
            radioGroup.SubItems.Add(group.CreateButton("CaeImprintFace", OptionButtonStyle.Radio, null));
            radioGroup.SubItems.Add(group.CreateButton("CaeImprintEdge", OptionButtonStyle.Radio, null));
            radioGroup.SubItems.Add(group.CreateButton("CaeImprintBeamOrCurve", OptionButtonStyle.Radio, null));

            group.SubItems.Add(radioGroup);
        }

        /// <summary>
        /// Builds nothing when disabling, so only the enable call has any effect here.
        /// </summary>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {
            if (!enable)
            {
                return;
            }

            IDynamicToolOptionsPanelGroup group = expandedOptionsPanel.CreateGroup(true);

            IOptionGroup labelGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            labelGroup.SubItems.Add(group.CreateLabel(() => Properties.Resources.CaeImprintInstanceRadioLabel));
            group.SubItems.Add(labelGroup);

            IOptionGroup radioGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            Collection<UICommand> commands = new Collection<UICommand>()
                { HudCaeIgnoreInstances, HudCaeImprintAcrossInstances, HudCaeImprintAndBreakInstances };
            IComboExtendedOption<UICommand> radioInput =
                group.CreateCommandListInput(radioGroup.SubItems, () => string.Empty, commands, this, 0, 0, false);
            radioInput.UpdateItems(commands);
            // A checked command wins over the handler's stored type. Example: no command is
            // checked and ImprintInstanceType is Imprint, so the first test fails, the second
            // passes, and index 1 is chosen. If nothing is checked and the type matches none of
            // the three values, UpdateIndex is never called.
            if (HudCaeIgnoreInstances.Checked || (!HudCaeImprintAcrossInstances.Checked && !HudCaeImprintAndBreakInstances.Checked && Handler.ImprintInstanceType == ImprintInstanceType.DoNotImprint))
            {
                radioInput.UpdateIndex(commands.IndexOf(HudCaeIgnoreInstances));
            }
            else if (HudCaeImprintAcrossInstances.Checked || (!HudCaeImprintAndBreakInstances.Checked && Handler.ImprintInstanceType == ImprintInstanceType.Imprint))
            {
                radioInput.UpdateIndex(commands.IndexOf(HudCaeImprintAcrossInstances));
            }
            else if (HudCaeImprintAndBreakInstances.Checked || Handler.ImprintInstanceType == ImprintInstanceType.ImprintAndBreak)
            {
                radioInput.UpdateIndex(commands.IndexOf(HudCaeImprintAndBreakInstances));
            }

            // The radio container is added to the group through an indented wrapper rather than
            // directly.
            IOptionGroup indentedContainer = group.CreateIndentedContainer(radioGroup);
            group.SubItems.Add(indentedContainer);
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {

            // With no handler there is nothing to sync, so both enable and disable do nothing.
            if (Handler == null)
            {
                return;
            }
            if (enable)
            {
                Handler.primaryOptionsGroup = new HudImprintPrimaryOptionsGroup(primaryOptionsPanel);
                Handler.primaryOptionsGroup.AddInputControls(Handler);
                // Seeds the HUD input from the handler's main tolerance input so both show the
                // same value. The input's range is 0 to Handler.MaxTolerance.
                Handler.primaryOptionsGroup.primaryToleranceInput.SetValue(Handler.optionsGroup.ToleranceInput.Value);
                Handler.primaryOptionsGroup.primaryToleranceInput.MinimumValue = 0.0;
                Handler.primaryOptionsGroup.primaryToleranceInput.MaximumValue = Handler.MaxTolerance;
                // HUD edits go to the same handler method that handles the main options group.
                Handler.primaryOptionsGroup.ValueChanged += new InputValueChangedEventHandler(Handler.optionsGroup_ValueChanged);
            }
            else
            {
                // The value is copied back before the group is disposed, so edits made in the HUD
                // survive after it closes. Removing the handler with a new delegate works because
                // delegates compare equal by target and method.
                Handler.optionsGroup.ToleranceInput.Value = Handler.primaryOptionsGroup.primaryToleranceInput.Value;
                Handler.primaryOptionsGroup.ValueChanged -= new InputValueChangedEventHandler(Handler.optionsGroup_ValueChanged);
                Handler.primaryOptionsGroup.Dispose();
            }
        }



        #endregion HUD Implementation

    }
}
