/*
 * Sets the font size of annotation text, in meters, as a journaled command. The static Execute
 * returns false while AnnotationsEditTool.FontCommandsDisabled is set; otherwise it runs the
 * command through the current session inside a DisabledFontCommands scope. Apply rejects
 * out-of-range sizes by throwing a CommandException, then writes the size into the default
 * paragraph properties when the selection test allows it, and into the edit tool's selection or
 * the window's selection.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.UserInterface;
using Properties = OblaLio.Properties;

namespace OblaLio.Commands
{
	public sealed class SetFontSizeCommand : ICommand, ICommandBase, IJournalCommand
	{
		/// <summary>
		/// The size in meters, the same unit checked against the 10 meter bound in Apply.
		/// </summary>
		private double fontSize;

		//This static method calls the command from the host app
		public static bool Execute(double size)
		{
			bool result = false;
			var tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool;
			if (AnnotationsEditTool.FontCommandsDisabled)
				return result;

			using (new AnnotationsEditTool.DisabledFontCommands())
			{
				result = Session.Current.ExecuteCommand(new SetFontSizeCommand(size));
			}
			return result;
		}

		public SetFontSizeCommand(double size)
		{
			this.fontSize = size;
		}

        public string Name => Properties.Resources.FontSizeCommandName;

        public void Prepare()
		{}

		public void Apply()
		{
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			IAnnotationsEditTool annotationsEditTool = ((IHostWindow) window).ActiveTool as IAnnotationsEditTool;

			// Accepted sizes are those Accuracy does not treat as zero and whose absolute value is
			// at most 10, so 12 and -12 both throw here. The error message shows the value
			// converted to points, not meters.
			if (Accuracy.LengthIsZero(fontSize) || Math.Abs(fontSize) > 10) // 10 meters
			{
				string sizeInPoints = TextRunProperties.ConvertMetersToPoints(this.fontSize).ToString();
				throw CommandException.Create(String.Format(Properties.Resources.InvalidValueFormatString, sizeInPoints));
			}

			IFontProperties fontProperties = new FontProperties();
			fontProperties.FontSize = fontSize;

			// Unlike the font face command, the default size changes only when this selection test
			// holds; a selection made only of block instances leaves the default alone.
			if (AnnotationsEditTool.SelectionIsEmptyOrNotBlockInstancesOnly(window.RootContext.Selection))
				TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize = fontSize;
			if (annotationsEditTool != null)
			{
				// An edit tool using default paragraph properties gets no selection change.
				if(!annotationsEditTool.UseDefaultParagraphProperties)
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
        /// The journal signature is the size in meters as text.
        /// </summary>
        public string Signature => JournalHelper.BuildOptionsString(fontSize.ToString());

        /// <summary>
        /// Whether this command export replays itself on its own, and thus the command manager should not replay it
        /// </summary>
        public bool IsJournaledBeforeExecuted => true;
    }
}
