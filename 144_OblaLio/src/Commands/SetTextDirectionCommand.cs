/*
 * Sets annotation text to right-to-left or left-to-right through the session's command mechanism.
 * It follows the same pattern as the alignment command: Execute refuses while font commands are
 * disabled and runs the command inside a DisabledFontCommands scope. Apply writes the direction to
 * the global default paragraph properties and then to either the edit tool's selection or the
 * window's root selection. The other ICommand steps do nothing.
 */
namespace OblaLio.Commands
{
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.UserInterface;

    public sealed class SetTextDirectionCommand : ICommand
    {
        public static bool Execute(bool rightToLeft)
        {
            bool result = false;
            // Returns false without running anything while font commands are disabled.
            if (!AnnotationsEditTool.FontCommandsDisabled)
            {
                using (new AnnotationsEditTool.DisabledFontCommands())
                {
                    result = Session.Current.ExecuteCommand(new SetTextDirectionCommand(rightToLeft));
                }
            }
            return result;
        }

        public SetTextDirectionCommand(bool rightToLeft)
        {
            this.rightToLeft = rightToLeft;
        }

        public string Name
        {
            get
            {
                // The localized direction word is chosen from the flag and inserted into the
                // command-name pattern.
                string direction = this.rightToLeft ? Properties.Resources.RightToLeftTextDirection : Properties.Resources.LeftToRightTextDirection;
                return string.Format(Properties.Resources.SetTextDirectionCommandName, direction);
            }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null)
            {
                return;
            }
            IAnnotationsEditTool editTool = window.ActiveTool as IAnnotationsEditTool;
            IParagraphProperties properties = new ParagraphProperties();
            properties.RightToLeft = this.rightToLeft;

            // The default is written even when the edit tool uses default paragraph properties and
            // the selection write below is skipped.
            TextParagraphProperties.DefaultParagraphProperties.RightToLeft = rightToLeft;

            if (editTool != null)
            {
                // Edit tools that use default paragraph properties rely only on the default set
                // above.
                if (!editTool.UseDefaultParagraphProperties)
                {
                    editTool.InteractionHandler.SelectionParagraphProperties = properties;
                }
            }
            else
            {
                // Without an annotations edit tool, the direction goes to the root context's
                // selection.
                AnnotationsEditTool.SetSelectionParagraphProperties(window.RootContext.Selection, properties);
            }
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted { get { return false; } }

        private bool rightToLeft;
    }
}
