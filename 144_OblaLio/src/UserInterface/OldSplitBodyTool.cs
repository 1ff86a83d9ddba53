/*
 * Provides an older split-body tool on top of SplitIntersectBaseTool, paired with an
 * OldSplitBodyHandler. It supplies the split-body mini toolbar, the split-solid options title and
 * a tool guide built from its toolGuideCommands list, and it has no WinForms options panel.
 */
using System.Collections.Generic;
using OblaLio.Core;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    internal class OldSplitBodyTool : SplitIntersectBaseTool, IToolGuide
    {
        public OldSplitBodyTool(IInteractionWindow window)
            : base(window, new OldSplitBodyHandler(window))
        {
        }

        public override MiniToolbarBase MiniToolbarInstance
        {
            get { return new SplitBodyToolMiniToolbar(); }
        }

        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtons(toolGuideCommands);
        }

        public override System.Windows.Forms.UserControl OptionsPanel
        {
            get { return null; }
        }

        public override string OptionsPanelName
        {
            get { return Properties.Resources.SplitSolidOptionsTitle; }
        }

        private List<UICommand> toolGuideCommands;

        /// <summary>
        /// Creates the dynamic options panel when enabled and drops it when disabled, so it lives
        /// only while the options are shown.
        /// </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
                this.optionsPanel = new SplitBodyToolOptionsPanel(optionsPanel);
            else
                this.optionsPanel = null;
        }

        private SplitBodyToolOptionsPanel optionsPanel;
    }
}
