/*
 * Wraps the engine's managed input manager behind IApolloInputManager and forwards geometry,
 * resolution, material and file calls to it. The constructor attaches three engine events
 * (database loaded, document changing, document changed) through weak handlers and re-raises them
 * with this adapter as sender. The fidelity, grid-type and resolution-multiplier setters raise
 * their own change events only when the value differs. Calls that can throw
 * InvalidOperationException are traced and reported through PropertySetFailed, then return false
 * or 0. Static helpers reach the engine manager, graphics, session and solver through the shared
 * Instance or a passed adapter, and Dispose detaches the handlers and disposes the engine object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Diagnostics.CodeAnalysis;
using ApolloEngineManaged;
using ApolloSolutionDefinitionManaged;
using Apollo.Engine;

namespace ApolloAdapter
{
    public class ApolloInputManager : IApolloInputManager
    {

        #region Static Members
        /// <summary>
        /// Backing field for the shared Instance, which the static helpers use when no adapter is
        /// passed to them.
        /// </summary>
        protected static IApolloInputManager instance = null;

        public static IApolloInputManager Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Uses the passed adapter or else Instance. Instance must be non-null in that case, or the
        /// member access throws. Any adapter given must be an ApolloInputManager, or the cast
        /// throws InvalidCastException.
        /// </summary>
        public static InputManagerManaged GetInputManager(IApolloInputManager apolloInputMananger = null)
        {
            if (apolloInputMananger == null)
                return ((ApolloInputManager)Instance).InputManager;
            else
                return ((ApolloInputManager)apolloInputMananger).InputManager;
        }

        /// <summary>
        /// Picks the adapter the same way as GetInputManager, then uses "as". The result is null
        /// whenever the engine manager is not an ApolloGraphics, rather than an exception.
        /// </summary>
        public static ApolloGraphics GetApolloGraphics(IApolloInputManager apolloInputMananger = null)
        {
            if (apolloInputMananger == null)
                return ((ApolloInputManager)Instance).InputManager as ApolloGraphics;
            else
                return ((ApolloInputManager)apolloInputMananger).InputManager as ApolloGraphics;
        }

        /// <summary>
        /// Returns null when there is no current document, no active session, or a session that is
        /// neither a SolveSession nor an OptimizationSessionWrapper.
        /// </summary>
        internal static ApolloEngineManaged.SolverWrapperAbstract GetSolverWrapper(IApolloInputManager apolloInputMananger = null)
        {
            var currentDocument = ApolloAdapter.ApolloInputManager.GetInputManager(apolloInputMananger).CurrentDocument;
            var currentSession = currentDocument?.ActiveSession;
            ApolloEngineManaged.SolverWrapperAbstract currentSolver = null;
            // A solve session exposes one Solver, while an optimization session exposes its
            // CurrentSolver; these are the only two session kinds that yield a solver here.
            if (currentSession is ApolloEngineManaged.SolveSession solveSession)
                currentSolver = solveSession.Solver;
            else if (currentSession is ApolloEngineManaged.OptimizationSessionWrapper optimizationSession)
                currentSolver = optimizationSession.CurrentSolver;
            return currentSolver;
        }

        /// <summary>
        /// The null-conditional means a missing current document gives a null session instead of an
        /// exception.
        /// </summary>
        internal static Apollo.Engine.Sessions.ISession GetActiveSession(IApolloInputManager apolloInputMananger = null)
        {
            return ApolloAdapter.ApolloInputManager.GetInputManager(apolloInputMananger).CurrentDocument?.ActiveSession;
        }

        /// <summary>
        /// Always goes through Instance, so it needs the shared adapter to be set.
        /// </summary>
        public static IEnumerable<SolutionItemType> GetCreatableTypes(SolutionType solutionType)
        {
            return Instance.GetCreatableTypesForSolutionType(solutionType);
        }

        /// <summary>
        /// Set once by the constructor and cleared to null by Dispose, so the forwarding members
        /// below need an undisposed adapter.
        /// </summary>
        protected InputManagerManaged inputManager;

        /// <summary>
        /// Weak handlers keep the engine object's event lists from holding this adapter alive. The
        /// nameof strings must match the event names on InputManagerManaged, because
        /// WeakEventManager finds the events by name.
        /// </summary>
        protected ApolloInputManager(InputManagerManaged inputManager)
        {
            this.inputManager = inputManager;
            WeakEventManager<InputManagerManaged, EventArgs>
                .AddHandler(inputManager, nameof(InputManager.DatabaseLoaded), InputManager_DatabaseLoaded);
            WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>
                .AddHandler(inputManager, nameof(InputManager.DocumentChanging), InputManager_DocumentChanging);
            WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>
                .AddHandler(inputManager, nameof(InputManager.DocumentChanged), InputManager_DocumentChanged);
        }
        #endregion
        #region Internal Members
        internal InputManagerManaged InputManager => inputManager;
        #endregion

        #region Public Properties
        /// <summary>
        /// A straight pass-through to the engine flag, with no change event.
        /// </summary>
        public bool BetaOptionsEnabled
        {
            get
            {
                return inputManager.BetaOptionsEnabled;
            }
            set
            {
                inputManager.BetaOptionsEnabled = value;
            }
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The first three events are relayed from the engine. The others are raised only by this
        /// class's own setters and its failure reporting.
        /// </summary>
        public event EventHandler DatabaseLoaded;
        public event EventHandler<ApolloDocumentChangeEventArgs> DocumentChanging;
        public event EventHandler<ApolloDocumentChangeEventArgs> DocumentChanged;
        public event EventHandler FidelityChanging;
        public event EventHandler FidelityChanged;
        public event EventHandler ResolutionMultiplierChanged;
        public event EventHandler GridTypeChanged;
        public event EventHandler<SolveExitedEventArgs> PropertySetFailed;

        #endregion

        #region Public Event Handlers

        /// <summary>
        /// Serves both setters and getters. It traces the message, then passes the exception to
        /// subscribers wrapped in SolveExitedEventArgs.
        /// </summary>
        void OnPropertySetFailed(Exception ex, string logMessage)
        {
            Trace.WriteLine(logMessage);
            this.PropertySetFailed?.Invoke(this, new SolveExitedEventArgs(ex));
        }

        private void InputManager_DatabaseLoaded(object sender, EventArgs args)
        {
            this.DatabaseLoaded?.Invoke(this, args);
        }
        /// <summary>
        /// Each engine argument is wrapped in a new ApolloDocumentChangeEventArgs, so subscribers
        /// get the adapter's type and this adapter as sender.
        /// </summary>
        private void InputManager_DocumentChanging(object sender, DocumentChangeEventArgs args)
        {
            this.DocumentChanging?.Invoke(this, new ApolloDocumentChangeEventArgs(args));
        }
        private void InputManager_DocumentChanged(object sender, DocumentChangeEventArgs args)
        {
            this.DocumentChanged?.Invoke(this, new ApolloDocumentChangeEventArgs(args));
        }
        #endregion

        #region Public Methods
        public IApolloAssemblyManager AssemblyManager()
        {
            return ApolloAssemblyManager.Create();
        }

        /// <summary>
        /// Only InvalidOperationException is caught and turned into false plus a PropertySetFailed
        /// event; any other exception reaches the caller.
        /// </summary>
        public bool DiscretizeGeometry()
        {
            try {
                return inputManager.DiscretizeGeometry();
            }
            catch(InvalidOperationException ex) {
                OnPropertySetFailed(ex, $"Error discretizing geometry: {ex.Message}");
            }
            return false;
        }

        /// <summary>
        /// Same failure handling as the parameterless overload, with the bounds given as minimum
        /// and maximum corners passed straight to the engine.
        /// </summary>
        public bool DiscretizeGeometry(float minX, float minY, float minZ, float maxX, float maxY, float maxZ)
        {
            try {
                return inputManager.DiscretizeGeometry(minX, minY, minZ, maxX, maxY, maxZ);
            }
            catch(InvalidOperationException ex) {
                OnPropertySetFailed(ex, $"Error discretizing geometry: {ex.Message}");
            }
            return false;
        }

        public void ExportGridGeometryOBJ(string fileName)
        {
            inputManager.ExportGridGeometryOBJ(fileName);
        }

        public float[] ExtractGridGeometryAsFacets()
        {
            return inputManager.ExtractGridGeometryAsFacets();
        }

        /// <summary>
        /// The setter does nothing when the new value compares exactly equal to the engine's value,
        /// so neither fidelity event fires. Otherwise FidelityChanging is raised before the engine
        /// is changed.
        /// </summary>
        public float Fidelity
        {
            get
            {
                return inputManager.Fidelity;
            }
            set
            {
                if (inputManager.Fidelity != value)
                {
                    OnFidelityChanging();
                    try {
                        inputManager.Fidelity = value;
                    }
                    catch(InvalidOperationException ex) {
                        OnPropertySetFailed(ex, $"Error setting fidelity: {ex.Message}");
                    }
                    Trace.WriteLine(string.Format("Solver fidelity set to {0}", value));
                    OnFidelityChanged();
                }
            }
        }

        void OnFidelityChanging()
        {
            this.FidelityChanging?.Invoke(this, EventArgs.Empty);
        }

        void OnFidelityChanged()
        {
            this.FidelityChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both directions cast by the underlying integer value, so Uniform (0) and Adaptive (1)
        /// must match the engine GridType's values. The setter has no try/catch, so engine
        /// exceptions reach the caller.
        /// </summary>
        public ApolloAdapter.GridType Adaptivity
        {
            get
            {
                return (ApolloAdapter.GridType)inputManager.Adaptivity;
            }
            set
            {
                var newType = (Apollo.Engine.GridType)value;
                if (inputManager.Adaptivity != newType)
                {
                    inputManager.Adaptivity = newType;
                    Trace.WriteLine(string.Format("Grid Type set to {0}", newType));
                    OnGridTypeChanged();
                }
            }
        }

        private void OnGridTypeChanged()
        {
            GridTypeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Computed on each read through GetVoxelSize rather than stored.
        /// </summary>
        public float VoxelSize
        {
            get
            {
                return GetVoxelSize();
            }
        }

        /// <summary>
        /// Always passes true as the engine call's final argument.
        /// </summary>
        public float EstimateVoxelSize(float fidelity, float bboxDimX, float bboxDimY, float bboxDimZ)
        {
            return inputManager.EstimateVoxelSize(fidelity, bboxDimX, bboxDimY, bboxDimZ, true);
        }

        public IEnumerable<SolutionItemType> GetCreatableTypesForSolutionType(SolutionType solutionType)
        {
            return inputManager.GetCreatableTypesForSolutionType(solutionType);
        }

        public float GetVoxelSize()
        {
            return inputManager.GetVoxelSize();
        }

        public bool SaveSR(string fileName)
        {
            return inputManager.SaveSR(fileName);
        }

        public void LoadDatabase(string filePath)
        {
            inputManager.LoadDatabase(filePath);
        }

        public void OpenModel(string path)
        {
            inputManager.OpenModel(path);
        }

        public void OpenOBJ(string path)
        {
            inputManager.OpenOBJ(path);
        }

        public void OpenSR(string path, bool append)
        {
            inputManager.OpenSR(path, append);
        }

        public void ResetCurrentDocument()
        {
            inputManager.ResetCurrentDocument();
        }

        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", MessageId = "ApolloAdapter.ApolloInputManager.set_IsCustomResolutionMultiplier(System.Boolean)")]
        public bool IsCustomResolutionMultiplier { get; set; }
        public double ResolutionMultiplier
        {
            get => inputManager.ResolutionMultiplier;
            // Skips work when the value is unchanged. If the engine throws
            // InvalidOperationException, it reports the error and returns before tracing, so
            // ResolutionMultiplierChanged never fires for a failed set.
            set
            {
                if (inputManager.ResolutionMultiplier != value)
                {
                    try {
                        inputManager.ResolutionMultiplier = value;
                    }
                    catch(InvalidOperationException ex) {
                        OnPropertySetFailed(ex, $"Error setting resolution multiplier: {ex.Message}");
                        return;
                    }

                    // Traces the value read back from the engine after the set, not the requested
                    // value.
                    Trace.WriteLine(string.Format("Resolution Multiplier set to {0}", inputManager.ResolutionMultiplier));
                    ResolutionMultiplierChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// A getter that still reports failures through PropertySetFailed. It returns 0 when the
        /// engine throws InvalidOperationException.
        /// </summary>
        public double MaximumResolutionMultiplier
        {
            get
            {
                try {
                    return inputManager.MaximumResolutionMultiplier;
                }
                catch(InvalidOperationException ex) {
                    OnPropertySetFailed(ex, $"Error getting maximum resolution multiplier: {ex.Message}");
                }
                return 0;
            }
        }

        /// <summary>
        /// Returns 0 on InvalidOperationException, so callers can tell a failure from a real 0 only
        /// by the PropertySetFailed event.
        /// </summary>
        public double EstimateMaximumResolutionMultiplierFromOccupancy(double occupancy)
        {
            try {
                return inputManager.EstimateMaximumResolutionMultiplierFromOccupancy(occupancy);
            }
            catch(InvalidOperationException ex) {
                OnPropertySetFailed(ex, $"Error estimating maximum resolution multiplier from occupancy: {ex.Message}");
            }
            return 0;
        }

        public double EstimateVolumetricOccupancy()
        {
            try {
                return inputManager.EstimateVolumetricOccupancy();
            }
            catch(InvalidOperationException ex) {
                OnPropertySetFailed(ex, $"Error estimating volumetric occupancy: {ex.Message}");
            }
            return 0;
        }

        /// <summary>
        /// Same 0-on-failure rule as the parameterless overload. The box corners and padding flag
        /// are forwarded unchanged.
        /// </summary>
        public double EstimateVolumetricOccupancy(float minX, float minY, float minZ, float maxX, float maxY, float maxZ, bool usePadding)
        {
            try {
                return inputManager.EstimateVolumetricOccupancy(minX, minY, minZ, maxX, maxY, maxZ, usePadding);
            }
            catch(InvalidOperationException ex) {
                OnPropertySetFailed(ex, $"Error estimating volumetric occupancy: {ex.Message}");
            }
            return 0;
        }

        public void SaveDatabase(string filePath)
        {
            inputManager.SaveDatabase(filePath);
        }

        public void SaveOBJ(string fileName)
        {
            inputManager.SaveOBJ(fileName);
        }

        public void SetLocale(string locale)
        {
            inputManager.SetLocale(locale);
        }

        /// <summary>
        /// Unlike the parameterless overload, this one traces the voxel count it set.
        /// </summary>
        public void SetTestingResolution(uint numberOfVoxels)
        {
            inputManager.SetTestingResolution(numberOfVoxels);
            Trace.WriteLine(string.Format("Solver test resolution set to {0}", numberOfVoxels));
        }

        public void SetTestingResolution()
        {
            inputManager.SetTestingResolution();
        }

        /// <summary>
        /// Re-evaluated on each access, passing the engine's current document to
        /// ApolloDocument.GetDocument.
        /// </summary>
        public IApolloDocument CurrentDocument => ApolloDocument.GetDocument(inputManager.CurrentDocument);

        public IEnumerable<ApolloSolutionDefinitionManaged.Material> GetMaterialsForPhysicsType(SolutionType solutionType)
        {
            return inputManager.GetMaterialsForPhysicsType(solutionType);
        }

        public MaterialRepository MaterialLibrary => inputManager.MaterialLibrary;

        public void CopyMaterialLibrary(string filePath)
        {
            inputManager.CopyMaterialLibrary(filePath);
        }

        public MaterialRepository SetMaterialLibraryPath(string filePath)
        {
            return inputManager.SetMaterialLibraryPath(filePath);
        }

        public void ExportSurfaceResultsAsGltf(string filePath, ResultType resultType)
        {
            inputManager.ExportSurfaceResultsAsGltf(filePath, resultType);
        }

        /// <summary>
        /// Quietly does nothing, with no file and no event, unless the engine's available results
        /// include Deformation. This holds whatever resultType is asked for.
        /// </summary>
        public void ExportDeformedSurfaceResultsAsGltf(string filePath, ResultType resultType, float deformationScale = 1.0f)
        {
            if (!inputManager.GetAvailableResults().Select(r => r.Type).Contains(ResultType.Deformation))
                return;
            inputManager.ExportDeformedSurfaceResultsAsGltf(filePath, resultType, deformationScale);
        }

        #endregion

        #region IDisposable Members
        public bool IsDisposed => disposedValue;

        public event EventHandler Disposing;
        #region IDisposable Support
        protected bool disposedValue = false;

        /// <summary>
        /// Disposing fires first, while the engine manager is still attached, so subscribers can
        /// still use it. Then the handlers are removed with the same delegates that were added, and
        /// the engine object is disposed and cleared. disposedValue makes any later call a no-op,
        /// whether or not disposing was true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Disposing?.Invoke(this, EventArgs.Empty);

                    if (inputManager != null)
                    {
                        WeakEventManager<InputManagerManaged, EventArgs>
                            .RemoveHandler(inputManager, nameof(InputManager.DatabaseLoaded), InputManager_DatabaseLoaded);
                        WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>
                            .RemoveHandler(inputManager, nameof(InputManager.DocumentChanging), InputManager_DocumentChanging);
                        WeakEventManager<InputManagerManaged, DocumentChangeEventArgs>
                            .RemoveHandler(inputManager, nameof(InputManager.DocumentChanged), InputManager_DocumentChanged);
                        inputManager.Dispose();
                        inputManager = null;
                    }

                }
                disposedValue = true;
            }
        }

        #region IDisposable Support

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
        #endregion
        #endregion
    }
}
