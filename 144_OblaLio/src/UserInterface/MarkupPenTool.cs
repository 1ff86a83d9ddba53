/*
 * A window tool for pen markup, built like the line tool. While enabled it sits on the window's
 * selection post-filter stack and refuses every selection: null or deleted ones are refused up
 * front, and all others are refused by IsValid returning false. The push happens inside a SetFlag
 * scope on creatingSelectionFilter, and a left mouse-up is flagged as cancelled so the click goes
 * no further.
 */
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public class MarkupPenTool : WindowTool, IMarkupPenTool
    {
        private readonly Flag creatingSelectionFilter = false;

        public MarkupPenTool(IInteractionWindow window)
            : base(window)
        {
        }

        public override bool IsEnabled
        {
            get { return base.IsEnabled; }
            set
            {
                // An early return on the same value keeps each push matched by exactly one pop.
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

        /// <summary>
        /// Only the left button is cancelled, and other buttons pass untouched.
        /// </summary>
        public override void OnMouseUp(MouseHandlerEventArgs eventArgs, ICursorRay cursorRay)
        {
            if (eventArgs.Button == System.Windows.Forms.MouseButtons.Left)
            {
                eventArgs.Cancel = true;
            }
        }
    }
}
