/*
 * Handles two kinds of mouse-down in a syntax editor view. A Ctrl-click on an identifier passes
 * its text and the kind resolved by the view model to an IIdentifierClickHandler service. A click
 * in the "Indicator" margin toggles a breakpoint on that line. Only the mouse-down notification
 * does any work; the other notifications have empty bodies.
 */
using ActiproSoftware.Text.Lexing;
using ActiproSoftware.Text.Utility;
using ActiproSoftware.Windows.Controls.SyntaxEditor;
using ScriptEditorControls.ActiproExtensions.Editors;
using ScriptEditorContracts.ViewModels;
using ScriptFoundation.Services;
using System;
using System.Windows.Input;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    class CustomMouseEventSink : IEditorViewMouseInputEventSink
    {
        /// <summary>
        /// Supplies identifier lookup and the service provider. If it is null, Ctrl-click does
        /// nothing, while margin clicks still toggle breakpoints.
        /// </summary>
        private readonly ISyntaxEditorBaseViewModel _viewModel;

        public CustomMouseEventSink(ISyntaxEditorBaseViewModel viewModel)
        {
            _viewModel = viewModel;
        }

        void IEditorViewMouseInputEventSink.NotifyMouseDown(IEditorView view, MouseButtonEventArgs e)
        {
            OnViewMouseDown(view, e);
        }

        void IEditorViewMouseInputEventSink.NotifyMouseEnter(IEditorView view, MouseEventArgs e)
        {
        }

        void IEditorViewMouseInputEventSink.NotifyMouseHover(IEditorView view, MouseEventArgs e)
        {
        }

        void IEditorViewMouseInputEventSink.NotifyMouseLeave(IEditorView view, MouseEventArgs e)
        {
        }

        void IEditorViewMouseInputEventSink.NotifyMouseMove(IEditorView view, MouseEventArgs e)
        {
        }

        void IEditorViewMouseInputEventSink.NotifyMouseUp(IEditorView view, MouseButtonEventArgs e)
        {
        }

        void IEditorViewMouseInputEventSink.NotifyMouseWheel(IEditorView view, MouseWheelEventArgs e)
        {
        }

        /// <summary>
        /// Virtual, so a subclass can change click handling while the interface member keeps
        /// routing here. Events already marked handled are ignored.
        /// </summary>
        protected virtual void OnViewMouseDown(IEditorView view, MouseButtonEventArgs e)
        {
            if (e == null || e.Handled)
                return;

            // Hit-tests at the pointer position relative to the view's visual element. The two
            // branches below exclude each other because each needs a different hit type.
            var hitTest = view?.SyntaxEditor?.HitTest(e.GetPosition(view.VisualElement));

            if (hitTest != null && hitTest.Type == HitTestResultType.ViewTextAreaOverCharacter)
            {
                var reader = view.CurrentSnapshot?.GetReader(hitTest.Offset);
                if (reader == null)
                    return;
                IToken prev = null;
                // Steps back one token and reads it, which leaves the reader on the clicked token
                // for the next read. At the first token there is nothing before it, so prev stays
                // null.
                if (reader.GoToPreviousToken())
                    prev = reader.ReadToken();
                var token = reader.ReadToken();
                // An identifier after a Dot is treated as a member and ignored, matching how
                // CustomClassificationTagger skips such tokens.
                if (prev?.Key == "Dot" || token?.Key != "Identifier")
                    return;

                var id = view.CurrentSnapshot.GetSubstring(token.TextRange);
                // Testing for equality with Keys.Control matches Ctrl alone, so Ctrl+Shift or
                // Ctrl+Alt does not trigger the handler.
                if (System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control && id != null)
                {
                    var idType = _viewModel?.GetIdentifierType(id);
                    if (idType != null)
                    {
                        // Unknown identifiers are not forwarded, so the handler only receives
                        // kinds the view model recognises.
                        if (idType != IdentifierType.Unknown)
                        {
                            var handler = _viewModel?.ApiContext.ServiceProvider.RequestService<IIdentifierClickHandler>();
                            handler?.Handle(idType.Value, id);
                        }
                    }
                }
            }

            if (hitTest != null && hitTest.Type == HitTestResultType.ViewMargin && hitTest.ViewMargin?.Key == "Indicator")
            {
                if (hitTest.ViewLine == null)
                    return;
                var lineNumber = hitTest.ViewLine.StartPosition.Line;
                // Breakpoints are toggled only for a CustomSyntaxEditorBase; for any other editor
                // type, margin clicks are ignored.
                if (!(view.SyntaxEditor is CustomSyntaxEditorBase editor))
                    return;
                editor.ToggleBreakpoint(lineNumber);
            }
        }
    }
}
