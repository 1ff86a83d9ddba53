using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the character spacing (the space added between characters, as a fraction of the font
    /// size: -0.1 tight, 0 normal, 0.2 loose) of the text being edited or of the selected
    /// annotations, and of new text.
    /// </summary>
    public sealed class SetCharacterSpacingCommand : ICommand, IJournalCommand
    {
        private readonly double characterSpacing;

        /// <summary>
        /// Ignored and false while another font command is running; the guard blocks nested calls
        /// during execution.
        /// </summary>
        public static bool Execute(double characterSpacing)
        {
            bool result = false;
            if (!AnnotationsEditTool.FontCommandsDisabled)
            {
                using (new AnnotationsEditTool.DisabledFontCommands())
                {
                    result = Session.Current.ExecuteCommand(new SetCharacterSpacingCommand(characterSpacing));
                }
            }
            return result;
        }

        public SetCharacterSpacingCommand(double characterSpacing)
        {
            this.characterSpacing = characterSpacing;
        }

        public string Name
        {
            get { return Properties.Resources.SetCharacterSpacingCommandName; }
        }

        public void Prepare()
        {
        }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool tool = window.ActiveTool as IAnnotationsEditTool;

            // Only the spacing is set on this fresh property set, so the other font attributes of
            // the selection stay as they are.
            IFontProperties fontProperties = new FontProperties();
            fontProperties.CharacterSpace = characterSpacing;
            TextParagraphProperties.DefaultParagraphProperties.TextProperties.CharacterSpace = characterSpacing;
            if (tool != null)
            {
                if (!tool.UseDefaultParagraphProperties)
                    tool.InteractionHandler.SelectionFontProperties = fontProperties;
            }
            else
                AnnotationsEditTool.SetSelectionFontProperties(window.RootContext.Selection, fontProperties);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted
        {
            get { return false; }
        }

        /// <summary>
        /// The spacing is journaled with the current culture's number format, as the journal step
        /// reads it.
        /// </summary>
        public string Signature
        {
            get { return JournalHelper.BuildOptionsString(characterSpacing.ToString()); }
        }

        public bool IsJournaledBeforeExecuted
        {
            get { return true; }
        }
    }
}
