/*
 * Sets the font name of annotation text as a journaled command. The static Execute returns false
 * at once while AnnotationsEditTool.FontCommandsDisabled is set; otherwise it runs a new command
 * through the current session inside a DisabledFontCommands scope. Apply writes the name into the
 * default paragraph text properties, then into the edit tool's selection or the window's
 * selection.
 */
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;
using Properties = OblaLio.Properties;

namespace OblaLio.Commands
{
	public sealed class SetFontFaceCommand : ICommand, ICommandBase, IJournalCommand
	{
		private string fontName;

		//This static method calls the command from the host app
		public static bool Execute(string fontName)
		{
			bool result = false;
			var tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool;
			// While font commands are disabled, the command is not created and false is returned.
			if (AnnotationsEditTool.FontCommandsDisabled)
				return result;

			// The scope object is disposed when ExecuteCommand returns or throws.
			using (new AnnotationsEditTool.DisabledFontCommands())
			{
				result = Session.Current.ExecuteCommand(new SetFontFaceCommand(fontName));
			}
			return result;
		}

		public SetFontFaceCommand(string fontName)
		{
			this.fontName = fontName;
		}

        /// <summary>
        /// The resource string is formatted with the font name as its only argument.
        /// </summary>
        public string Name => string.Format(Properties.Resources.SetFontFaceCommandName, fontName);

        public void Prepare()
		{}

		public void Apply()
		{
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			IAnnotationsEditTool annotationsEditTool = ((IHostWindow) window).ActiveTool as IAnnotationsEditTool;

			IFontProperties fontProperties = new FontProperties();
			fontProperties.FontName = this.fontName;

			// The default is set before the tool check, so it changes whichever branch below runs.
			TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontName = fontName;
			if (annotationsEditTool != null)
			{
				// An edit tool that uses default paragraph properties gets only the default set
				// above.
				if (!annotationsEditTool.UseDefaultParagraphProperties)
					annotationsEditTool.InteractionHandler.SelectionFontProperties = fontProperties;
			}
			else
				AnnotationsEditTool.SetSelectionFontProperties(window.RootContext.Selection, fontProperties);
		}

		public void Complete()
		{}

		public void Finally(bool succeeded)
		{}

        public bool IsAborted => false;

        /// <summary>
        /// The journal signature holds only the font name.
        /// </summary>
        public string Signature => JournalHelper.BuildOptionsString(fontName);

        /// <summary>
        /// Whether this command export replays itself on its own, and thus the command manager should not replay it
        /// </summary>
        public bool IsJournaledBeforeExecuted => true;
    }
}
