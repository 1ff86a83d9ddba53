/*
 * Keeps one adapter per engine document wrapper in a static dictionary: GetDocument creates
 * entries on first request, and entries are dropped on Dispose, when the input manager is
 * disposing, or when a document change leaves them inactive. The static constructor subscribes to
 * the input manager's document-change and disposing events, so after each DocumentChanged the
 * cache is cut down to the current document. Each instance forwards its wrapper's SessionChanging
 * and SessionChanged events to its own events. It passes solution, item and location calls to the
 * wrapper or to the wrapper's solution-definition repositories. Session creation and teardown act
 * on the input manager's current document, not on the instance's own wrapper.
 */
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Apollo.Engine.Sessions;

namespace ApolloAdapter
{
    public class ApolloDocument : IApolloDocument
    {
        public event EventHandler SessionChanging;
        public event EventHandler SessionChanged;

        // A single static event handler is registered for document changing and changed.
        // Each document will maintain their own SessionChanging and SessionChanged event handlers.

        private static IDictionary<DocumentWrapper, IApolloDocument> documents = new Dictionary<DocumentWrapper, IApolloDocument>();

        /// <summary>
        /// Returns the cached adapter for the wrapper or creates and registers a new one, so
        /// repeated calls with an equal wrapper return the same instance; the lookup relies on the
        /// wrapper's equality and hash code.
        /// </summary>
        internal static IApolloDocument GetDocument(ApolloEngineManaged.DocumentWrapper docWrapper)
        {
            IApolloDocument doc;
            if (documents.TryGetValue(docWrapper, out doc))
            {
                return doc;
            }

            // The constructor also subscribes the new adapter to the wrapper's session events
            // before it is cached.
            ApolloDocument apolloDoc = new ApolloDocument(docWrapper);
            documents.Add(docWrapper, apolloDoc);
            return apolloDoc;
        }

        /// <summary>
        /// Called from Dispose; removing a wrapper that is not cached does nothing.
        /// </summary>
        internal static void RemoveDocument(ApolloEngineManaged.DocumentWrapper docWrapper)
        {
            documents.Remove(docWrapper);
        }

        /// <summary>
        /// Keeps only the entry for the input manager's current document, and with no current
        /// document nothing is removed; for example, cached A, B and C with B current leaves only
        /// B. Removed adapters are not disposed here, so their wrappers stay undisposed.
        /// </summary>
        public static void ClearInactive()
        {
            ApolloEngineManaged.DocumentWrapper currentDocument = ApolloInputManager.GetInputManager().CurrentDocument;
            if (currentDocument == null)
            {
                return;
            }

            // ToList takes a snapshot of the keys first, because removing entries while
            // enumerating the live Keys collection would throw.
            foreach (var docToRemove in documents.Keys.Where( d => !d.Equals(currentDocument)).ToList())
            {
                documents.Remove(docToRemove);
            }
        }

        /// <summary>
        /// Runs once, before the type is first used. WeakEventManager binds the events by their
        /// string names, so those events must exist on the source types or AddHandler throws.
        /// </summary>
        static ApolloDocument()
        {
            InputManagerManaged im = ApolloInputManager.GetInputManager();
            WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>.AddHandler(im, "DocumentChanging", InputManagerManaged_DocumentChanging);
            WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>.AddHandler(im, "DocumentChanged", InputManagerManaged_DocumentChanged);

            WeakEventManager<IApolloInputManager, EventArgs>.AddHandler(ApolloInputManager.Instance, "Disposing", ApolloInputManager_Disposing);
        }

        private static void InputManagerManaged_DocumentChanging(object sender, DocumentChangeEventArgs args)
        {
            ApolloEngineManaged.DocumentWrapper oldDocumentWrapper = args.Document;
        }

        /// <summary>
        /// After every document switch, this prunes the cache so that only the new current document
        /// keeps its adapter.
        /// </summary>
        private static void InputManagerManaged_DocumentChanged(object sender, DocumentChangeEventArgs args)
        {
            ApolloEngineManaged.DocumentWrapper newDocumentWrapper = args.Document;
            ClearInactive();
        }

        /// <summary>
        /// Empties the cache when the input manager is disposing; the cached adapters are not
        /// disposed.
        /// </summary>
        private static void ApolloInputManager_Disposing(object sender, EventArgs e)
        {
            documents.Clear();
        }

        /// <summary>
        /// Private, so instances are created only inside this class, mostly through GetDocument.
        /// Weak subscriptions keep the wrapper's events from holding this adapter alive.
        /// </summary>
        private ApolloDocument(ApolloEngineManaged.DocumentWrapper documentWrapper)
        {
            this.documentWrapper = documentWrapper;
            WeakEventManager<DocumentWrapper, EventArgs>.AddHandler(documentWrapper, "SessionChanging", DocumentWrapper_SessionChanging);
            WeakEventManager<DocumentWrapper, EventArgs>.AddHandler(documentWrapper, "SessionChanged", DocumentWrapper_SessionChanged);
        }

        private void DocumentWrapper_SessionChanging(object sender, EventArgs args)
        {
            this.OnSessionChanging(sender, args);
        }

        /// <summary>
        /// Listeners receive, as sender, a newly built ApolloDocument around the sending wrapper
        /// rather than the cached instance. Building it subscribes that new adapter to the
        /// wrapper's events as well.
        /// </summary>
        private void OnSessionChanging(object sender, EventArgs args)
        {
            this.SessionChanging?.Invoke(new ApolloDocument(sender as ApolloEngineManaged.DocumentWrapper), args );
        }

        private void DocumentWrapper_SessionChanged(object sender, EventArgs args)
        {
            this.OnSessionChanged(sender, args);
        }

        private void OnSessionChanged(object sender, EventArgs args)
        {
            // Same forwarding as OnSessionChanging: the sender is wrapped in a new ApolloDocument.
            this.SessionChanged?.Invoke(new ApolloDocument(sender as ApolloEngineManaged.DocumentWrapper), args);
        }

        public SolutionWrapper ActiveSolution => this.documentWrapper.ActiveSolution;
        public CalcBehavior CalculatorBehavior { get => this.documentWrapper.CalculatorBehavior; set => this.documentWrapper.CalculatorBehavior = value; }
        /// <summary>
        /// Builds a new calculator-manager adapter on every read.
        /// </summary>
        public IApolloCalcManager CalculatorManager => ApolloCalcManager.Create(this.documentWrapper.CalculatorManager);
        public SolutionDefinitionRepositoryContext SolutionDefinitionContext => this.documentWrapper.SolutionDefinitionContext;

        /// <summary>
        /// Solver and ActiveSession come from global state, not from this document's wrapper.
        /// </summary>
        public IApolloSolver Solver => ApolloSolver.CurrentSolver;

        public Apollo.Engine.Sessions.ISession ActiveSession => ApolloInputManager.GetActiveSession(null);

        private ApolloEngineManaged.DocumentWrapper documentWrapper;

        public void AddSolutionItemAndLocation(SolutionItemWrapper item, IEnumerable<LocationBase> location, SolutionWrapper solution)
        {
            this.documentWrapper.AddSolutionItemAndLocation(item, location, solution);
        }

        public void AddSolutionItemToSolution(SolutionItemWrapper item, SolutionWrapper solution)
        {
            this.documentWrapper.SolutionDefinitionContext.SolutionItemRepo.AddToSolution(item, solution);
        }

        public bool CanRemoveSolutionItemFromSolution(SolutionItemWrapper solutionItem, SolutionWrapper solution)
        {
            return this.documentWrapper.CanRemoveSolutionItemFromSolution(solutionItem, solution);
        }

        public void ClearSolutionItems(SolutionWrapper solution)
        {
            this.documentWrapper.ClearSolutionItems(solution);
        }

        public void ClearSolutionItems(SolutionWrapper solution, bool createDefaultSolutionItems)
        {
            this.documentWrapper.ClearSolutionItems(solution, createDefaultSolutionItems);
        }

        public SolutionWrapper CloneSolution(SolutionWrapper solution)
        {
            return this.documentWrapper.CloneSolution(solution);
        }

        public SolutionWrapper CreateSolution(SolutionType A_0, SolutionBehavior A_1)
        {
            return this.documentWrapper.CreateSolution(A_0, A_1);
        }

        public void DeleteSolution(SolutionWrapper solution)
        {
            this.documentWrapper.SolutionDefinitionContext.SolutionRepo.Remove(solution);
        }

        public MaterialRepository GetMaterialRepositoryForSolution(SolutionWrapper solution)
        {
            return this.documentWrapper.GetMaterialRepositoryForSolution(solution);
        }

        /// <summary>
        /// Installs a new SolveSession on the input manager's current document, which may not be
        /// this adapter's wrapper, and then returns the current solver. Returns null when there is
        /// no input manager or no current document.
        /// </summary>
        public IApolloSolver InitializeSession(SolutionWrapper solution)
        {
            InputManagerManaged im = ApolloInputManager.GetInputManager();
            if (im == null || im.CurrentDocument == null)
            {
                return null;
            }

            im.CurrentDocument.ActiveSession = new SolveSession(solution);
            return ApolloSolver.CurrentSolver;
        }

        /// <summary>
        /// Uses the same guard as InitializeSession and tears down the session of the current
        /// document, not of this adapter's wrapper.
        /// </summary>
        public void DestroySession()
        {
            InputManagerManaged im = ApolloInputManager.GetInputManager();
            if (im == null || im.CurrentDocument == null)
            {
                return;
            }

            im.CurrentDocument.DestroySession();
        }

        public void RemoveSolutionItemFromSolution(SolutionItemWrapper solutionItem, SolutionWrapper solution)
        {
            this.documentWrapper.RemoveSolutionItemFromSolution(solutionItem, solution);
        }

        public void SetLocation(SolutionItemWrapper locatableItem, SolutionWrapper solution, LocationBase location)
        {
            this.documentWrapper.SetLocation(locatableItem, solution, location);
        }

        public void SetLocation(SolutionItemWrapper locatableItem, SolutionWrapper solution, IEnumerable<LocationBase> locations)
        {
            this.documentWrapper.SetLocation(locatableItem, solution, locations);
        }

        /// <summary>
        /// Builds a temporary solution only to read its default items and each item's locations,
        /// then removes that solution from the repository. The pairs are collected into a list
        /// before the removal, and that list is returned.
        /// </summary>
        public IEnumerable<Tuple<SolutionItemWrapper, IEnumerable<LocationBase>>> GetDefaultSolutionItems(SolutionType solutionType, SolutionBehavior solutionBehavior)
        {
            SolutionWrapper tmpSolution = this.documentWrapper.CreateSolution(solutionType, solutionBehavior);
            List<Tuple<SolutionItemWrapper, IEnumerable<LocationBase>>> items = new List<Tuple<SolutionItemWrapper, IEnumerable<LocationBase>>>();
            foreach (SolutionItemWrapper item in this.documentWrapper.SolutionDefinitionContext.SolutionItemRepo.GetSolutionItems(tmpSolution))
            {
                IEnumerable<LocationBase> location = this.documentWrapper.SolutionDefinitionContext.LocationRepo.GetLocationsForItem(item, tmpSolution);
                items.Add(new Tuple<SolutionItemWrapper, IEnumerable<LocationBase>>(item, location));
            }
            this.documentWrapper.SolutionDefinitionContext.SolutionRepo.Remove(tmpSolution);

            return items;
        }

        #region DisposeMethods

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        #region IDisposable Support
        private bool disposedValue = false; // To detect redundant calls
        /// <summary>
        /// The cleanup runs once: later calls find disposedValue set and return. After cleanup the
        /// wrapper field is null, so members that read it throw NullReferenceException.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    if (this.documentWrapper != null)
                    {
                        // The cache entry is keyed by the wrapper, so it has to be removed before
                        // the field is set to null and before the wrapper is disposed.
                        ApolloDocument.RemoveDocument(this.documentWrapper);
                        WeakEventManager<DocumentWrapper, EventArgs>.
                            RemoveHandler(documentWrapper, "SessionChanging", DocumentWrapper_SessionChanging);
                        WeakEventManager<DocumentWrapper, EventArgs>.
                            RemoveHandler(documentWrapper, "SessionChanged", DocumentWrapper_SessionChanged);
                        this.documentWrapper.Dispose();
                        this.documentWrapper = null;
                    }
                }

                disposedValue = true;
            }
        }

        #endregion IDisposable
    }
}
