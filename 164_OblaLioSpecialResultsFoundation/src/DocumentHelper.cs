using System;
using ApolloAdapter;
using ApolloSolutionDefinitionManaged;
using Apollo.Engine.Sessions;

namespace OblaLio.SpecialResultsFoundation
{
    /// <summary>
    /// Helper for interacting with Apollo Document
    /// </summary>
    public class ApolloDocumentHelper
    {
        internal static IApolloDocument CurrentDocument
        {
            get { return ApolloInputManager.Instance.CurrentDocument; }
        }

        /// <summary>
        /// Reset current document (no-solution document), mainly used for computing document
        /// </summary>
        public static void ResetCurrentDocument()
        {
            ApolloInputManager.Instance.ResetCurrentDocument();
        }

        /// <summary>
        /// Return current solver
        /// </summary>
        public static IApolloSolver Solver
        {
            get { return ApolloDocumentHelper.CurrentDocument.Solver; }
        }

        /// <summary>
        /// Return a reference to the active engine session (or null, if one doesn't exist).
        /// </summary>
        public static ISession ActiveSession
        {
            get { return ApolloDocumentHelper.CurrentDocument.ActiveSession; }
        }

        /// <summary>
        /// Event occurs just BEFORE an active solution change occurs.
        /// </summary>
        public static event ActiveSolutionChangeEventHandler BeforeActiveSolutionChange;

        /// <summary>
        /// ActiveSolutionChanged occurs on active solution change. This event occurs right AFTER
        /// Apollo Engine session initialization and all affected evals/contexts have been updated.
        /// </summary>
        public static event ActiveSolutionChangeEventHandler ActiveSolutionChanged;

        /// <summary>
        /// Initialize solver based on current design
        /// </summary>
        public static void InitializeSolver(
            ISpecialResultsSolution solution,
            ActiveSolutionChangeEventArgs eventArgs)
        {
            // Listeners see the change before the session is rebuilt.
            BeforeActiveSolutionChange?.Invoke(CurrentDocument, eventArgs);

            InitializeSession(solution.SolutionWrapper.GetInternalType<SolutionWrapper>());

            // ActiveSolutionChanged has to happen *after* session initialization
            // or it does nothing. Because of this, there's a race condition -
            // some logic depends on events that occur *after* the session
            // initialization (race condition between DocumentModeChanged and
            // ActiveSolutionChanged).
            ActiveSolutionChanged?.Invoke(CurrentDocument, eventArgs);
        }


        /// <summary>
        /// Initialize session with the input solution
        /// </summary>
        /// <param name="solution">The input solution</param>
        public static void InitializeSession(SolutionWrapper solution)
        {
            CurrentDocument.InitializeSession(solution);
        }

        /// <summary>
        /// Re-initialize session with the last active solution
        /// </summary>
        public static void ReinitializeSession()
        {
            // No earlier active solution means nothing to restore; the call does nothing.
            SolutionWrapper lastActive = CurrentDocument.ActiveSolution;
            if (lastActive == null)
                return;

            InitializeSession(lastActive);
        }

        /// <summary>
        /// Destroy the current session
        /// </summary>
        public static void DestroySession()
        {
            CurrentDocument.DestroySession();
        }

        /// <summary>
        /// Checks the current solver for transience.
        /// </summary>
        /// <returns>True if transient, false otherwise.</returns>
        public static bool IsTransientSolver()
        {
            // Reads Solver, and so the current document, twice.
            return (Solver != null && Solver is IApolloTransientSolver);
        }
    }

    /// <summary>
    /// Payload passed to both the before and after active-solution events.
    /// </summary>
    public class ActiveSolutionChangeEventArgs : EventArgs
    {
        public IDocument Document { get; private set; }
        public ISpecialResultsSolution Solution { get; private set; }
        public bool SetLastActiveSolution { get; private set; }

        public ActiveSolutionChangeEventArgs(IDocument document, ISpecialResultsSolution solution, bool setLastActiveSolution)
        {
            Document = document;
            Solution = solution;
            SetLastActiveSolution = setLastActiveSolution;
        }
    }
}
