/*
 * Sets or steps the width factor of annotation text as a journaled command. Execute passes an
 * absolute factor and Increment a relative step; both return false while
 * AnnotationsEditTool.FontCommandsDisabled is set, and otherwise run the command inside a
 * DisabledFontCommands scope. The constructor stores the value in one of two nullable fields, and
 * Apply branches on which is set: an absolute factor is range-checked and applied as font
 * properties, and a step is handed to IncrementSelectionWidthFactor. Neither branch touches the
 * default paragraph properties.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;
using Properties = OblaLio.Properties;

namespace OblaLio.Commands
{
    #region public types
    public sealed class SetFontWidthFactorCommand : ICommand, ICommandBase, IJournalCommand
	{
		/// <summary>
		/// The constructor sets exactly one of these two fields; Apply picks its branch from it and
		/// Signature reads only widthFactor.
		/// </summary>
		private double? widthFactor;
		private double? increment;

		//This static method calls the command from the host app
		public static bool Execute(double widthFactor)
		{
			bool result = false;
			var tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool;
			if (AnnotationsEditTool.FontCommandsDisabled)
				return result;

			using (new AnnotationsEditTool.DisabledFontCommands())
			{
				result = Session.Current.ExecuteCommand(new SetFontWidthFactorCommand(widthFactor));
			}
			return result;
		}

		//This static method calls the command from the host app
		public static bool Increment(double increment)
		{
			bool result = false;
			var tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool;
			if (AnnotationsEditTool.FontCommandsDisabled)
				return result;

			using (new AnnotationsEditTool.DisabledFontCommands())
			{
				result = Session.Current.ExecuteCommand(new SetFontWidthFactorCommand(increment, true));
			}
			return result;
		}

		/// <summary>
		/// With increment true the value is stored as a step, otherwise as the absolute factor.
		/// </summary>
		public SetFontWidthFactorCommand(double widthFactorOrIncrement, bool increment = false)
		{
			if (increment == true)
				this.increment = widthFactorOrIncrement;
			else
				this.widthFactor = widthFactorOrIncrement;
		}

        public string Name => Properties.Resources.FontWidthFactorCommandName;

        public void Prepare()
		{}

		public void Apply()
		{
			IInteractionWindow window = InteractionWindow.ActiveWindow;
			IAnnotationsEditTool annotationsEditTool = ((IHostWindow) window).ActiveTool as IAnnotationsEditTool;

			IFontProperties fontProperties = new FontProperties();
			if (this.widthFactor != null)
			{
				// Accepted factors lie in the closed range 0.1 to 10: 0.1 and 10 pass, while 0.05
				// and 10.5 throw. A negative factor already fails the first test.
				if (widthFactor < 0.1 || Math.Abs((double)widthFactor) > 10)
				{
					throw CommandException.Create(String.Format(Properties.Resources.InvalidValueFormatString, this.widthFactor));
				}

				// Only WidthFactor is set on the new FontProperties; the default paragraph
				// properties are left as they are.
				fontProperties.WidthFactor = widthFactor;
				if (annotationsEditTool != null)
				{
					// An edit tool using default paragraph properties gets no change.
					if (!annotationsEditTool.UseDefaultParagraphProperties)
						annotationsEditTool.InteractionHandler.SelectionFontProperties = fontProperties;
				}
				else
					AnnotationsEditTool.SetSelectionFontProperties(window.RootContext.Selection, fontProperties);
			}
			else if (this.increment != null)
			{
				// A step is not range-checked here; it goes unchanged either to the edit tool's
				// handler or to the static helper for the window's selection.
				if (annotationsEditTool != null)
				{
					if (!annotationsEditTool.UseDefaultParagraphProperties)
						annotationsEditTool.InteractionHandler.IncrementSelectionWidthFactor((double)increment);
				}
				else
					AnnotationsEditTool.IncrementSelectionWidthFactor(window.RootContext.Selection, (double)increment);
			}
		}

		public void Complete()
		{}

		public void Finally(bool succeeded)
		{}

        public bool IsAborted => false;

        /// <summary>
        /// An increment command has a null widthFactor, so its journal signature is the empty
        /// string.
        /// </summary>
        public string Signature => widthFactor == null ? string.Empty : JournalHelper.BuildOptionsString(widthFactor.ToString());

        /// <summary>
        /// Whether this command export replays itself on its own, and thus the command manager should not replay it
        /// </summary>
        public bool IsJournaledBeforeExecuted => true;
    }
    #endregion
}
