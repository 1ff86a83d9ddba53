/*
 * While this tool is enabled the window's origin display is forced on, and when the tool is
 * disabled the display goes back to what it was before. The constructor creates the interaction
 * handler that does the work. The tool is offered only in interactive section mode.
 */
namespace OblaLio.UserInterface
{
	internal class OrientBodyToWorldOriginTool : BaseTool
	{
        /// <summary>
        /// The saved state starts from the user setting and is overwritten with the window's actual
        /// state each time the tool is enabled.
        /// </summary>
        bool showOriginOriginalState = OblaLio.UserSettings.Default.ShowOrigin;

		public OrientBodyToWorldOriginTool (IInteractionWindow window):base(window)
        {
            this.Handler = new OrientBodyToWorldOriginToolHandler(window);
        }

        public override SectionMode SupportedModes
        {
            get
            {
                return SectionMode.Interactive;
            }
        }

        public override bool IsEnabled
        {
            set
            {
                if (IsEnabled != value)
                {
                    if (value)
                    {
                        this.showOriginOriginalState = this.Window.ShowOrigin;
                        if (!this.Window.ShowOrigin)
                        {
                            this.Window.ShowOrigin = true;
                        }
                    }
                    else
                    {
                        // The saved state is restored only on a real change to disabled, because
                        // the outer check skips repeated assignments.
                        this.Window.ShowOrigin = showOriginOriginalState;
                    }
                    base.IsEnabled = value;
                }
            }
        }
	}
}
