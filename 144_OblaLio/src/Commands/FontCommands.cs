/*
 * Four commands set a single text style flag (bold, italic, underline or strikethrough), and a
 * fifth sets the text's vertical offset in percent units. All five follow one shape. A static
 * Execute refuses to run while font commands are disabled, and otherwise executes the command
 * inside an AnnotationsEditTool.DisabledFontCommands scope. Apply builds a FontProperties with one
 * value assigned and sends it to the active annotations edit tool's selection, or to the window's
 * root selection when no such tool is active. The four style commands also write their flag into
 * the shared default paragraph text properties, which the offset command leaves alone.
 */
using System;
using OblaLio.Commands;
using OblaLio.Annotations;
using OblaLio.Journal;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
    /// <summary>
    /// Sets the (whole) font boldness.
    /// </summary>
    public sealed class SetFontBoldCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// The boldness to apply. It is also the only value written to the journal.
        /// </summary>
        private bool bold;
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="bold">Boldness.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(bool bold)
        {
            // Returns false without creating a command when font commands are disabled. Otherwise
            // ExecuteCommand runs inside a DisabledFontCommands scope, and its result is returned.
            // The using statement disposes that scope whether the command returns normally or
            // throws.
            bool result = false;

            _ = InteractionWindow.ActiveWindow.ActiveTool;
            if (AnnotationsEditTool.FontCommandsDisabled) return result;

            using (new AnnotationsEditTool.DisabledFontCommands())
                result = Session.Current.ExecuteCommand(new SetFontBoldCommand(bold));
            return result;
        }

        public SetFontBoldCommand(bool bold)
        {
            this.bold = bold;
        }

        public string Name { get => Properties.Resources.SetFontBoldCommandName; }

        public void Prepare() { }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool tool = window.ActiveTool as IAnnotationsEditTool;

            // Only Bold is assigned on this new properties object; no other style value is set
            // here.
            IFontProperties fontProperties = new FontProperties();
            fontProperties.Bold = bold;
            // The default paragraph properties are static shared state. They are changed on every
            // run, before and regardless of which branch follows, so they change even when there
            // is no tool and nothing is selected.
            TextParagraphProperties.DefaultParagraphProperties.TextProperties.Bold = bold;
            // With an edit tool active, the selection changes only when the tool is not working on
            // default paragraph properties; otherwise the default change above is the whole
            // effect. With no edit tool, the properties go to the window's root selection through
            // the static helper.
            if ( tool != null )
            {
                if ( !tool.UseDefaultParagraphProperties )
                    tool.InteractionHandler.SelectionFontProperties = fontProperties;
            }
            else
                AnnotationsEditTool.SetSelectionFontProperties( window.RootContext.Selection, fontProperties );
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public bool IsAborted { get => false; }

        /// <summary>
        /// bool.ToString yields "True" or "False", so the journaled options string carries one of
        /// those two words.
        /// </summary>
        public string Signature { get => JournalHelper.BuildOptionsString(bold.ToString()); }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    /// <summary>
    /// Sets the (whole) font italicizedness.
    /// </summary>
    public sealed class SetFontItalicCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// The italic flag to apply, and the only value journaled.
        /// </summary>
        private bool italic;
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="italic">If to set italic.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(bool italic)
        {
            // Same disabled check and DisabledFontCommands scope as the bold command, returning
            // false when blocked.
            bool result = false;

            _ = InteractionWindow.ActiveWindow.ActiveTool;
            if (AnnotationsEditTool.FontCommandsDisabled) return result;

            using (new AnnotationsEditTool.DisabledFontCommands())
                result = Session.Current.ExecuteCommand(new SetFontItalicCommand(italic));
            return result;
        }

        public SetFontItalicCommand(bool italic)
        {
            this.italic = italic;
        }

        public string Name { get => Properties.Resources.FontItalicCommandName; }

        public void Prepare() { }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool tool = window.ActiveTool as IAnnotationsEditTool;

            IFontProperties fontProperties = new FontProperties();
            fontProperties.Italic = italic;
            // Written to the shared default paragraph text properties on every run, as in the bold
            // command.
            TextParagraphProperties.DefaultParagraphProperties.TextProperties.Italic = italic;
            if ( tool != null )
            {
                // Same routing as the bold command: the tool's selection unless the tool uses
                // default paragraph properties, or the root selection when no edit tool is active.
                if ( !tool.UseDefaultParagraphProperties )
                    tool.InteractionHandler.SelectionFontProperties = fontProperties;
            }
            else
                AnnotationsEditTool.SetSelectionFontProperties( window.RootContext.Selection, fontProperties );
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public bool IsAborted { get => false; }

        public string Signature { get => JournalHelper.BuildOptionsString(italic.ToString()); }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    /// <summary>
    /// Sets the (whole) font underline.
    /// </summary>
    public sealed class SetFontUnderlineCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// The underline flag to apply, and the only value journaled.
        /// </summary>
        private bool underline;
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="underline">If true, underline every letter.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(bool underline)
        {
            // Same disabled check and DisabledFontCommands scope as the bold command, returning
            // false when blocked.
            bool result = false;

            _ = InteractionWindow.ActiveWindow.ActiveTool;
            if (AnnotationsEditTool.FontCommandsDisabled) return result;

            using (new AnnotationsEditTool.DisabledFontCommands())
                result = Session.Current.ExecuteCommand(new SetFontUnderlineCommand(underline));
            return result;
        }

        public SetFontUnderlineCommand(bool underline)
        {
            this.underline = underline;
        }

        public string Name { get => Properties.Resources.FontUnderlineCommandName; }

        public void Prepare() { }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool tool = window.ActiveTool as IAnnotationsEditTool;

            IFontProperties fontProperties = new FontProperties();
            fontProperties.Underline = underline;
            // Also changes the shared default paragraph text properties, whichever target branch
            // runs.
            TextParagraphProperties.DefaultParagraphProperties.TextProperties.Underline = underline;
            if ( tool != null )
            {
                if ( !tool.UseDefaultParagraphProperties )
                    tool.InteractionHandler.SelectionFontProperties = fontProperties;
            }
            else
                AnnotationsEditTool.SetSelectionFontProperties( window.RootContext.Selection, fontProperties );
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public bool IsAborted { get => false; }

        public string Signature { get => JournalHelper.BuildOptionsString(underline.ToString()); }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    /// <summary>
    /// Sets the (whole) font strikethrough.
    /// </summary>
    public sealed class SetFontStrikethroughCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// The strikethrough flag to apply, and the only value journaled.
        /// </summary>
        private bool strikethrough;
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="strikethrough">If true, strike through every letter.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(bool strikethrough)
        {
            // Same disabled check and DisabledFontCommands scope as the bold command, returning
            // false when blocked.
            bool result = false;

            _ = InteractionWindow.ActiveWindow.ActiveTool;
            if (AnnotationsEditTool.FontCommandsDisabled) return result;

            using (new AnnotationsEditTool.DisabledFontCommands())
                result = Session.Current.ExecuteCommand(new SetFontStrikethroughCommand(strikethrough));
            return result;
        }

        public SetFontStrikethroughCommand(bool strikethrough)
        {
            this.strikethrough = strikethrough;
        }

        public string Name { get => Properties.Resources.FontStrikethroughCommandName; }

        public void Prepare() { }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool tool = window.ActiveTool as IAnnotationsEditTool;

            IFontProperties fontProperties = new FontProperties();
            fontProperties.Strikethrough = strikethrough;
            // Also changes the shared default paragraph text properties, whichever target branch
            // runs.
            TextParagraphProperties.DefaultParagraphProperties.TextProperties.Strikethrough = strikethrough;
            if ( tool != null )
            {
                if ( !tool.UseDefaultParagraphProperties )
                    tool.InteractionHandler.SelectionFontProperties = fontProperties;
            }
            else
                AnnotationsEditTool.SetSelectionFontProperties( window.RootContext.Selection, fontProperties );
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public bool IsAborted { get => false; }

        public string Signature { get => JournalHelper.BuildOptionsString(strikethrough.ToString()); }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

    /// <summary>
    /// Moves the selected text up or down by an offset in percent units, and rejects magnitudes
    /// above 10.
    /// </summary>
    public sealed class SetTextVerticalOffsetCommand : ICommand, IJournalCommand
    {
        /// <summary>
        /// The error message shows this value multiplied by 100, so an offset of 0.5 is reported as
        /// 50%.
        /// </summary>
        private double offset;
        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="offset">Vertical offset in percentages.</param>
        /// <returns>True if the command was successfully executed.</returns>
        public static bool Execute(double offset)
        {
            // Same disabled check and DisabledFontCommands scope as the style commands, returning
            // false when blocked.
            bool result = false;

            _ = InteractionWindow.ActiveWindow.ActiveTool;
            if (AnnotationsEditTool.FontCommandsDisabled) return result;

            using (new AnnotationsEditTool.DisabledFontCommands())
                result = Session.Current.ExecuteCommand(new SetTextVerticalOffsetCommand(offset));
            return result;
        }

        public SetTextVerticalOffsetCommand(double offset)
        {
            this.offset = offset;
        }

        public string Name { get => Properties.Resources.SetTextVerticalOffsetCommandName; }

        public void Prepare() { }

        public void Apply()
        {
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            IAnnotationsEditTool tool = window.ActiveTool as IAnnotationsEditTool;

            // The range is checked in Apply rather than in Execute, so a bad value fails inside
            // command execution with a CommandException, before any properties change. Example:
            // offset 12 gives |12| > 10, and the message is built from "1200%". Offset -10 passes,
            // because only values strictly beyond 10 are refused.
            if (Math.Abs(offset) > 10.0)
                throw CommandException.Create( string.Format(Properties.Resources.InvalidValueFormatString, ((offset * 100.0).ToString() + '%')) );

            IFontProperties fontProperties = new FontProperties();
            // Units are set along with the value on a fresh object. Unlike the style commands,
            // nothing is written to the default paragraph properties.
            fontProperties.VerticalOffsetUnits = RunOffsetUnits.Percent;
            fontProperties.VerticalOffset = offset;
            
            if ( tool != null )
            {
                if ( !tool.UseDefaultParagraphProperties )
                    tool.InteractionHandler.SelectionFontProperties = fontProperties;
            }
            else
                AnnotationsEditTool.SetSelectionFontProperties( window.RootContext.Selection, fontProperties );
        }

        public void Complete() { }
        public void Finally(bool succeeded) { }
        public bool IsAborted { get => false; }

        public string Signature { get => JournalHelper.BuildOptionsString(offset.ToString()); }
        public bool IsJournaledBeforeExecuted { get => true; }
    }

}
