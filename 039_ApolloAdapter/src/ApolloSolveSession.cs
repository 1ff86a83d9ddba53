/*
 * Adapts the engine's solve sessions to one stable object. A single instance is created by
 * Initialize and kept in a static field. Through WPF weak events it follows the input manager's
 * document changes, each document's session changes and each session's solve events, and it raises
 * those solve events again as its own, with itself as sender. At each level, handlers are removed
 * when a change begins and added when it ends, so only the current document, session and
 * optimization solver stay hooked. Control calls such as Start and Pause are not tied to a hooked
 * session; they look up the engine's active session afresh on every call.
 */
using System;
using System.Windows;

using ApolloEngineManaged;

using Apollo.Engine.Sessions;

namespace ApolloAdapter
{
    public class ApolloSolveSession : IApolloSolveSession
    {
        /// <summary>
        /// Holds the instance from the latest Initialize call; each call replaces it with a new
        /// instance.
        /// </summary>
        private static IApolloSolveSession activeSession;
        /// <summary>
        /// Yields null whenever the engine reports no active session, even after Initialize has
        /// run, so callers must check the result before using it.
        /// </summary>
        public static IApolloSolveSession ActiveSession => ActiveSessionInternal != null ? activeSession : null;

        /// <summary>
        /// Builds a new instance, whose constructor hooks the current document and session, then
        /// stores and returns it.
        /// </summary>
        public static IApolloSolveSession Initialize()
        {
            activeSession = new ApolloSolveSession();
            return activeSession;
        }

        /// <summary>
        /// Both are read through the input manager on every access, so they reflect its current
        /// state instead of a cached value.
        /// </summary>
        internal static ISession ActiveSessionInternal => ApolloInputManager.GetActiveSession();
        internal static SolverWrapperAbstract CurrentSolverWrapper => ApolloInputManager.GetSolverWrapper();

        /// <summary>
        /// Protected, so instances come from Initialize or a subclass. The hooks here cover only
        /// the document open at construction; documents opened later are hooked in DocumentChanged.
        /// </summary>
        protected ApolloSolveSession()
        {
            InputManagerManaged inputManager = ApolloInputManager.GetInputManager();
            // WeakEventManager holds this handler weakly, so the input manager does not keep this
            // object alive; the event is found by its string name, which must match the source's
            // event exactly.
            WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>.AddHandler(inputManager,
                    "DocumentChanging", DocumentChanging);
            WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>.AddHandler(inputManager,
                    "DocumentChanged", DocumentChanged);

            // With no document open, only the document-change hooks are set, and session hooks
            // wait for DocumentChanged.
            DocumentWrapper document = inputManager.CurrentDocument;
            if (document != null)
            {
                WeakEventManager<DocumentWrapper, EventArgs>.AddHandler(document,
                        "SessionChanging", SessionChanging);
                WeakEventManager<DocumentWrapper, EventArgs>.AddHandler(document,
                        "SessionChanged", SessionChanged);
                AddSessionSolveEventHandlers(document.ActiveSession);
            }
        }

        private void DocumentChanging(object sender, DocumentChangeEventArgs e)
        {
            // Unhooking works only if e.Document and its ActiveSession are still the outgoing ones
            // when this fires; otherwise their handlers stay attached.
            DocumentWrapper document = e.Document;
            if (document is null)
            {
                return;
            }
            WeakEventManager<DocumentWrapper, EventArgs>.RemoveHandler(document,
                    "SessionChanging", SessionChanging);
            WeakEventManager<DocumentWrapper, EventArgs>.RemoveHandler(document,
                    "SessionChanged", SessionChanged);
            RemoveSessionSolveEventHandlers(document.ActiveSession);
        }

        /// <summary>
        /// Session change events are hooked here, and the new document's current session gets
        /// solve handlers; later sessions get them when SessionChanged fires.
        /// </summary>
        private void DocumentChanged(object sender, DocumentChangeEventArgs e)
        {
            DocumentWrapper document = e.Document;
            if (document is null)
            {
                return;
            }

            WeakEventManager<DocumentWrapper, EventArgs>.AddHandler(document, "SessionChanging", SessionChanging);
            WeakEventManager<DocumentWrapper, EventArgs>.AddHandler(document, "SessionChanged", SessionChanged);
            AddSessionSolveEventHandlers(document.ActiveSession);
        }

        private void SessionChanging(object sender, EventArgs e)
        {
            // ActiveSession is read before it is replaced, so the outgoing session loses its
            // handlers, and SessionChanged then hooks the incoming one. A sender that is not a
            // DocumentWrapper gives null, which the add and remove methods ignore.
            RemoveSessionSolveEventHandlers((sender as DocumentWrapper)?.ActiveSession);
        }

        private void SessionChanged(object sender, EventArgs e)
        {
            AddSessionSolveEventHandlers((sender as DocumentWrapper)?.ActiveSession);
        }

        /// <summary>
        /// Only SolveSession and OptimizationSessionWrapper are handled; null or any other session
        /// type adds nothing. A plain solve session reports all four events itself. An optimization
        /// session maps OptimizationFinished onto OnSolveComplete and takes update and input events
        /// from its current solver, so subscribers see the same events for both kinds. It gets no
        /// SolveExited hook, so SolveExited is raised only for plain solve sessions.
        /// </summary>
        private void AddSessionSolveEventHandlers(ISession session)
        {
            if (session is SolveSession solveSession)
            {
                WeakEventManager<SolveSession, EventArgs>.AddHandler(solveSession,
                    "SolveComplete", OnSolveComplete);
                WeakEventManager<SolveSession, EventArgs>.AddHandler(solveSession,
                    "SolveRequestUpdate", OnSolveRequestUpdate);
                WeakEventManager<SolveSession, EventArgs>.AddHandler(solveSession,
                    "UpdatingInputs", OnUpdatingInputs);
                WeakEventManager<SolveSession, Apollo.Engine.Sessions.SolveExitedEventArgs>.AddHandler(solveSession,
                    "SolveExited", OnSolveExited);
            }
            else if (session is OptimizationSessionWrapper optStudySession)
            {
                WeakEventManager<OptimizationSessionWrapper, EventArgs>.AddHandler(optStudySession,
                    "OptimizationFinished", OnSolveComplete);
                SolverWrapperAbstract topoSolver = optStudySession.CurrentSolver;
                SetSolverEventHandlers(topoSolver, true);
                // These move the solver hooks to whichever solver is current when the session
                // swaps solvers.
                WeakEventManager<OptimizationSessionWrapper, EventArgs>.AddHandler(optStudySession,
                    "SolverChanging", TopoSolverChanging);
                WeakEventManager<OptimizationSessionWrapper, EventArgs>.AddHandler(optStudySession,
                    "SolverChanged", TopoSolverChanged);
            }
        }

        /// <summary>
        /// Mirrors AddSessionSolveEventHandlers handler for handler; each removal must name the
        /// same source, event name and method as its addition, or the handler stays attached.
        /// </summary>
        private void RemoveSessionSolveEventHandlers(ISession session)
        {
            if (session is SolveSession solveSession)
            {
                WeakEventManager<SolveSession, EventArgs>.RemoveHandler(solveSession,
                    "SolveComplete", OnSolveComplete);
                WeakEventManager<SolveSession, EventArgs>.RemoveHandler(solveSession,
                    "SolveRequestUpdate", OnSolveRequestUpdate);
                WeakEventManager<SolveSession, EventArgs>.RemoveHandler(solveSession,
                    "UpdatingInputs", OnUpdatingInputs);
                WeakEventManager<SolveSession, Apollo.Engine.Sessions.SolveExitedEventArgs>.RemoveHandler(solveSession,
                    "SolveExited", OnSolveExited);
            }
            else if (session is OptimizationSessionWrapper optStudySession)
            {
                WeakEventManager<OptimizationSessionWrapper, EventArgs>.RemoveHandler(optStudySession,
                    "OptimizationFinished", OnSolveComplete);
                // Must be the same solver hooked in AddSessionSolveEventHandlers; a solver swap
                // moves the handlers in TopoSolverChanging and TopoSolverChanged.
                SolverWrapperAbstract topoSolver = optStudySession.CurrentSolver;
                SetSolverEventHandlers(topoSolver, false);
                WeakEventManager<OptimizationSessionWrapper, EventArgs>.RemoveHandler(optStudySession,
                    "SolverChanging", TopoSolverChanging);
                WeakEventManager<OptimizationSessionWrapper, EventArgs>.RemoveHandler(optStudySession,
                    "SolverChanged", TopoSolverChanged);
            }
        }

        /// <summary>
        /// Adds the solver's update and input forwarding when set is true and removes it otherwise.
        /// A null solver is skipped, which covers a session with no current solver.
        /// </summary>
        private void SetSolverEventHandlers(SolverWrapperAbstract solver, bool set)
        {
            if (solver is null)
            {
                return;
            }

            if (set)
            {
                WeakEventManager<SolverWrapperAbstract, EventArgs>.AddHandler(solver, "SolveRequestUpdate",
                        OnSolveRequestUpdate);
                WeakEventManager<SolverWrapperAbstract, EventArgs>.AddHandler(solver, "UpdatingInputs",
                        OnUpdatingInputs);
            }
            else
            {
                WeakEventManager<SolverWrapperAbstract, EventArgs>.RemoveHandler(solver, "SolveRequestUpdate",
                        OnSolveRequestUpdate);
                WeakEventManager<SolverWrapperAbstract, EventArgs>.RemoveHandler(solver, "UpdatingInputs",
                        OnUpdatingInputs);
            }
        }

        public event EventHandler TopoOptSolverChanging;
        private void TopoSolverChanging(object sender, EventArgs args)
        {
            // Runs before the swap, so CurrentSolver is still the old solver being unhooked;
            // TopoSolverChanged runs after the swap and hooks the new one. Both then pass the
            // session's event on with its original sender and args.
            SetSolverEventHandlers((sender as OptimizationSessionWrapper)?.CurrentSolver, false);
            TopoOptSolverChanging?.Invoke(sender, args);
        }

        public event EventHandler TopoOptSolverChanged;
        private void TopoSolverChanged(object sender, EventArgs args)
        {
            SetSolverEventHandlers((sender as OptimizationSessionWrapper)?.CurrentSolver, true);
            TopoOptSolverChanged?.Invoke(sender, args);
        }

        public event EventHandler SolveComplete;
        public event EventHandler SolveRequestUpdate;
        public event EventHandler UpdatingInputs;
        public event EventHandler<SolveExitedEventArgs> SolveExited;
        private void OnSolveExited(object sender, Apollo.Engine.Sessions.SolveExitedEventArgs e)
        {
            // Copies only the engine event's exception into a new args object of the type that
            // this class's SolveExited declares, and raises it with this as sender.
            SolveExited?.Invoke(this, new SolveExitedEventArgs(e.Exception));
        }
       
        private void OnSolveComplete(object sender, EventArgs args)
        {
            // Each forwarder replaces the sender with this adapter, so subscribers cannot tell
            // which session or solver raised the event.
            SolveComplete?.Invoke(this, args);
        }

        private void OnSolveRequestUpdate(object sender, EventArgs args)
        {
            SolveRequestUpdate?.Invoke(this, args);
        }

        private void OnUpdatingInputs(object sender, EventArgs args)
        {
            UpdatingInputs?.Invoke(this, args);
        }

        public SolverState GetSolverState()
        {
            // Casts the engine session's state to SolverState.
            return (SolverState)(ActiveSessionInternal?.GetSessionState());
        }

        public void Pause()
        {
            // Each control call targets the engine's active session at the moment of the call,
            // which can differ from the session whose events are hooked, and does nothing when
            // there is none.
            ActiveSessionInternal?.Pause();
        }

        public void Reset()
        {
            ActiveSessionInternal?.Reset();
        }

        public void Start()
        {
            ActiveSessionInternal?.Start();
        }

        public void StartAsync()
        {
            ActiveSessionInternal?.StartAsync();
        }

        public void Unpause()
        {
            ActiveSessionInternal?.Unpause();
        }
    }
}
