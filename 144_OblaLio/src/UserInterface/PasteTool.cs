/*
 * A window tool that drives a PasteToolHandler. Enabling the tool enables the handler and
 * subscribes to its completion and abort events, and disabling it reverses both. Either event ends
 * the tool through OnCancel, so one paste operation finishes the tool whether it completed or was
 * aborted.
 */
using System;
using System.Windows.Forms;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
	#region PasteTool
    class PasteTool : WindowTool
    {
        readonly PasteToolHandler handler;

        public PasteTool(IInteractionWindow window, int arg) : base(window)
		{
			this.handler = new PasteToolHandler(window);
		}

		#region IWindowTool Members

        public override bool IsEnabled
		{
			get { return base.IsEnabled; }
			set
			{
				// The early return keeps the handlers from being subscribed twice when the value
				// is set to its current state.
				if (value == IsEnabled)
					return;
				base.IsEnabled = value;
				EnableHandler(handler, value);
				if (value)
					handler.MouseOperationCompleted += handler_ClickEnd;
				else
					handler.MouseOperationCompleted -= handler_ClickEnd;
				if (value)
					handler.MouseOperationAborted += handler_ClickCancel;
				else
					handler.MouseOperationAborted -= handler_ClickCancel;
			}
		}

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.None; }
        }

		void handler_ClickEnd(object sender, EventArgs e)
		{
			OnCancel(EventArgs.Empty);
		}

		void handler_ClickCancel(object sender, EventArgs e)
		{
			OnCancel(EventArgs.Empty);
		}
		#endregion

	}
	#endregion
}
