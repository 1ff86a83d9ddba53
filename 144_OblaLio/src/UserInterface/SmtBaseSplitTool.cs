/*
 * Runs a sheet-metal split as a window tool, handing nearly all behaviour to the split handler
 * stored in a field that subclasses assign through Handler. The hint, selection validity, escape
 * handling and tool options all go to that handler. Turning the tool on enables the handler and
 * pushes the tool onto the window as a selection post filter, so while it is on, the handler's
 * IsValid decides what can be picked. Turning it off disables the handler and pops the filter. The
 * tool guide dialog is set up by whatever InteractionHandler provides, and background rendering
 * draws a logo.
 */
using System;
using System.Windows.Forms;
using OblaLio;

using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    internal class SmtBaseSplitTool : WindowTool, IHasToolHints, IHasToolOptions, IToolGuide, ISelectionPostFilter, ICustomBackgroundRender
    {
        SmtBaseSplitHandler handler;        

        public SmtBaseSplitTool(IInteractionWindow window) : base(window)
        {
        }

        protected SmtBaseSplitHandler Handler
        {
            get
            {
                return this.handler;
            }
            set
            {
                this.handler = value;
            }
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Without this guard, setting the same value twice would push the filter a second
                // time or pop one that was never pushed.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                EnableHandler(this.handler, value);
                IInteractionWindow window = this.Window as IInteractionWindow;
                // The window is used as IHasSelectionPostFilters without a null check, so these
                // calls expect the interaction window to implement that interface.
                if (value)
                {
                    IHasSelectionPostFilters filters = window as IHasSelectionPostFilters;
                    filters.PushSelectionPostFilter(this, true);
                }
                else
                {
                    IHasSelectionPostFilters filters = window as IHasSelectionPostFilters;
                    filters.PopSelectionPostFilter(this, true);
                }
            }
        }

        public override ToolSectionRequirement SectionRequirement
        {
            get
            {
                return ToolSectionRequirement.RequiresSectionContext;
            }
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.OpenSheetBody;
            }
        }

        public override bool CancelInteraction()
        {
            // The || short-circuits, so the handler's ProcessEscape runs only when the base class
            // cancelled nothing.
            return base.CancelInteraction() || handler.ProcessEscape();
        }

        string IHasToolHints.Hint
        {
            get
            {
                return handler.Hint;
            }
        }

        bool ISelectionPostFilter.IsValid(IEvaluation target, bool preselection)
        {
            return handler.IsValid(target, preselection);
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // If InteractionHandler does not implement IToolGuide, the cast gives null and the ?.
            // call leaves the dialog untouched.
            IToolGuide guide = this.InteractionHandler as IToolGuide;
            guide?.InitializeToolGuideDialog(dialog);
        }

        bool IToolGuide.Locked
        {
            get
            {
                return false;
            }
        }

        public event EventHandler Reset;
        public void ResetToolGuide()
        {
            // Raises Reset with empty arguments and does nothing when nothing has subscribed.
            if (Reset != null) Reset(this, EventArgs.Empty);
        }

        // No WinForms panel: the options come through InitializeToolOptions.
        System.Windows.Forms.UserControl IHasToolOptions.OptionsPanel
        {
            get { return null; }
        }

        string IHasToolOptions.OptionsPanelName
        {
            get
            {
                return Resources.SmtBendUpToolOptionsTitle;
            }
        }

        public event EventHandler PanelChanged;
        private void OnPanelChanged(System.EventArgs e)
        {
            if (PanelChanged != null) PanelChanged(this, e);
        }

        bool ICustomBackgroundRender.Render(IGraphics render)
        {
            SmtToolHelper.RenderLogo(this.Window, render);
            // Returns true every time, right after the logo is drawn.
            return true;
        }

        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            handler.InitializeToolOptions(optionsPanel, enable);
        }
    }
}
