namespace OblaLio.Commands
{
    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.Journal;
    using OblaLio.UserInterface;

    /// <summary>
    /// Sets the line spacing (as a factor of the single line height) of the text being edited or
    /// of the selected annotations, and of new text.
    /// </summary>
    public sealed class SetLineSpacingScaleFactorCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// Ignored and false while another font command is running; the guard blocks nested calls
        /// during execution.
        /// </summary>
        public static bool Execute(double lineSpacingScaleFactor)
        {
            bool result = false;
            if (!AnnotationsEditTool.FontCommandsDisabled)
            {
                using (new AnnotationsEditTool.DisabledFontCommands())
                {
                    result = Session.Current.ExecuteCommand(new SetLineSpacingScaleFactorCommand(lineSpacingScaleFactor));
                }
            }
            return result;
        }

        public SetLineSpacingScaleFactorCommand(double lineSpacingScaleFactor)
        {
            this.lineSpacingScaleFactor = lineSpacingScaleFactor;
        }

        public string Name
        {
            get { return "Set Line Spacing"; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool editTool = window.ActiveTool as IAnnotationsEditTool;
            IParagraphProperties properties = new ParagraphProperties();
            properties.LineSpacingScaleFactor = this.lineSpacingScaleFactor;

            // The default is changed first, so new text takes the spacing even when no selection
            // is updated.
            TextParagraphProperties.DefaultParagraphProperties.LineSpacingScaleFactor = this.lineSpacingScaleFactor;

            if (editTool != null)
            {
                if (!editTool.UseDefaultParagraphProperties)
                {
                    editTool.InteractionHandler.SelectionParagraphProperties = properties;
                }
            }
            else
            {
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

        /// <summary>
        /// The factor is journaled with the current culture's number format, as the journal step
        /// reads it.
        /// </summary>
        public string Signature { get { return JournalHelper.BuildOptionsString(this.lineSpacingScaleFactor.ToString()); } }

        public bool IsJournaledBeforeExecuted { get { return true; } }

        private readonly double lineSpacingScaleFactor;
    }
}
