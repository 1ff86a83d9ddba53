/*
 * Steers a code snippet template session through its declarations, keeping sets of the
 * declarations already visited and still unvisited for the current session. Activating a new
 * declaration asks the completion provider to open a list for its attached intellisense context,
 * while reactivating a visited one sends Tab to move past it. Once none remain unvisited,
 * CheckTabAdvance ends the tracking and injects a Return key press. Closing or cancelling the
 * session resets all three tracking fields.
 */
using ActiproSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using ScriptingContext.Snippets;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace ScriptEditorControls.ActiproExtensions.Providers
{
    public class CustomSnippetTemplateSessionEventSink : ICodeSnippetTemplateSessionEventSink
    {
        private readonly CustomCompletionProvider _completionProvider;
        private ICodeSnippetTemplateSession _currentSession;
        /// <summary>
        /// Declarations of the current snippet not yet activated; null when no session is tracked.
        /// </summary>
        private HashSet<ICodeSnippetDeclaration> _unVisited;
        private HashSet<ICodeSnippetDeclaration> _visited;

        
        /// <summary>
        /// Constructor.
        /// </summary>
        public CustomSnippetTemplateSessionEventSink(CustomCompletionProvider completionProvider)
        {
            _completionProvider = completionProvider;
        }

        /// <summary>
        /// True while a session is tracked; cleared by Cancel, by a session close, or when
        /// CheckTabAdvance finishes.
        /// </summary>
        public bool IsActive => (_currentSession != null);

        /// <summary>
        /// Called when a current session is canceled.
        /// </summary>
        public void Cancel()
        {
            _currentSession = null;
            _visited = null;
            _unVisited = null;
        }


        /// <summary>
        /// Returns true only when every declaration has been visited and a keyboard source exists,
        /// after pushing a Return key-down through the WPF input manager. Tracking is reset even
        /// without a source, in which case false is returned. A snippet with no declarations
        /// finishes on the first call.
        /// </summary>
        public bool CheckTabAdvance()
        {
            if (_unVisited != null && _unVisited.Count == 0)
            {
                _currentSession = null;
                _visited = null;
                _unVisited = null;
                if(Keyboard.PrimaryDevice?.ActiveSource != null)
                { 
                KeyEventArgs ke = new KeyEventArgs(Keyboard.PrimaryDevice, Keyboard.PrimaryDevice.ActiveSource, 0, Key.Return )
                {
                    RoutedEvent = UIElement.KeyDownEvent
                };
                    InputManager.Current.ProcessInput(ke);
                    return true;
                }
            }
            return false;
        }

        public void NotifyDeclarationActivated(ICodeSnippetTemplateSession session)
        {
            // A different or first session starts fresh sets seeded from the snippet's
            // declarations, so tracking begins even without a prior NotifySessionOpened.
            if (ReferenceEquals(_currentSession, session) == false)
            {
                _currentSession = session;
                _visited = new HashSet<ICodeSnippetDeclaration>();
                _unVisited = new HashSet<ICodeSnippetDeclaration>(session?.CodeSnippet?.Declarations ?? new List<ICodeSnippetDeclaration>());
            }
            // A declaration already visited is skipped by sending a Tab keystroke rather than
            // reopening completion.
            if (_visited?.Contains(session?.ActiveDeclaration) == true)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
                return;
            }
            if (session?.ActiveDeclaration != null)
            {
                _unVisited?.Remove(session.ActiveDeclaration);
                _visited?.Add(session.ActiveDeclaration);
            }
            // Only a CustomSnippetDeclaration tagged with an ISnippetDeclaration that carries an
            // intellisense context opens completion.
            if (!(session?.ActiveDeclaration is CustomSnippetDeclaration declaration) ||
                !(declaration.Tag is ISnippetDeclaration snippetDeclaration) || 
                snippetDeclaration.IntellisenseContext == null)
            {
                return;
            }

            _completionProvider.RequestSession(snippetDeclaration.IntellisenseContext.Info, snippetDeclaration.IntellisenseContext.Context, session.View);

        }

        public void NotifyDeclarationDeactivated(ICodeSnippetTemplateSession session)
        {
        }

        public void NotifyDeclarationTextChanged(ICodeSnippetTemplateSession session)
        {
        }

        public void NotifySessionClosed(ICodeSnippetTemplateSession session)
        {

            // The snippet's own OnComplete runs whenever the session closes, before tracking is
            // reset.
            if (session?.CodeSnippet?.Tag is ScriptingContext.Snippets.ICodeSnippet snippet)
            {
                snippet.OnComplete();
            }
            _currentSession = null;
            _visited = null;
            _unVisited = null;
        }

        public void NotifySessionOpened(ICodeSnippetTemplateSession session)
        {
            if (ReferenceEquals(_currentSession, session) == false)
            {
                _currentSession = session;
                _visited = new HashSet<ICodeSnippetDeclaration>();
                _unVisited = new HashSet<ICodeSnippetDeclaration>(session?.CodeSnippet?.Declarations ?? new List<ICodeSnippetDeclaration>() );
            }
        }
    }
}
