/*
 * Applies a horizontal text alignment to annotation text in the active window, using the session's
 * command mechanism. The static Execute refuses to run while font commands are disabled, and it
 * runs the command inside a DisabledFontCommands scope. Apply stores the alignment in the global
 * default paragraph properties. It then sets the alignment either on the active annotations edit
 * tool's selection or on the window's root selection. Prepare, Complete and Finally do nothing,
 * and the command never reports itself aborted.
 */
namespace OblaLio.Commands
{
    using System.Diagnostics;

    using OblaLio;
    using OblaLio.Annotations;
    using OblaLio.UserInterface;

    public sealed class SetHorizontalAlignmentCommand : ICommand
    {
        /// <summary>
        /// Calls to this method are removed at compile time unless the
        /// DEBUG_TEST_ANNOTATION_CONNECTION_FRAMES symbol is defined, and even then the static flag
        /// must also be true. For each selected note with a free, on-plane or connection frame,
        /// Center alignment builds a connection frame at the standard center connect point, keeping
        /// the note's location. Any other alignment calls RemoveAndPreserveLocation on the current
        /// frame.
        /// </summary>
        [Conditional("DEBUG_TEST_ANNOTATION_CONNECTION_FRAMES")]
        static void TestAnnotationConnectionFrames(IInteractionWindow window, TextAlignType alignType)
        {
            if (window == null || !doTestAnnotationConnectionFrames)
                return;

            var notes = UserInterface.AnnotationHelper.GetSelectedNotesFromTool( window );
            if (notes == null)
                return;
            foreach (var note in notes)
            {
                if (note != null)
                {
                    if (note.EvaluatedFrame is FreeFrame ||
                        note.EvaluatedFrame is AnnotationOnPlaneFrame ||
                        note.EvaluatedFrame is AnnotationConnectionFrame)
                    {
                        if (alignType == TextAlignType.Center)
                            note.EvaluatedFrame = AnnotationConnectionFrame.CreateAndPreserveLocation(note, note.EvaluatedFrame, CenterConnectPointTag.StandardTag);
                        else
                            note.EvaluatedFrame = AnnotationConnectionFrame.RemoveAndPreserveLocation(note, note.EvaluatedFrame);
                    }
                }
            }
        }

        /// <summary>
        /// Runtime switch for the debug-only frame test; it has no effect unless the conditional
        /// symbol is compiled in.
        /// </summary>
        public static bool doTestAnnotationConnectionFrames = false;

        public static bool Execute(OblaLio.Annotations.TextAlignType textAlign)
        {
            bool result = false;
            // Returns false without creating a command while FontCommandsDisabled is set. The
            // using block disposes the DisabledFontCommands scope even if ExecuteCommand throws.
            if (!AnnotationsEditTool.FontCommandsDisabled)
            {
                using (new AnnotationsEditTool.DisabledFontCommands())
                {
                    result = Session.Current.ExecuteCommand(new SetHorizontalAlignmentCommand(textAlign));
                }
            }
            return result;
        }

        public SetHorizontalAlignmentCommand(TextAlignType textAlign)
        {
            this.textAlign = textAlign;
        }

        public string Name
        {
            get
            {
                // The enum member name is inserted into the resource pattern, so
                // TextAlignType.Center contributes the text "Center".
                return string.Format(Properties.Resources.SetHorizontalAlignmentCommandName, this.textAlign.ToString());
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
            // Only TextAlign is set on this fresh properties object, so the selection receives
            // just the alignment change.
            IParagraphProperties properties = new ParagraphProperties();
            properties.TextAlign = this.textAlign;

            // The default is updated on every Apply, including the case where the selection update
            // below is skipped.
            TextParagraphProperties.DefaultParagraphProperties.TextAlign = textAlign;

            if (editTool != null)
            {
                // An edit tool that uses default paragraph properties needs only the default
                // update above; otherwise the alignment goes to its interaction handler's
                // selection.
                if (!editTool.UseDefaultParagraphProperties)
                {
                    editTool.InteractionHandler.SelectionParagraphProperties = properties;
                }
            }
            else
            {
                // With no annotations edit tool active, the properties are applied to whatever is
                // selected in the window's root context.
                AnnotationsEditTool.SetSelectionParagraphProperties(window.RootContext.Selection, properties);
            }

            // This is a no-op in builds without the debug symbol.
            TestAnnotationConnectionFrames(window, textAlign);
        }

        public void Complete()
        {
        }

        public void Finally(bool succeeded)
        {
        }

        public bool IsAborted { get { return false; } }

        private OblaLio.Annotations.TextAlignType textAlign;
    }
}
