/*
 * Coordinates the topology optimization studies stored under a document's root part with the
 * running optimization session in ApolloTopologyOptimizationInstance, through one instance shared
 * by the whole process. The constructor subscribes to command completion and solution switching.
 * As a result, the session is turned off when the active study is removed or no longer covers the
 * current solution, and it is refreshed when the study's target solutions were updated. SetActive
 * marks one study active and clears the others. It then enables the session, pushes the new study
 * into it, or disables it, and afterwards raises ActiveTopologyOptimizationChanged. The setters
 * edit a study's objective, analyses, constraints and numeric bounds, rebuild the constraint lists
 * so they stay compatible with the objective and analysis types, and end in OnSettingsChanged,
 * which updates the session and raises SettingsChanged only for the active study.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V19.Modeler;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.SpecialResultsFoundation.Commands;
using OblaLio.UserInterface;

namespace OblaLio.SpecialResultsFoundation.TopologyOptimization
{
    /// <summary>
    /// Only one instance exists, because the constructor is private and Instance creates it on
    /// first access. The event subscriptions are made at that moment, and this class never removes
    /// them.
    /// </summary>
    public class TopologyOptimizationSessionManager
    {
        /// <summary>
        /// Stays null until Instance is first read, and is never replaced after that.
        /// </summary>
        private static TopologyOptimizationSessionManager instance;
        public static TopologyOptimizationSessionManager Instance
        {
            get
            {
                // The first read creates the instance, and with it the subscriptions made in the
                // constructor; later reads return the same object.
                if (instance == null)
                {
                    instance = new TopologyOptimizationSessionManager();
                }
                return instance;
            }
        }
        /// <summary>
        /// The handlers are attached once per process here, so reactions to commits and solution
        /// switches only happen after Instance has been read at least once.
        /// </summary>
        private TopologyOptimizationSessionManager()
        {
            // We need to listen to session to check when a command is commited. We need this to update result.       
            Session.Current.CommandCompleted += TopoOptOptions_CommandCompleted;

            // Listen to solution manager
            SrSolutionManager.Manager.BeforeSwitchingSolution += BeforeSwitchingSolution;
        }


        private void BeforeSwitchingSolution(object sender, ActiveSolutionChangeEventArgs e)
        {
            // Does nothing while the session is off. With an active study, switching to a solution
            // that is not a key in its SolutionSettings turns the session off before the switch.
            // Switching while no study is active leaves the session as it is.
            if (!ApolloTopologyOptimizationInstance.IsEnabled) return;
            if (TryGetActiveTopoOptSettings(out ITopologyOptimizationData actTopOpt))
            {
                if (!actTopOpt.SolutionSettings.TryGetValue(e.Solution, out TopoOptSolutionSettingsData actTopOptSolSettings))
                {
                    EnableTopologyOptimization(false);
                }
            }
        }
        private void TopoOptOptions_CommandCompleted(object sender, CommandCommittedEventArgs e)
        {
            // Commands that added no undo step are ignored, so only committed edits can change the
            // session state here.
            if (!e.UndoStepAdded) return;

            // With no active study, only a removal command turns the session off; any other
            // command leaves the session alone.
            if (!TryGetActiveTopoOptSettings(out ITopologyOptimizationData actTopOpt))
            {
                if (Session.Current.CommittedCommand is RemoveTopologyOptimizationCommand)
                {
                    // A topo opt has been deleted, disable topology optimization.
                    EnableTopologyOptimization(false, null);
                }
                return;
            }

            // A null current solution skips the coverage check and goes straight to the refresh
            // test.
            ISpecialResultsSolution currentSolution = SrSolutionManager.Manager.CurrentSolution;
            if (currentSolution != null)
            {
                // The study must still list the current solution. Otherwise the session is turned
                // off and the refresh below is skipped.
                if (!actTopOpt.SolutionSettings.TryGetValue(currentSolution, out TopoOptSolutionSettingsData actTopOptSolSettings))
                {
                    // Active solution has changed and does not support topopt settings. Disable
                    EnableTopologyOptimization(false, null);
                    return;
                }
            }

            // The session is refreshed only when the study reports that its target solutions
            // changed; other committed edits leave it untouched here.
            if (actTopOpt.TargetSolutionsUpdated)
            {
                ApolloTopologyOptimizationInstance.UpdateSession(actTopOpt);
            }
        }

        #region Toggle TopOpt

        public void EnableTopologyOptimization(bool on)
        {
            // Asking for the state the session already has does nothing. Turning on looks up the
            // active study through the active window and stays off when none is found; turning off
            // passes null.
            if (ApolloTopologyOptimizationInstance.IsEnabled == on) return;

            ITopologyOptimizationData activeTopOpt = null;

            if (on)
            {
                if (!TryGetActiveTopoOptSettings(out activeTopOpt)) return;
            }
            ApolloTopologyOptimizationInstance.Enable(on, activeTopOpt);

        }

        /// <summary>
        /// This method can be called on Active topo opt changes to speedup
        /// </summary>
        /// <param name="on"></param>
        /// <param name="activeTopOpt"></param>
        public void EnableTopologyOptimization(bool on, ITopologyOptimizationData activeTopOpt)
        {
            // Takes the study from the caller instead of resolving it through the active window.
            // As with the other overload, a request that matches the current state does nothing.
            if (ApolloTopologyOptimizationInstance.IsEnabled == on) return;

            ApolloTopologyOptimizationInstance.Enable(on, activeTopOpt);
        }

        /// <summary>
        /// Tries to get the Topology Optimization settings for the current solution.
        /// </summary>
        /// <returns></returns>
        private bool TryGetActiveTopoOptSettings(out ITopologyOptimizationData activeTopOpt)
        {
            // Reports failure with a null result when there is no active window, no root part, or
            // no alive and active study under that part.
            activeTopOpt = null;
            IInteractionWindow window = InteractionWindow.ActiveWindow;
            if (window == null) return false;
            IPart rootPart = ApolloHelper.GetDocRootPart(window.Document);
            if (rootPart == null) return false;
            activeTopOpt = GetActive(rootPart);
            return activeTopOpt != null;
        }

        #endregion

        #region Handle Active TopoOpt

        /// <summary>
        /// Raised after the session has been enabled, updated or disabled for the new selection.
        /// The sender is the singleton, and the arguments carry the last cleared study and the
        /// requested one.
        /// </summary>
        public event EventHandler<ActiveTopologyOptimizationChangedEventArgs> ActiveTopologyOptimizationChanged;

        /// <summary>
        /// Raised only by SetInflationSize, before the settings update, including when the study is
        /// not active.
        /// </summary>
        public event EventHandler BcInflationSizeChanged;

        /// <summary>
        /// Marks only topoOpt as active and clears every other study. The change is handled only
        /// when some study newly became active or a previously active study was cleared. When no
        /// study changes state, the session is not touched and
        /// ActiveTopologyOptimizationChanged is not raised.
        /// </summary>
        public void SetActive(IPart rootPart, ITopologyOptimizationData topoOpt)
        {
            // changed records that some study became active. oldActTopoOpt keeps the last study
            // switched off, so if several were active before, only one of them is reported.
            bool changed = false;
            ITopologyOptimizationData oldActTopoOpt = null;
            foreach (ITopologyOptimizationData t in rootPart.GetChildren<ITopologyOptimizationData>())
            {
                // Passing a null topoOpt marks nothing active, which clears every study and leads
                // to the session being disabled.
                bool toggle = t == topoOpt;
                // Skipping studies already in the wanted state is how real transitions are
                // detected. Example: activating B while A is active flips A off (old = A) and B on
                // (changed = true).
                if (t.IsActive == toggle) continue;
                t.IsActive = toggle;
                if (t.IsActive)
                {
                    changed = true;
                }
                else
                {
                    oldActTopoOpt = t;
                }
            }
            if (changed || oldActTopoOpt != null)
            {
                OnActiveTopoOptChanged(oldActTopoOpt, topoOpt);
            }
        }

        private void OnActiveTopoOptChanged(ITopologyOptimizationData oldActTopoOpt, ITopologyOptimizationData topoOpt)
        {
            // The new study counts only if it actually ended up active; a null study, or one left
            // inactive, turns the session off. A session that is already running is updated in
            // place rather than restarted.
            if (topoOpt != null && topoOpt.IsActive)
            {
                if (ApolloTopologyOptimizationInstance.IsEnabled)
                {
                    ApolloTopologyOptimizationInstance.UpdateSession(topoOpt);
                }
                else
                {
                    EnableTopologyOptimization(true, topoOpt);
                }
            }
            else
            {
                EnableTopologyOptimization(false, null);
            }
            ActiveTopologyOptimizationChanged?.Invoke(Instance, new ActiveTopologyOptimizationChangedEventArgs(oldActTopoOpt, topoOpt));
        }

        public ITopologyOptimizationData GetActive(IInteractionWindow window)
        {
            // A null window gives null without touching any document.
            if (window == null) return null;
            IPart rootPart = ApolloHelper.GetDocRootPart(window.Document);
            return GetActive(rootPart);
        }

        public ITopologyOptimizationData GetActive(IDocument document)
        {
            IPart rootPart = ApolloHelper.GetDocRootPart(document);
            return GetActive(rootPart);
        }

        public ITopologyOptimizationData GetActive(IPart rootPart)
        {
            // Returns the first study that is both alive and active, passing over studies that
            // report active but are no longer alive. Null means none qualifies.
            return rootPart.GetChildren<ITopologyOptimizationData>().FirstOrDefault(t => t.IsAlive() && t.IsActive);
        }

        #endregion

        #region Topo Opt Settings togglers

        /// <summary>
        /// SettingsChanged is raised only from OnSettingsChanged, and only for the active study.
        /// ObjectiveChanged and SolutionsChanged are raised by their own paths even when the study
        /// is inactive.
        /// </summary>
        public event EventHandler SettingsChanged;
        public event EventHandler ObjectiveChanged;
        public event EventHandler SolutionsChanged;

        private void OnSettingsChanged(ITopologyOptimizationData topoOptSettings)
        {
            // Changes to an inactive study stay stored but are neither pushed to the session nor
            // announced. For the active study, UpdateSession is called even when the session is
            // off, and it runs before listeners are notified.
            if (!topoOptSettings.IsActive) return;

            ApolloTopologyOptimizationInstance.UpdateSession(topoOptSettings);
            SettingsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnOjectiveChanged(ITopologyOptimizationData topoOptSettings)
        {
            // Constraints are filtered for the new objective first, so the session update that
            // follows already carries constraints that fit that objective.
            ManageConstraints(topoOptSettings);
            OnSettingsChanged(topoOptSettings);
            ObjectiveChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetObjective(ITopologyOptimizationData topoOptSettings, ObjectiveType objectiveType)
        {
            // Written before anything else because ManageConstraints and every compatibility check
            // read the objective from the study.
            topoOptSettings.ObjectiveType = objectiveType;
            OnOjectiveChanged(topoOptSettings);
        }

        public void OnSolutionsChanged(ITopologyOptimizationData topoOptSettings)
        {
            // When the analyses no longer suit the objective, the default objective for the new
            // analysis set replaces it, and SetObjective then filters constraints and updates
            // settings itself. Example: a MaximizeFrequency study that now holds one structural
            // analysis fails this check and switches to MaximizeStiffness.
            if (!IsCompatibleObjective(topoOptSettings.SolutionSettings.Keys, topoOptSettings.ObjectiveType))
            {
                var result = GetDefaultObjectiveAndConstraintData(topoOptSettings.SolutionSettings.Keys);
                SetObjective(topoOptSettings, result.Item1);
            }
            else
            {
                // The objective still fits, so only the constraints are filtered against the new
                // analysis types.
                ManageConstraints(topoOptSettings);
            }
            // A running session for this active study is restarted by disabling it and enabling it
            // again with the study, instead of being updated in place.
            if (ApolloTopologyOptimizationInstance.IsEnabled && topoOptSettings.IsActive)
            {
                ApolloTopologyOptimizationInstance.Enable(false, null);
                ApolloTopologyOptimizationInstance.Enable(true, topoOptSettings);
            }
            // Runs even when SetObjective already called it, so on that path the active study is
            // pushed to the session twice.
            OnSettingsChanged(topoOptSettings);
            SolutionsChanged?.Invoke(this, EventArgs.Empty);
        }

        public void SetSolutions(ITopologyOptimizationData topoOptSettings,
            IList<ISpecialResultsSolution> solutions)
        {
            // Build solution data values to add depending on the present constraints
            ICollection<SolutionConstraintData> currSolConstraints = new HashSet<SolutionConstraintData>();
            // Gathers the solution constraints currently held by any analysis, so they can be
            // carried over to the new analysis list instead of being created again.
            foreach (var solSet in topoOptSettings.Definition.SolutionSettings)
            {
                currSolConstraints.AddUnique(solSet.Constraints);
            }

            List<TopoOptSolutionSettingsData> newSolSets = new List<TopoOptSolutionSettingsData>();
            // Each new analysis gets the gathered constraints that fit its type under the current
            // objective, or an entry with no constraints. Example: under MinimizeVolume, a
            // PercentComplianceIncrease held by the old structural analyses goes to every new
            // structural analysis, and a new vibration analysis gets nothing unless a
            // TargetFrequency was already present.
            foreach (var sol in solutions)
            {
                HashSet<SolutionConstraintData> compSolConData = new HashSet<SolutionConstraintData>();
                foreach (var constr in currSolConstraints)
                {
                    if (IsCompatibleConstraint(topoOptSettings, sol.SolutionType, constr))
                    {
                        compSolConData.Add(constr);
                    }
                }
                if (compSolConData.Any())
                {
                    newSolSets.Add(TopoOptSolutionSettingsData.Create(sol, compSolConData.ToList()));
                }
                else
                {
                    newSolSets.Add(TopoOptSolutionSettingsData.Create(sol));
                }
            }
            // The whole analysis list is replaced, so analyses missing from solutions are dropped.
            // OnSolutionsChanged then checks the objective against the new set.
            topoOptSettings.Definition.SolutionSettings = newSolSets;

            OnSolutionsChanged(topoOptSettings);
        }

        private void ManageConstraints(ITopologyOptimizationData topoOptSettings)
        {
            bool found = false;
            List<GeometryConstraintData> geomConstList = new List<GeometryConstraintData>();
            var objectiveType = topoOptSettings.ObjectiveType;

            // Keeps the geometry constraints that suit the current objective and falls back to the
            // objective's defaults only when none of them survive.
            foreach (GeometryConstraintData geometryConstraint in topoOptSettings.GeometryConstraints)
            {
                if (IsCompatibleConstraint(topoOptSettings, geometryConstraint))
                {
                    geomConstList.Add(geometryConstraint);
                    found = true;
                }
            }

            // The defaults are computed lazily and at most once, and both the geometry fallback
            // and the solution fallback share them.
            Tuple<IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>> defaultSettings = null;
            if (found)
            {
                topoOptSettings.Definition.GeometryConstraints =
                    geomConstList.ToList();
            }
            else
            {
                // For MinimizeVolume the default geometry list is empty. A study switching to it
                // from MaximizeStiffness with only a percent-reduction constraint therefore ends
                // with no geometry constraints.
                defaultSettings = GetDefaultConstraintForObjectiveType(topoOptSettings.SolutionSettings.Keys, objectiveType);
                topoOptSettings.Definition.GeometryConstraints = defaultSettings.Item1;
            }

            bool solConData = false;
            List<TopoOptSolutionSettingsData> definitionSolSettings = new List<TopoOptSolutionSettingsData>();
            // Each analysis is rebuilt from those of its constraints that still fit its type; the
            // entry is recreated even when nothing was dropped.
            foreach (var solSet in topoOptSettings.SolutionSettings)
            {
                Set<SolutionConstraintData> compSolConData = new Set<SolutionConstraintData>();
                var sol = solSet.Key;
                var solutionType = sol.SolutionType;

                foreach (var constr in solSet.Value.Constraints)
                {
                    if (IsCompatibleConstraint(topoOptSettings, solutionType, constr))
                    {
                        compSolConData.Add(constr);
                    }
                }
                if (compSolConData.Any())
                {
                    definitionSolSettings.Add(TopoOptSolutionSettingsData.Create(sol, compSolConData.ToList()));
                    solConData = true;
                }
                else
                {
                    definitionSolSettings.Add(TopoOptSolutionSettingsData.Create(sol));
                }
            }

            // The filtered list is used if at least one analysis kept a constraint; otherwise the
            // defaults replace it. Under MaximizeStiffness or MaximizeFrequency no solution
            // constraint is compatible, so this always ends in constraint-free entries. Under
            // MinimizeVolume the defaults add a shared compliance-increase or target-frequency
            // constraint.
            if (solConData)
            {
                topoOptSettings.Definition.SolutionSettings =
                     definitionSolSettings.ToList();
            }
            else
            {
                if (defaultSettings == null)
                {
                    defaultSettings = GetDefaultConstraintForObjectiveType(topoOptSettings.SolutionSettings.Keys, objectiveType);
                }
                topoOptSettings.Definition.SolutionSettings = defaultSettings.Item2;
            }

        }

        public void SetConstraints(ITopologyOptimizationData topoOptSettings,
            ICollection<GeometryConstraintType> geometryConstraintTypes,
            ICollection<SolutionConstraintType> solutionConstraintTypes)
        {
            ICollection<GeometryConstraintData> newConstraints = new Set<GeometryConstraintData>();

            // Fallback values used when the study holds no percent-reduction or target-volume
            // constraint: a reduction of 0.6 and the target volume it converts to, expressed in
            // cubic meters.
            double prevPercentReduction = 0.6;
            var prevVolumeVolume = SrSolutionManager.Manager
                                    .ConvertPercentReductionToTargetVolume(prevPercentReduction);
            prevVolumeVolume = prevVolumeVolume.ToUnit(UnitsNet.Units.VolumeUnit.CubicMeter);
            double prevTargetVolume = prevVolumeVolume.Value;

            // START: Update Geometry Constraints
            foreach (GeometryConstraintData currConstraint in topoOptSettings.GeometryConstraints)
            {
                // The last percent-reduction and target-volume values are remembered whether or
                // not the constraint is kept, so that a switch between the two can carry the
                // amount over.
                PercentReductionConstraintData percentReductionConstraint =
                    currConstraint as PercentReductionConstraintData;
                if (percentReductionConstraint != null)
                {
                    prevPercentReduction = currConstraint.Value;
                }

                TargetVolumeConstraintData targetVolumeConstraint =
                    currConstraint as TargetVolumeConstraintData;
                if (targetVolumeConstraint != null)
                {
                    prevTargetVolume = currConstraint.Value;
                }

                if (IsCompatibleConstraint(topoOptSettings, currConstraint))
                {
                    GeometryConstraintType geometryConstraintType = GeometryConstraintData.GetTypeFromConstraintData(currConstraint);
                    // A kept constraint removes its type from geometryConstraintTypes, which is
                    // the caller's own collection, so the caller sees it shrink. What remains
                    // afterwards is exactly the set of types still to be created.
                    if(geometryConstraintTypes.Contains(geometryConstraintType))
                    {
                        newConstraints.Add(currConstraint);
                        geometryConstraintTypes.Remove(geometryConstraintType); // This type of constraint tpye has already fe found
                    }
                }
            }

            // Create the remaining constraints.
            foreach (var geometryConstraintType in geometryConstraintTypes)
            {
                // Only requested types that are still missing and fit the objective are created;
                // incompatible requests are dropped without notice.
                if (IsCompatibleConstraint(topoOptSettings, geometryConstraintType))
                {
                    var data = GeometryConstraintData.Create(geometryConstraintType);
                    PercentReductionConstraintData percentReductionConstraint =
                        data as PercentReductionConstraintData;
                    // A new percent reduction is converted from the previous target volume, and a
                    // new target volume from the previous percent reduction, through the solution
                    // manager. Example: a study holding only a TargetVolume of 0.002 that asks for
                    // PercentReduction gets ConvertTargetVolumeToPercentReduction(0.002).
                    if (percentReductionConstraint != null)
                    {
                        percentReductionConstraint.Value =
                            SrSolutionManager.Manager.ConvertTargetVolumeToPercentReduction(prevTargetVolume);
                    }

                    TargetVolumeConstraintData targetVolumeConstraint =
                        data as TargetVolumeConstraintData;
                    if (targetVolumeConstraint != null)
                    {
                        var volume = SrSolutionManager.Manager
                                    .ConvertPercentReductionToTargetVolume(prevPercentReduction);
                        // Converted to cubic meters before storing, the same unit as the fallback
                        // target volume.
                        volume = volume.ToUnit(UnitsNet.Units.VolumeUnit.CubicMeter);
                        targetVolumeConstraint.Value = volume.Value;
                    }

                    newConstraints.Add(data);
                }
            }

            // Constraints the caller did not request are gone at this point, because
            // newConstraints holds only kept or newly created ones.
            topoOptSettings.Definition.GeometryConstraints = newConstraints.ToList();
            // END: Update Geometry Constraints


            // START: Update Solution Constraints

            // Remove solution constraints from Solution Settings that
            // aren't in solutionConstraintTypes and collect those that stay for later.
            Set<TopoOptSolutionSettingsData> newSolDefinition = new Set<TopoOptSolutionSettingsData>();
            // Holds one new constraint object per solution constraint type, shared by every
            // analysis that lacks that type.
            Dictionary<SolutionConstraintType, SolutionConstraintData> newGlobalSolutionConstraintDataDictionary = new Dictionary<SolutionConstraintType, SolutionConstraintData>();

            foreach (KeyValuePair<ISpecialResultsSolution, TopoOptSolutionSettingsData> pair in topoOptSettings.SolutionSettings)
            {
                ICollection<SolutionConstraintType> existingSolutionConstraintTypes = new HashSet<SolutionConstraintType>();
                ICollection<SolutionConstraintData> newSolutionConstraintData = new Set<SolutionConstraintData>();
                var solutionType = pair.Key.SolutionType;

                // Keeps an existing constraint only when it fits the analysis type and its type
                // was requested. existingSolutionConstraintTypes records it so that it is not
                // created again below.
                foreach (var solutionConstraintData in pair.Value.Constraints)
                {
                    var solutionConstraintType = SolutionConstraintData.GetTypeFromConstraintData(solutionConstraintData);
                    if (IsCompatibleConstraint(topoOptSettings, solutionType, solutionConstraintType))
                    {
                        if (solutionConstraintTypes.Contains(solutionConstraintType))
                        {
                            newSolutionConstraintData.Add(solutionConstraintData);
                            existingSolutionConstraintTypes.AddUnique(solutionConstraintType);
                        }
                    }
                }

                // Adds the requested types this analysis still lacks. Types that do not fit its
                // kind, such as TargetFrequency on a structural analysis, are skipped.
                foreach (var solutionConstraintType in solutionConstraintTypes)
                {
                    if (IsCompatibleConstraint(topoOptSettings, solutionType, solutionConstraintType))
                    {
                        if (!existingSolutionConstraintTypes.Contains(solutionConstraintType))
                        {
                            SolutionConstraintData globalSolutionConstraintData;
                            if (!newGlobalSolutionConstraintDataDictionary.TryGetValue(solutionConstraintType, out globalSolutionConstraintData))
                            {
                                globalSolutionConstraintData = SolutionConstraintData.Create(solutionConstraintType);
                                newGlobalSolutionConstraintDataDictionary.Add(solutionConstraintType, globalSolutionConstraintData);
                            }
                            newSolutionConstraintData.Add(globalSolutionConstraintData);
                        }

                    }
                }

                // Every analysis gets a rebuilt entry, even one left with no constraints.
                newSolDefinition.Add(TopoOptSolutionSettingsData.Create(pair.Key, newSolutionConstraintData.ToList()));
            }
            topoOptSettings.Definition.SolutionSettings = newSolDefinition.ToList();
            // END: Update Solution Constraints

            OnSettingsChanged(topoOptSettings);
        }

        // Assumes according to getdefault --> solution constraint per solution type
        public Tuple<ObjectiveType, IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>> GetDefaultObjectiveAndConstraintData(IEnumerable<ISpecialResultsSolution> solutions)
        {
            // With an empty analysis set, All returns true, so the result is MaximizeStiffness
            // with one percent-reduction constraint and no analysis entries.
            var solTypes = solutions.Select(s => s.SolutionType).ToList();

            if (solTypes.All(s => IsStructural(s)))
            {
                var solutionConstraints = GetDefaultConstraintForObjectiveType(solutions, ObjectiveType.MaximizeStiffness);

                return new Tuple<ObjectiveType, IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>>
                     (ObjectiveType.MaximizeStiffness, solutionConstraints.Item1, solutionConstraints.Item2);
            }
            // Reached only when at least one analysis is not structural; a set made only of
            // vibration analyses selects MaximizeFrequency.
            if (solTypes.All(s => s == SrSolutionType.ModalSolutionType))
            {
                var solutionConstraints = GetDefaultConstraintForObjectiveType(solutions, ObjectiveType.MaximizeFrequency);

                return new Tuple<ObjectiveType, IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>>
                     (ObjectiveType.MaximizeFrequency, solutionConstraints.Item1, solutionConstraints.Item2);
            }
            // A mix of structural and vibration analyses falls back to MaximizeStiffness, which
            // IsCompatibleObjective accepts for mixed sets.
            if (solTypes.All(s => IsStructural(s) || s == SrSolutionType.ModalSolutionType))
            {
                var solutionConstraints = GetDefaultConstraintForObjectiveType(solutions, ObjectiveType.MaximizeStiffness);
                return new Tuple<ObjectiveType, IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>>
                     (ObjectiveType.MaximizeStiffness, solutionConstraints.Item1, solutionConstraints.Item2);
            }

            return null; // Support failed. Other types not contemplated
        }

        private Tuple<IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>> GetDefaultConstraintForObjectiveType(IEnumerable<ISpecialResultsSolution> solutions, ObjectiveType objectiveType)
        {
            // MaximizeStiffness and MaximizeFrequency produce the same defaults: a new
            // percent-reduction geometry constraint and one constraint-free entry per analysis, in
            // input order. Objectives outside the three cases fall through to null.
            switch (objectiveType)
            {
                case ObjectiveType.MaximizeStiffness:
                    return new Tuple<IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>>(
                            new List<GeometryConstraintData>() { PercentReductionConstraintData.Create() },
                            solutions.Select(s => TopoOptSolutionSettingsData.Create(s)).ToList());
                case ObjectiveType.MaximizeFrequency:
                    return new Tuple<IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>>(
                            new List<GeometryConstraintData>() { PercentReductionConstraintData.Create() },
                            solutions.Select(s => TopoOptSolutionSettingsData.Create(s)).ToList());
                // One PercentComplianceIncrease instance is shared by every structural analysis and one
                // TargetFrequency instance by every vibration analysis. Analyses of any other type
                // are left out of the result, and no geometry constraint is set.
                case ObjectiveType.MinimizeVolume:
                    List<TopoOptSolutionSettingsData> topoSolutions = new List<TopoOptSolutionSettingsData>();
                    SolutionConstraintData compIncrease = null;
                    SolutionConstraintData vibrationTargetFreq = null;
                    foreach (ISpecialResultsSolution sol in solutions)
                    {
                        if (IsStructural(sol.SolutionType))
                        {
                            // Created lazily, so the shared instance exists only when a matching
                            // analysis is present.
                            if (compIncrease == null) compIncrease = PercentComplianceIncreaseConstraintData.Create();
                            topoSolutions.Add(TopoOptSolutionSettingsData.Create(sol, new List<SolutionConstraintData>() { compIncrease }));
                        }
                        else if (sol.SolutionType == SrSolutionType.ModalSolutionType)
                        {
                            if (vibrationTargetFreq == null) vibrationTargetFreq = TargetFrequencyConstraintData.Create();
                            topoSolutions.Add(TopoOptSolutionSettingsData.Create(sol, new List<SolutionConstraintData>() { vibrationTargetFreq }));
                        }
                    }
                    return new Tuple<IList<GeometryConstraintData>, IList<TopoOptSolutionSettingsData>>(
                        EmptyList<GeometryConstraintData>.Default,
                        topoSolutions);

            }
            return null;
        }

        /// <summary>
        /// Returns true if ObjectiveType is compatible
        /// </summary>
        /// <param name="solutions"></param>
        /// <param name="objectiveType"></param>
        /// <returns></returns>
        public bool IsCompatibleObjective(IEnumerable<ISpecialResultsSolution> solutions, ObjectiveType objectiveType)
        {
            // Projects the analyses to their types and defers to the type-based overload.
            return IsCompatibleObjective(solutions.Select(s => s.SolutionType), objectiveType);
        }

        private bool IsStructural(SrSolutionType solType)
        {
            // Linear and nonlinear structural types both count as structural; together with the
            // modal type, these are the only types the checks below recognize.
            return solType == SrSolutionType.StructuralSolutionType ||
                    solType == SrSolutionType.NonLinearStructural;
        }

        /// <summary>
        /// Returns true if ObjectiveType is compatible
        /// </summary>
        /// <param name="solutionTypes"></param>
        /// <param name="objectiveType"></param>
        /// <returns></returns>
        public bool IsCompatibleObjective(IEnumerable<SrSolutionType> solutionTypes, ObjectiveType objectiveType)
        {
            bool hasStructural = false;
            bool hasVibration = false;

            foreach (var solutionType in solutionTypes)
            {
                if (IsStructural(solutionType))
                {
                    hasStructural = true;
                }
                else if (solutionType == SrSolutionType.ModalSolutionType)
                {
                    hasVibration = true;
                }
                // Stops scanning once both kinds have been seen, since the result cannot change
                // after that; types that are neither kind are ignored.
                if (hasStructural && hasVibration) break;
            }

            // Mixed structural and vibration analyses allow only MaximizeStiffness or
            // MinimizeVolume. Structural only rejects MaximizeFrequency, and vibration only
            // rejects MaximizeStiffness. With neither kind present, for example an empty set,
            // every objective is accepted.
            if (hasStructural && hasVibration)
            {
                return objectiveType == ObjectiveType.MaximizeStiffness ||
                       objectiveType == ObjectiveType.MinimizeVolume;
            }
            else if (hasStructural && !hasVibration)
            {
                if (objectiveType == ObjectiveType.MaximizeFrequency) return false;
            }
            else if (!hasStructural && hasVibration)
            {
                if (objectiveType == ObjectiveType.MaximizeStiffness) return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true if geometryConstraint is compatible with topoOptSettings and its current ObjectiveType
        /// Returns false if it isn't
        /// </summary>
        /// <param name="topoOptSettings"></param>
        /// <param name="geometryConstraint"></param>
        /// <returns></returns>
        public bool IsCompatibleConstraint(ITopologyOptimizationData topoOptSettings, GeometryConstraintData geometryConstraint)
        {
            // Resolves the constraint object to its type and applies the type-based rule.
            var geometryConstraintType = GeometryConstraintData.GetTypeFromConstraintData(geometryConstraint);
            return IsCompatibleConstraint(topoOptSettings, geometryConstraintType);
        }

        /// <summary>
        /// Returns true if geometryConstraint is compatible with topoOptSettings and its current ObjectiveType
        /// Returns false if it isn't
        /// </summary>
        /// <param name="topoOptSettings"></param>
        /// <param name="geometryConstraintType"></param>
        /// <returns></returns>
        public bool IsCompatibleConstraint(ITopologyOptimizationData topoOptSettings, GeometryConstraintType geometryConstraintType)
        {
            // Under MinimizeVolume only the mass and thickness bounds are allowed, so
            // percent-reduction and target-volume constraints are dropped for that objective.
            if (topoOptSettings.ObjectiveType == ObjectiveType.MaximizeStiffness ||
                topoOptSettings.ObjectiveType == ObjectiveType.MaximizeFrequency)
            {
                // Both constraint types can be used here
                return true;
            }

            // Reached for every objective other than MaximizeStiffness and MaximizeFrequency, and
            // only the three listed bound types pass.
            if (geometryConstraintType == GeometryConstraintType.BoundMaxMass ||
                geometryConstraintType == GeometryConstraintType.MaximumThickness ||
                geometryConstraintType == GeometryConstraintType.BoundMinThickness
                )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns true if solutionConstraintType is compatible with topoOptSettings and its current ObjectiveType
        /// Returns false if it isn't
        /// </summary>
        /// <param name="topoOptSettings"></param>
        /// <param name="solutionConstraintType"></param>
        /// <returns></returns>
        public bool IsCompatibleConstraint(ITopologyOptimizationData topoOptSettings, SolutionConstraintType solutionConstraintType)
        {
            // True when at least one analysis of the study accepts the type; a study with no
            // analyses accepts nothing.
            foreach (var solutionSet in topoOptSettings.SolutionSettings)
            {
                if (IsCompatibleConstraint(topoOptSettings, solutionSet.Key.SolutionType, solutionConstraintType))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true if solutionConstraintType is compatible with topoOptSettings and its current ObjectiveType
        /// Returns false if it isn't
        /// </summary>
        /// <param name="topoOptSettings"></param>
        /// <param name="solutionType"></param>
        /// <param name="solutionConstraint"></param>
        /// <returns></returns>
        public bool IsCompatibleConstraint(ITopologyOptimizationData topoOptSettings, SrSolutionType solutionType, SolutionConstraintData solutionConstraint)
        {
            // Resolves the constraint object to its type and applies the rule for that type and
            // analysis.
            var solutionConstraintType = SolutionConstraintData.GetTypeFromConstraintData(solutionConstraint);
            return IsCompatibleConstraint(topoOptSettings, solutionType, solutionConstraintType);
        }

        /// <summary>
        /// Returns true if solutionConstraintType is compatible with topoOptSettings and its current ObjectiveType
        /// Returns false if it isn't
        /// </summary>
        /// <param name="topoOptSettings"></param>
        /// <param name="solutionType"></param>
        /// <param name="solutionConstraintType"></param>
        /// <returns></returns>
        public bool IsCompatibleConstraint(ITopologyOptimizationData topoOptSettings, SrSolutionType solutionType, SolutionConstraintType solutionConstraintType)
        {
            // Solution constraints exist only for MinimizeVolume. PercentComplianceIncrease
            // applies to structural analyses and TargetFrequency to vibration analyses. Every
            // other pairing or objective is rejected.
            if (topoOptSettings.ObjectiveType == ObjectiveType.MinimizeVolume)
            {
                // Example: under MinimizeVolume, a nonlinear structural analysis accepts
                // PercentComplianceIncrease but rejects TargetFrequency.
                if (IsStructural(solutionType) && solutionConstraintType == SolutionConstraintType.PercentComplianceIncrease)
                {
                    return true;
                }
                if (solutionType == SrSolutionType.ModalSolutionType && solutionConstraintType == SolutionConstraintType.TargetFrequency)
                {
                    return true;
                }
                return false;
            }
            return false;
        }

        public void RemoveConstraint(ITopologyOptimizationData settings, IConstraintData constraintData)
        {
            // A geometry constraint is removed by comparing each entry with !=, and the list is
            // replaced even when nothing matched. A constraint of neither kind changes nothing and
            // triggers no update.
            GeometryConstraintData geomData = constraintData as GeometryConstraintData;
            if (geomData != null)
            {
                Set<GeometryConstraintData> geometryConstraints = new Set<GeometryConstraintData>();
                foreach (GeometryConstraintData val in settings.GeometryConstraints)
                {
                    if (val != geomData)
                    {
                        geometryConstraints.Add(val);
                    }
                }
                settings.GeometryConstraints = geometryConstraints.ToList();
                OnSettingsChanged(settings);
                return;
            }

            SolutionConstraintData solutionConstraintData = constraintData as SolutionConstraintData;
            if (solutionConstraintData != null)
            {
                ICollection<TopoOptSolutionSettingsData> newSolDefinition = new HashSet<TopoOptSolutionSettingsData>();
                // A solution constraint is stripped from every analysis that holds it, which
                // matters because defaults and SetConstraints can share one instance across
                // several analyses.
                foreach (var pair in settings.SolutionSettings)
                {
                    ICollection<SolutionConstraintData> solutionConstraints = new Set<SolutionConstraintData>();
                    foreach (SolutionConstraintData val in pair.Value.Constraints)
                    {
                        if (val != solutionConstraintData)
                        {
                            solutionConstraints.Add(val);
                        }
                    }
                    newSolDefinition.Add(TopoOptSolutionSettingsData.Create(pair.Key, solutionConstraints.ToList()));
                }

                settings.Definition.SolutionSettings = newSolDefinition.ToList();
                OnSettingsChanged(settings);
            }
        }

        public bool SetVolumeReduction(ITopologyOptimizationData settings, double value)
        {
            // Clamps to the range 0 to 1 before comparing, so 1.3 becomes 1 and -0.2 becomes 0.
            // When the clamped value equals the stored one by exact double comparison, it returns
            // false and raises nothing.
            if (value > 1d)
            {
                value = 1d;
            }
            if (value < 0d)
            {
                value = 0d;
            }
            if (settings.VolumeReduction == value)
            {
                return false;
            }
            settings.VolumeReduction = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetTargetVolume(ITopologyOptimizationData settings, double value)
        {
            // Only negative input is clamped, to 0, and there is no upper bound. The return value
            // tells whether a change was stored.
            if (value < 0d)
            {
                value = 0d;
            }
            if (settings.TargetVolume == value)
            {
                return false;
            }
            settings.TargetVolume = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetMaximumThickness(ITopologyOptimizationData settings, double value)
        {
            // Same pattern as the other numeric setters: negative values become 0, an unchanged
            // value returns false, and a stored change goes through OnSettingsChanged.
            if (value < 0d)
            {
                value = 0d;
            }
            if (settings.MaximumThickness == value)
            {
                return false;
            }
            settings.MaximumThickness = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetPullDirection(ITopologyOptimizationData settings, Direction value)
        {
            // Directions are compared with ==, so a value equal to the stored one returns false
            // and leaves the session untouched.
            if (settings.PullDirection == value)
            {
                return false;
            }
            settings.PullDirection = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetOneSidedPullDirection(ITopologyOptimizationData settings, Direction value)
        {
            // Same equality guard as SetPullDirection, applied to the one-sided direction.
            if (settings.OneSidedPullDirection == value)
            {
                return false;
            }
            settings.OneSidedPullDirection = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetInflationSize(ITopologyOptimizationData settings, double value)
        {
            if (value < 0d)
            {
                value = 0d;
            }
            if (settings.BCInflationSize == value)
            {
                return false;
            }
            settings.BCInflationSize = value;
            // Fires before the settings update, and also when the study is inactive, so listeners
            // learn of the new size even when the session is not refreshed.
            BcInflationSizeChanged?.Invoke(this, EventArgs.Empty);
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetComplianceIncrease(ITopologyOptimizationData settings, double value)
        {
            // Clamped at 0 from below only. The value is stored on the study even when it is
            // inactive, but only the active study updates the session.
            if (value < 0d)
            {
                value = 0d;
            }
            if (settings.ComplianceIncrease == value)
            {
                return false;
            }
            settings.ComplianceIncrease = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool SetTargetFrequency(ITopologyOptimizationData settings, double value)
        {
            // Same clamp and change test as the other numeric setters, applied to the target
            // frequency.
            if (value < 0d)
            {
                value = 0d;
            }
            if (settings.TargetFrequency == value)
            {
                return false;
            }
            settings.TargetFrequency = value;
            OnSettingsChanged(settings);
            return true;
        }

        public bool ExcludeBodies(ITopologyOptimizationData settings, IEnumerable<IEvaluation> excludedBodies)
        {
            // Acts only if at least one given body is not already excluded. The study's data is
            // updated first, then the helper, then the settings update runs.
            if (excludedBodies.Except(settings.ExcludedBodies).Any())
            {
                settings.ExcludeBodies(excludedBodies);
                ApolloTopologyOptimizationHelper.ExcludeBodies(settings, excludedBodies);
                OnSettingsChanged(settings);
                return true;
            }
            return false;
        }

        public bool IncludeBodies(ITopologyOptimizationData settings, IEnumerable<IEvaluation> includedBodies)
        {
            // Acts only if at least one given body is currently excluded; the whole given set is
            // then passed on, including bodies that were never excluded.
            if (settings.ExcludedBodies.Intersect(includedBodies).Any())
            {
                settings.IncludeBodies(includedBodies);
                ApolloTopologyOptimizationHelper.IncludeBodies(settings, includedBodies);
                OnSettingsChanged(settings);
                return true;
            }
            return false;
        }

        public bool IncludeAllBodies(ITopologyOptimizationData settings)
        {
            // Always reports a change and always runs the settings update, even when no body was
            // excluded.
            settings.IncludeAllBodies();
            ApolloTopologyOptimizationHelper.IncludeAllBodies(settings);
            OnSettingsChanged(settings);
            return true;
        }
        #endregion
        /// <summary>
        /// Lists the three analysis types the compatibility checks recognize: linear structural,
        /// nonlinear structural and modal.
        /// </summary>
        public static ICollection<SrSolutionType> SupportedSolutionTypes = new Set<SrSolutionType>() { SrSolutionType.StructuralSolutionType, SrSolutionType.NonLinearStructural, SrSolutionType.ModalSolutionType };
    }
}
