using System.Collections.Generic;
using System.Linq;

using OblaLio.Core;
using OblaLio.SessionCore;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using Solution = OblaLio.ISpecialResultsSolution;
using UpdatedEventArgs = OblaLio.UserInterface.UpdatedEventArgs;

namespace OblaLio
{
    /// <summary>
    /// Used to gather relevant information that drives
    /// the update of the nodes</summary>
    internal class SpecialResultsUpdateInfo
    {
        #region Singleton implementation

        /// <summary>
        /// Object that allows us to retrieve the singleton
        /// object of this type</summary>
        public static SpecialResultsUpdateInfo Instance
        {
            // Created on first access; every later call returns the same object, so all callers
            // share its caches.
            get
            {
                if (instance == null)
                    instance = new SpecialResultsUpdateInfo();

                return instance;
            }
        }
        private static SpecialResultsUpdateInfo instance;

        #endregion

        #region Properties

        /// <summary>
        /// Special Results Module object</summary>
        private SpecialResultsModule SrModule
        {
            get { return MainForm.Instance.SpecialResults; }
        }

        /// <summary>
        /// Object that retrieves information about all active solutions</summary>
        private ISpecialResultsSolutionManager SolutionManager
        {
            get { return SrModule.SolutionManager; }
        }

        /// <summary>
        /// Updated update information that has happened to the current document</summary>
        private UpdateInfo UpdateInfo
        {
            get { return CoreCommandContainer.Instance.UpdateInfo; }
        }

        /// <summary>
        /// True if there exists a current solution, false otherwise</summary>
        public bool HasCurrentSolution
        {
            get
            {
                // This also caches currentSolution. The other solution properties call
                // HasCurrentSolution and then read that field, so this must stay the only place
                // that fills it.
                if (!hasCurrentSolution.HasValue)
                {
                    currentSolution = SolutionManager.CurrentSolution;
                    hasCurrentSolution = currentSolution != null;
                }
                return hasCurrentSolution.Value;
            }
        }

        /// <summary>
        /// True if the current solution is a transient solution type</summary>
        public bool IsTransientSolution
        {
            get
            {
                if (!isTransientSolution.HasValue)
                {
                    // With no current solution this returns false without caching, so a solution
                    // that appears later is picked up on the next call.
                    if (HasCurrentSolution)
                        isTransientSolution = currentSolution.TimeIntegrationType == SrTimeIntegrationType.Transient;
                    else
                        return false;
                }
                return isTransientSolution.Value;
            }
        }

        /// <summary>
        /// Get the current solution type</summary>
        public SrSolutionType? CurrentSolutionType
        {
            get
            {
                // Stays null while there is no current solution, and nothing is cached in that
                // case.
                if (!currentSolutionType.HasValue)
                    if (HasCurrentSolution)
                        currentSolutionType = currentSolution.SolutionType;
                return currentSolutionType;
            }
        }

        /// <summary>
        /// True if the current solution is a thermal analysis, false otherwise</summary>
        public bool IsThermalSolution
        {
            get
            {
                if (!isThermalSolution.HasValue)
                {
                    if (HasCurrentSolution)
                        isThermalSolution = SolutionManager.IsThermalSolution(currentSolution);
                    else
                        return false;
                }
                return isThermalSolution.Value;
            }
        }

        /// <summary>
        /// True if the current solution is a fluid dynamics solution, false otherwise</summary>
        public bool IsFluidSolution
        {
            get
            {
                if (!isFluidSolution.HasValue)
                {
                    if (HasCurrentSolution)
                        isFluidSolution = SolutionManager.IsFluidSolution(currentSolution);
                    else
                        return false;
                }
                return isFluidSolution.Value;
            }
        }

        /// <summary>
        /// True if the current solution is a structural solution, false otherwise</summary>
        public bool IsStructuralSolution
        {
            get
            {
                if (!isStructuralSolution.HasValue)
                {
                    if (HasCurrentSolution)
                        isStructuralSolution = SolutionManager.IsStructuralSolution(currentSolution);
                    else
                        return false;
                }
                return isStructuralSolution.Value;
            }
        }

        /// <summary>
        /// True if the current solution is a modal analysis, false otherwise</summary>
        public bool IsModalSolution
        {
            get
            {
                if (!isModalSolution.HasValue)
                {
                    if (HasCurrentSolution)
                        isModalSolution = SolutionManager.IsModalSolution(currentSolution);
                    else
                        return false;
                }
                return isModalSolution.Value;
            }
        }

        /// <summary>
        /// True if the current solution is an electric conduction analysis, false otherwise</summary>
        public bool IsElectricalConductionSolution
        {
            get
            {
                if (!isElectricalConductionSolution.HasValue)
                {
                    if (HasCurrentSolution)
                        isElectricalConductionSolution = SolutionManager.IsElectricalConductionSolution(currentSolution);
                    else
                        return false;
                }
                return isElectricalConductionSolution.Value;
            }
        }

        /// <summary>
        /// True if the solver has fluid bodies or active solid bodies</summary>
        public bool AnyActiveBodies
        {
            get
            {
                if (!anyActiveSolutionBodies.HasValue)
                    anyActiveSolutionBodies = SrBodyManagerHelper.AnyActiveBodies;
                return anyActiveSolutionBodies.Value;
            }
        }

        /// <summary>
        /// True if the gravity command popup should show its content enabled, false if disabled</summary>
        public bool GravityCommandEnabled
        {
            get
            {
                // Without an active window this returns false and leaves the cache alone, so a
                // cached value always comes from a call that had a window.
                var window = InteractionWindow.ActiveWindow;
                if (window == null)
                    return false;

                if (!gravityCommandEnabled.HasValue)
                {
                    // Enabled only with a current solution, some closed bodies or meshes, and no
                    // gravity condition already in the active solution. It reads the solution
                    // manager directly rather than the cached currentSolution.
                    gravityCommandEnabled = SolutionManager.CurrentSolution != null &&
                        (UpdateInfo.HasClosedNomBodies || UpdateInfo.HasMeshes) &&
                         !CurrentPartHelper.GetRootPart(window).GetChildren<INominalBoundaryCondition>().
                         Any(b => b != null && b.IsInActiveSolution && b.IsGravity);
                }

                return gravityCommandEnabled.Value;
            }
        }

        /// <summary>
        /// True if the display options gallery should be visible, false otherwise</summary>
        public bool DisplayOptionsVisible
        {
            get
            {
                if (!displayOptionsVisible.HasValue)
                    displayOptionsVisible = SolutionManager.AllSolutions.Any() && SolutionManager.CurrentSolution != null;

                return displayOptionsVisible.Value;
            }
        }

        /// <summary>
        /// True if the current solution has at least one displacement result</summary>
        public bool ShowDeformation
        {
            get
            {
                // The && keeps CurrentSolutionType.Value from being read when there is no current
                // solution, in which case false is cached.
                if (!showDeformation.HasValue)
                    showDeformation = HasCurrentSolution && SrResult.GetOrderedAvailableResults(CurrentSolutionType.Value, false).Any(r => r.Type == ApolloAdapter.ResultType.DisplacementVector);

                return showDeformation.Value;
            }
        }
        #endregion

        /// <summary>
        /// Determines if a particular boundary condition type creatable.
        /// Boundary condition types created within the Special Results
        /// input manager get filtered lazily based on the analysis type
        /// which is why we need to use a cache...could not retrieve
        /// the allowable boundary condition types in time</summary>
        public bool IsCreatableType(SrSolutionType solutionType, BoundaryConditionType bcType)
        {
            bool creatable;
            // The cache answers only when asked about the same solution type as the previous call.
            // Otherwise the allowable types are fetched again.
            if (lastQueriedSolutionType == solutionType)
            {
                if (isCreatableTypeCache.TryGetValue(bcType, out creatable))
                    return creatable;
            }

            if (lastQueriedSolutionType != solutionType)
                isCreatableTypeCache.Clear();
            lastQueriedSolutionType = solutionType;
            var creatableTypes = new HashSet<BoundaryConditionType>(SrModule.GetAllowableBcTypes(solutionType));
            creatable = creatableTypes.Contains(bcType);
            // Only the queried bcType is stored, not the whole allowable set, so each new type
            // costs one more fetch.
            isCreatableTypeCache.Add(bcType, creatable);
            return creatable;
        }

        /// <summary>
        /// Signals to reset whenever the underlying document is updated</summary>
        private void SessionUpdated(object sender, UpdatedEventArgs e)
        {
            ClearCachedInfo();
        }

        /// <summary>
        /// Signals to reset the cached data whenever commands are committed</summary>
        private void CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            ClearCachedInfo();
        }

        /// <summary>
        /// Every cached fact belongs to one solution, so switching makes all of them stale.
        /// </summary>
        private void SwitchingSolutions(object sender, System.EventArgs e)
        {
            ClearCachedInfo();
        }

        private void SolverChanged(object sender, System.EventArgs e)
        {
            // Solver changes during a topology optimization run leave the caches as they are.
            if (OblaLio.SpecialResultsFoundation.TopologyOptimization.ApolloTopologyOptimizationInstance.IsInProgress)
                return;

            ClearCachedInfo();
        }

        /// <summary>
        /// Invalidates all cached information, such that on the next
        /// update it is more likely that things will be automatically
        /// updated as needed</summary>
        private void ClearCachedInfo()
        {
            // Returns at once while the clearing flag is set, so a nested call during a clear does
            // nothing.
            if (clearing)
                return;

            using (new SetFlag(clearing, true, true))
            {
                // currentSolution is reset together with hasCurrentSolution, because the derived
                // properties read it only after HasCurrentSolution refills it.
                currentSolution = null;
                hasCurrentSolution = null;
                isTransientSolution = null;
                currentSolutionType = null;
                isThermalSolution = null;
                isFluidSolution = null;
                isStructuralSolution = null;
                isModalSolution = null;
                isElectricalConductionSolution = null;
                anyActiveSolutionBodies = null;
                gravityCommandEnabled = null;
                displayOptionsVisible = null;
                showDeformation = null;
                isCreatableTypeCache.Clear();
                // Null matches no solution type, so the next IsCreatableType call always fetches.
                lastQueriedSolutionType = null;
                InputManagerHelper.ResetCreatableTypeCache();
            }
        }

        Solution currentSolution;

        bool? hasCurrentSolution;
        bool? isTransientSolution;
        SrSolutionType? currentSolutionType;
        bool? isThermalSolution;
        bool? isFluidSolution;
        bool? isStructuralSolution;
        bool? isModalSolution;
        bool? isElectricalConductionSolution;
        bool? anyActiveSolutionBodies;
        bool? gravityCommandEnabled;
        bool? displayOptionsVisible;
        bool? showDeformation;

        SrSolutionType? lastQueriedSolutionType;
        IDictionary<BoundaryConditionType, bool> isCreatableTypeCache = new Dictionary<BoundaryConditionType, bool>();

        Flag clearing;
    }
}
