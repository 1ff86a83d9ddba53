/*
 * A window tool for text markup that filters selections while enabled and accepts none of them,
 * since IsValid always returns false. Enabling pushes the post-filter inside a SetFlag scope on
 * creatingSelectionFilter. Disabling first stops any markup text in progress and then pops the
 * filter. Unlike the line and pen tools, it does not override mouse-up.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class MarkupTextTool : WindowTool, IMarkupTextTool
    {
        private readonly Flag creatingSelectionFilter = false;
        
        public MarkupTextTool(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                if (value == true)
                {
                    using (new SetFlag(creatingSelectionFilter, true))
                        Window.PushSelectionPostFilter(this, true);
                }
                else
                {
                    // Text markup is stopped before the filter is removed, so disabling the tool
                    // ends an edit still in progress.
                    Window.StopMarkupText(true);
                    Window.PopSelectionPostFilter(this, true);
                }
            }
        }
        private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
        }

        public override ToolSectionRequirement SectionRequirement { get { return ToolSectionRequirement.Required; } }

        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            if (selection == null || selection.IsDeleted)
                return false;
            return IsValid(selection, creatingSelectionFilter);
        }

        public bool IsValid(IEvaluation selection, bool initializing)
        {
            return false;
        }
    }
}
