/*
 * Provides the HUD for the CAE stitch tool, whose stitching is done by a CaeStitchHandler. The
 * extended panel shows two radio buttons bound to the coincidence and within-components commands,
 * and the handler toggles its static flags when these run. The primary panel shows a distance
 * input seeded from Handler.MaxGap. Edits are written to the handler's PrimaryDistanceValue and to
 * the distance input of its own options group.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using OblaLio;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// StitchTool implementation conforming to the tool framework.
    /// </summary>
    class CaeStitchTool : BaseFixTool<CaeStitchHandler>, IHasHudViewModelInfo
    {
        #region Constructor
        /// <summary>
        /// StitchTool constructor
        /// </summary>
        /// <param name="window">The interaction window in which the tool is registered.</param>
        public CaeStitchTool(IInteractionWindow window)
          : base(window)
        {}
        #endregion Constructor

        #region IHasHudViewModelInfo Implementation

        public string CommandName
        {
            get
            {
                return "CaeStitch";
            }
        }

        public string ToolState
        {
            get
            {
                return string.Empty;
            }
        }

        public IList<UICommand> GestureHints
        {
            get
            {
                return OblaLio.Collections.EmptyList<UICommand>.Default;
            }
        }
        #endregion IHasHudViewModelInfo Implementation

        #region HUD Implementation

        /// <summary>
        /// Does nothing when disabling; both buttons are tied to their UI commands by name.
        /// </summary>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            if (!enable)
            {
                return;
            }

            IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
            IOptionGroup radioGroup = group.CreateItemContainer(OptionGroupOrientation.Vertical, false);
            radioGroup.SubItems.Add(group.CreateButton("CaeFixStitchCheckForCoincidence", OptionButtonStyle.Radio, null));
            radioGroup.SubItems.Add(group.CreateButton("CaeFixStitchWithinComponents", OptionButtonStyle.Radio, null));

            group.SubItems.Add(radioGroup);
        }

        /// <summary>
        /// Created by the enable call and used by the disable call and by the change handler, so
        /// enable must run first.
        /// </summary>
        StitchHudPrimaryOptionsGroup primaryStitchGroup;

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
            // Without a handler neither the enable nor the disable branch runs.
            if (this.Handler == null)
            {
                return;
            }
            if (enable)
            {
                primaryStitchGroup = new StitchHudPrimaryOptionsGroup(primaryOptionsPanel, this.Handler);
                primaryStitchGroup.AddInputControls(primaryOptionsPanel);
                primaryStitchGroup.primaryDistanceInput.SetValue(this.Handler.MaxGap);
                // Only a lower bound of 0 is set here; no maximum is applied.
                primaryStitchGroup.primaryDistanceInput.MinimumValue = 0;

                primaryStitchGroup.ValueChanged += new InputValueChangedEventHandler(primaryOptionsGroup_ValueChanged);
            }
            else
            {
                primaryStitchGroup.ValueChanged -= new InputValueChangedEventHandler(primaryOptionsGroup_ValueChanged);
                primaryStitchGroup.Dispose();
            }
        }

        /// <summary>
        /// The second write assumes the handler's optionsGroup exists; the handler creates it in
        /// InitializeToolOptions when that is enabled.
        /// </summary>
        private void primaryOptionsGroup_ValueChanged(object sender, EventArgs e)
        {
            this.Handler.PrimaryDistanceValue = primaryStitchGroup.primaryDistanceInput.Value;
            this.Handler.optionsGroup.DistanceInput.Value = primaryStitchGroup.primaryDistanceInput.Value;
        }

        #endregion HUD Implementation
    }
}
