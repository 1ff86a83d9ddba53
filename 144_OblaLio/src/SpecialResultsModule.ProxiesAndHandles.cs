/*
 * Keeps the module's visualization-tool proxies in step with the tool data stored under the
 * current solution, and creates, deletes and re-syncs that tool data through session commands.
 * UpdateProxies is the centre: it prunes proxies whose data is gone, rebuilds the per-type proxy
 * sets in allToolProxies, adds proxies for data that has none, picks an active proxy per type and
 * then raises VisToolProxiesUpdated. Creation and deletion go through
 * Session.Current.ExecuteCommand, each wrapping its work in a Task under a named command.
 * Streamline, particle and LIC proxies also own a handle group, which UpdateProxies rebuilds from
 * the helper methods at the end of the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using ApolloAdapter;
using Unity;
using OblaLio.Geometry;
using OblaLio.Live.Handles;
using OblaLio.Properties;
using OblaLio.SpecialResultsFoundation;
using OblaLio.UserInterface;
using OblaLio.VisualizationTool;

namespace OblaLio
{
    internal partial class SpecialResultsModule : BaseModule, ISpecialResultsModule
    {
        #region Tool Proxies Methods
        /// <summary>
        /// Disposes every proxy of every type, empties each per-type collection, then empties the
        /// dictionary itself, so afterwards no proxy remains registered under any type.
        /// </summary>
        internal void ClearSrProxies()
        {
            foreach (var kvp in this.allToolProxies)
            {
                foreach (var proxy in kvp.Value)
                {
                    proxy.Dispose();
                }

                kvp.Value.Clear();
            }

            this.allToolProxies.Clear();
        }
        #endregion

        #region Tool/Handle Data Methods
        /// <summary>
        /// The command name only labels the command; the deletion itself is done by
        /// DeleteAllSrVisToolsImpl inside the task. Types without their own name fall back to the
        /// generic delete-handle name.
        /// </summary>
        internal void DeleteAllSrVisTools(VisualizationToolType toolType)
        {
            string tip = Resources.DeleteHandleCommandName;
            switch (toolType)
            {
                case VisualizationToolType.Streamline: tip = Resources.DeleteAllStreamlinesCommandName;
                    break;
                case VisualizationToolType.Particle: tip = Resources.DeleteAllEmittersCommandName;
                    break;
                case VisualizationToolType.LIC: tip = Resources.DeleteAllLICsCommandName;
                    break;
                default: break;
            }
            Session.Current.ExecuteCommand(tip, new Task(()=> this.DeleteAllSrVisToolsImpl(toolType)));
        }

        /// <summary>
        /// Runs the per-type deletion for every value of VisualizationToolType inside one command,
        /// rather than issuing one command per type.
        /// </summary>
        internal void DeleteAllSrHandleData()
        {
            Session.Current.ExecuteCommand(Resources.DeleteAllHandlesCommandName,
                                           new Task(() =>
                                                    {
                                                        foreach (VisualizationToolType toolType in
                                                            Enum.GetValues(typeof (VisualizationToolType)))
                                                        {
                                                            this.DeleteAllSrVisToolsImpl(toolType);
                                                        }
                                                    }));
        }

        /// <summary>
        /// Walks only the tool data directly under SolutionManager.CurrentSolution and acts for
        /// just three types: streamlines, particle emitters and LICs. Any other toolType matches
        /// nothing in the switch, so the call deletes nothing.
        /// </summary>
        internal void DeleteAllSrVisToolsImpl(VisualizationToolType toolType)
        {
            foreach (ISrVisualizationToolData toolData in SolutionManager.CurrentSolution.GetChildren<ISrVisualizationToolData>())
            {
                switch (toolType)
                {
                    case VisualizationToolType.Streamline:
                        var streamlineData = toolData as ISrStreamlineToolData;
                        if (streamlineData != null) { ((IEvaluation)streamlineData).Delete(); }
                        break;
                    case VisualizationToolType.Particle:
                        var particleData = toolData as ISrParticleToolData;
                        // Only emitters are deleted; a non-emitter particle tool survives a
                        // delete-all of particles.
                        if (particleData != null && particleData.IsEmitter) { ((IEvaluation)particleData).Delete(); }
                        break;
                    case VisualizationToolType.LIC:
                        var licData = toolData as ISrLICToolData;
                        if (licData != null) { ((IEvaluation)licData).Delete(); }
                        break;
                    default: break;
                }
            }
        }

        /// <summary>
        /// Picks a result type for the tool data in two ways. If the UI's current result is among
        /// the available results, that type wins. Otherwise the first available type is used, but
        /// only when the tool's current type is no longer available. With no available results, or
        /// when the choice equals the current type, nothing changes. Example: available types are A
        /// and B, the UI result is unset and the tool shows C, so the tool switches to A.
        /// </summary>
        internal void SyncResultToolDataWithUiResult(ISrResultData resultData)
        {
            ResultType? newResultType = null;
            var availableResultTypes = ApolloResultMetadata.GetAvailableResults();
            var availableResults = availableResultTypes.Select(r => r.Type);
            var uiResult = ApolloResultMetadata.UiResult;
            // Contains here compares result metadata objects, while availableResults holds only
            // their types.
            if (uiResult != null && availableResultTypes.Contains(uiResult))
            {
                newResultType = uiResult.Type;
            }
            else if (availableResults.Any() && !availableResults.Contains((ResultType)resultData.ResultType))
            {
                newResultType = availableResults.First();
            }
            // The component is reset only when the type actually changes, so a user's component
            // choice survives repeated syncs of the same type.
            if (newResultType != null && (int)newResultType.Value != resultData.ResultType)
            {
                resultData.ResultType = (int)newResultType.Value;
                // Maps the adapter's default component onto the visualization tool's enum: X stays
                // X, and every other default becomes SUM.
                resultData.Component = SrResult.GetDefaultComponent(newResultType.Value) == ApolloAdapter.ComponentType.X ? VisualizationTool.ScComponentType.X : VisualizationTool.ScComponentType.SUM;
            }
        }

        #endregion

        #region Update Proxies

        /// <summary>
        /// Reentry guard for UpdateProxies, checked at the top of that method.
        /// </summary>
        internal Flag UpdatingVisToolProxies { get; set; }
        
        /// <summary>
        /// Works in four steps. It drops proxies whose tool data is no longer alive, rebuilds the
        /// per-type proxy sets and recreates handle groups, creates proxies for live tool data that
        /// has none, and activates one new proxy per type when none of that type's new proxies is
        /// active. The event at the end is raised only when the body runs to completion. The
        /// reentry return, a null solution and a pause all leave before it.
        /// </summary>
        internal void UpdateProxies()
        {
            if (UpdatingVisToolProxies)
                return;
            // The body runs in a SetFlag scope on the same flag. With the early return above, this
            // keeps nested calls made during the rebuild from starting another pass.
            using (new SetFlag(UpdatingVisToolProxies, true, true))
            {
                var solution = SolutionManager.CurrentSolution;
                if (solution == null)
                {
                    // With no current solution, every proxy is disposed. No new ones are built and
                    // no update event is raised.
                    this.ClearSrProxies();
                    return;
                }

                // Checked after the null-solution case, so clearing still happens while updates
                // are paused.
                if (pauseUpdateProxies) return;

                // The proxy sets start as null and become a set only when the first live proxy of
                // that type is met. That lets the rewrite after the loop tell an emptied type (its
                // key is removed) from a populated one.
                var deadProxies = new HashSet<IVisualizationToolProxy>();
                ICollection<IVisualizationToolProxy> resultsToolProxies = null;
                // The *ToolDataAdded sets record which tool data already has a live proxy. The
                // creation loop below uses them to avoid making a second proxy for the same data.
                ICollection<ISrVisualizationToolData> resultsToolDataAdded = new HashSet<ISrVisualizationToolData>();
                ICollection<IVisualizationToolProxy> streamlinesToolProxies = null;
                ICollection<ISrVisualizationToolData> streamlinesToolDataAdded = new HashSet<ISrVisualizationToolData>();
                ICollection<IVisualizationToolProxy> particlesToolProxies = null;
                ICollection<ISrVisualizationToolData> particlesToolDataAdded = new HashSet<ISrVisualizationToolData>();
                ICollection<IVisualizationToolProxy> licToolProxies = null;
                ICollection<ISrVisualizationToolData> licToolDataAdded = new HashSet<ISrVisualizationToolData>();
                ICollection<IVisualizationToolProxy> deformationToolProxies = null;
                ICollection<ISrVisualizationToolData> deformationToolDataAdded = new HashSet<ISrVisualizationToolData>();
                ICollection<IVisualizationToolProxy> vectorsToolProxies = null;
                ICollection<ISrVisualizationToolData> vectorsToolDataAdded = new HashSet<ISrVisualizationToolData>();

                foreach(var toolsByType in this.allToolProxies)
                {
                    foreach (var proxy in toolsByType.Value)
                    {
                        var hasVisToolDataProxy = proxy as IHasVisToolData;
                        // Dead proxies are collected here and disposed only after the dictionary
                        // has been rewritten, so the enumeration of allToolProxies is never
                        // modified in place.
                        if (!hasVisToolDataProxy.ToolData.IsAlive()) { deadProxies.Add(proxy); continue; }
                        if (toolsByType.Key == VisualizationToolType.Result)
                        {
                            if(resultsToolProxies == null)
                            {
                                resultsToolProxies = new HashSet<IVisualizationToolProxy>();
                            }

                            // Existing result tools are re-synced on every pass, so a change of
                            // the UI result type reaches tools that already have proxies.
                            SyncResultToolDataWithUiResult(hasVisToolDataProxy.ToolData as ISrResultData);
                            resultsToolProxies.Add(proxy);
                            resultsToolDataAdded.Add(hasVisToolDataProxy.ToolData as ISrVisualizationToolData);
                        }
                        if (toolsByType.Key == VisualizationToolType.Streamline)
                        {
                            if (streamlinesToolProxies == null)
                            {
                                streamlinesToolProxies = new HashSet<IVisualizationToolProxy>();
                            }
                            // A streamline proxy's handle group is always thrown away and rebuilt,
                            // even when it had none before.
                            if (proxy.HandleGroup != null) { proxy.HandleGroup.Dispose(); }
                            proxy.HandleGroup = AddStreamlineHandle(proxy);
                            streamlinesToolProxies.Add(proxy);
                            streamlinesToolDataAdded.Add(hasVisToolDataProxy.ToolData as ISrVisualizationToolData);
                        }
                        if (toolsByType.Key == VisualizationToolType.Particle)
                        {
                            if (particlesToolProxies == null)
                            {
                                particlesToolProxies = new HashSet<IVisualizationToolProxy>();
                            }
                            // Unlike streamlines and LICs, a particle proxy gets a new handle
                            // group only if it already had one. Proxies without a group stay
                            // without one.
                            if (proxy.HandleGroup != null)
                            {
                                proxy.HandleGroup.Dispose();
                                proxy.HandleGroup = AddParticleHandle(proxy);
                            }
                            particlesToolProxies.Add(proxy);
                            particlesToolDataAdded.Add(hasVisToolDataProxy.ToolData as ISrVisualizationToolData);

                        }
                        if (toolsByType.Key == VisualizationToolType.Vector)
                        {
                            if (vectorsToolProxies == null)
                            {
                                vectorsToolProxies = new HashSet<IVisualizationToolProxy>();
                            }
                            vectorsToolProxies.Add(proxy);
                            vectorsToolDataAdded.Add(hasVisToolDataProxy.ToolData as ISrVisualizationToolData);
                        }
                        if (toolsByType.Key == VisualizationToolType.LIC)
                        {
                            if (licToolProxies == null)
                            {
                                licToolProxies = new HashSet<IVisualizationToolProxy>();
                            }
                            // Rebuilt unconditionally, as for streamlines.
                            if (proxy.HandleGroup != null) { proxy.HandleGroup.Dispose(); }
                            proxy.HandleGroup = AddLICHandle(proxy);
                            licToolProxies.Add(proxy);
                            licToolDataAdded.Add(hasVisToolDataProxy.ToolData as ISrVisualizationToolData);
                        }
                        if (toolsByType.Key == VisualizationToolType.DynamicDeformation)
                        {
                            if (deformationToolProxies == null)
                            {
                                deformationToolProxies = new HashSet<IVisualizationToolProxy>();
                            }
                            deformationToolProxies.Add(proxy);
                            deformationToolDataAdded.Add(hasVisToolDataProxy.ToolData as ISrVisualizationToolData);
                        }
                    }
                }

                // Each of the six handled types is either replaced by its rebuilt set of live
                // proxies or removed when none survived. Keys of any other type are left
                // untouched.
                if (resultsToolProxies != null) { this.allToolProxies[VisualizationToolType.Result] = resultsToolProxies; }
                else { this.allToolProxies.Remove(VisualizationToolType.Result); }
                if (streamlinesToolProxies != null) { this.allToolProxies[VisualizationToolType.Streamline] = streamlinesToolProxies; }
                else { this.allToolProxies.Remove(VisualizationToolType.Streamline); }
                if (particlesToolProxies != null) { this.allToolProxies[VisualizationToolType.Particle] = particlesToolProxies; }
                else { this.allToolProxies.Remove(VisualizationToolType.Particle); }
                if (vectorsToolProxies != null) { this.allToolProxies[VisualizationToolType.Vector] = vectorsToolProxies; }
                else { this.allToolProxies.Remove(VisualizationToolType.Vector); }
                if (licToolProxies != null) { this.allToolProxies[VisualizationToolType.LIC] = licToolProxies; }
                else { this.allToolProxies.Remove(VisualizationToolType.LIC); }
                if (deformationToolProxies != null) { this.allToolProxies[VisualizationToolType.DynamicDeformation] = deformationToolProxies; }
                else { this.allToolProxies.Remove(VisualizationToolType.DynamicDeformation); }

                // Disposed here only after the dead proxies were left out of the rebuilt sets, so
                // the dictionary no longer refers to them.
                if (deadProxies.Count > 0)
                {
                    foreach (var proxy in deadProxies)
                    {
                        proxy.Dispose();
                    }
                }

                // Holds only proxies created in this pass, grouped by type. The activation step
                // below looks at these and not at proxies that already existed.
                IDictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>> newProxies = new Dictionary<VisualizationToolType, ICollection<IVisualizationToolProxy>>();
                
                ISpecialResultsSolution parentSolution = solution;
                ISpecialResultsLoadCase loadCase;
                // For a load-case solution, tool data is read from the load case's primary
                // solution, so every load case shares the primary solution's tools. The current
                // solution is used directly otherwise.
                if (SpecialResultsLoadCase.IsLoadCase(parentSolution.Parent, parentSolution, out loadCase))
                {
                    parentSolution = loadCase.GetPrimaryLoadCaseSolution();
                }

                // Each branch sets visType before the duplicate check, then skips data that
                // already has a proxy. Tool data of a kind not listed falls to the final else and
                // gets no proxy.
                foreach (var toolData in parentSolution.GetChildren<ISrVisualizationToolData>())
                {
                    if (!toolData.IsAlive()) continue;

                    IVisualizationToolProxy addedProxy;
                    VisualizationToolType visType;
                    if (toolData is ISrResultData)
                    {
                        visType = VisualizationToolType.Result;
                        if (resultsToolDataAdded.Contains(toolData)) continue;

                        var resultToolData = toolData as ISrResultData;
                        // A new result proxy is synced before it is built, so it starts from the
                        // UI's result type.
                        SyncResultToolDataWithUiResult(resultToolData);
                        addedProxy = new ResultProxy(resultToolData);
                    }
                    else if (toolData is ISrStreamlineToolData) 
                    {
                        visType = VisualizationToolType.Streamline;
                        if (streamlinesToolDataAdded.Contains(toolData)) continue;

                        addedProxy = new StreamlineToolProxy(toolData as IStreamlineToolData, toolData.Context.Document);
                    }
                    else if (toolData is ISrParticleToolData) 
                    {
                        visType = VisualizationToolType.Particle;
                        if (particlesToolDataAdded.Contains(toolData)) continue;
                        addedProxy = new ParticleToolProxy(toolData as ISrParticleToolData);
                    }
                    else if (toolData is ISrVectorToolData)
                    {
                        visType = VisualizationToolType.Vector;
                        if (vectorsToolDataAdded.Contains(toolData)) continue;
                        addedProxy = new VectorToolProxy(toolData as ISrVectorToolData);
                    }
                    else if (toolData is ISrLICToolData)
                    {
                        visType = VisualizationToolType.LIC;
                        if (licToolDataAdded.Contains(toolData)) continue;
                        addedProxy = new LICToolProxy(toolData as ISrLICToolData);
                    }
                    else if (toolData is ISrSurfaceAnimationToolData)
                    {
                        visType = VisualizationToolType.DynamicDeformation;
                        if (deformationToolDataAdded.Contains(toolData)) continue;
                        addedProxy = new SurfaceAnimationToolProxy(toolData as ISrSurfaceAnimationToolData);
                    }
                    else { continue; }

                    // AddSrProxy registers the proxy with the module; newProxies is only the local
                    // record used for activation.
                    AddSrProxy(addedProxy);
                    if (newProxies.ContainsKey(visType)) { newProxies[visType].Add(addedProxy); }
                    else { newProxies.Add(visType, new List<IVisualizationToolProxy>() { addedProxy }); }
                }

                foreach (var kvp in newProxies)
                {
                    // Activation happens only when none of the new proxies of a type is active.
                    // Example: three new streamline proxies, none active, so the last one created
                    // becomes active.
                    if (!kvp.Value.Any(p=>p.IsActive))
                    {
                        if (kvp.Key == VisualizationToolType.Particle)
                        {
                            // For particles, a non-emitter proxy is preferred over emitters. The
                            // cast assumes every proxy in the particle group implements
                            // IParticleToolProxy.
                            IVisualizationToolProxy particleProxy = kvp.Value.FirstOrDefault(p => !((IParticleToolProxy)p).IsEmitter);
                            if (particleProxy != null)
                            {
                                particleProxy.IsActive = true;
                                continue;
                            }
                        }

                        // The last proxy added for that type, in the parent solution's child
                        // order.
                        IVisualizationToolProxy toSelect = kvp.Value.LastOrDefault();
                        if (toSelect != null) { toSelect.IsActive = true; }
                    }
                }
   
                // Called once after all proxies are settled, so transparency is worked out over
                // the final set.
                VisToolProxy.UpdateTransparency();
            }
            OnVisToolProxiesUpdated();
        }

        /// <summary>
        /// Reads the event once for the null check and again for the call. The handler list is
        /// therefore not captured before it is checked.
        /// </summary>
        private void OnVisToolProxiesUpdated()
        {
            if (VisToolProxiesUpdated != null)
                VisToolProxiesUpdated(this, EventArgs.Empty);
        }

#endregion

        #region SR Visualization Tools Data
        /// <summary>
        /// Creates a streamline tool at up to five inlet frames. The check runs before the
        /// increment, so counter takes the values 0 through 4 and the sixth frame breaks the loop.
        /// Returns true if at least one creation was issued. The out set is allocated but never
        /// filled here.
        /// </summary>
        internal bool AddStreamlinesToAllInlets(bool showAfterCreate, out ICollection<ISrVisualizationToolData> data)
        {
            int counter = 0;
            var updated = false;
            data = new HashSet<ISrVisualizationToolData>();
            foreach (var colorDataAndFrame in StreamlineToolProxy.GetAllInletFrames())
            {
                // Example: with seven inlet frames, frames one to five are used and the loop stops
                // at the sixth.
                if (counter > 4) break;
                counter++;
                this.CreateToolDataEval(SolutionManager.CurrentSolution,
                    colorDataAndFrame.Item1, colorDataAndFrame.Item2, VisualizationToolType.Streamline, showAfterCreate);
                updated = true;
            }
            return updated;
        }

        /// <summary>
        /// A tool of the given type, shown once created (as the callers that say so ask).
        /// </summary>
        internal ISrVisualizationToolData CreateToolDataEval(ISpecialResultsSolution parentSolution, IFrame initialFrame, Box firstRefBBox,
            VisualizationToolType toolType)
        {
            return CreateToolDataEval(parentSolution, initialFrame, firstRefBBox, toolType, true);
        }

        /// <summary>
        /// The solution's result tool (the first visualization tool a new solution gets), shown once created.
        /// </summary>
        internal ISrVisualizationToolData CreateToolDataEval(ISpecialResultsSolution parentSolution, IFrame initialFrame, Box firstRefBBox)
        {
            return CreateToolDataEval(parentSolution, initialFrame, firstRefBBox, VisualizationToolType.Result, true);
        }

        /// <summary>
        /// Returns existing data for the singleton kinds: the first result tool, the first
        /// non-emitter particle tool and the first surface animation tool. All other cases issue a
        /// command whose task creates the data and sets its visibility. The value returned comes
        /// from that task, so it is non-null only if ExecuteCommand has already run the task when
        /// it returns.
        /// </summary>
        internal ISrVisualizationToolData CreateToolDataEval(ISpecialResultsSolution parentSolution, IFrame initialFrame, Box firstRefBBox,
            VisualizationToolType toolType, bool showAfterCreate)
        {
            ISrVisualizationToolData toolData = null;
            switch (toolType)
            {
                case VisualizationToolType.Result:
                    ISrResultData resultData = parentSolution.GetChildren<ISrResultData>().FirstOrDefault();
                    if (resultData != null) { return resultData; }
                    Session.Current.ExecuteCommand(Resources.ShowResultsCommandName,
                        new Task(() =>
                        {
                            // The type checks below run in sequence and each match overwrites
                            // options, so the last one wins. Example: a solution that counts as
                            // both thermal and structural ends with DefaultStructural.
                            // Options.Value requires that at least one check matched.
                            SrResultsDataOptions? options = null;
                            if (SolutionManager.IsFluidSolution(parentSolution))
                            {
                                // For fluid solutions, an enclosure-free body set gets the
                                // internal-fluid defaults and anything else the external-fluid
                                // defaults.
                                if (BodyManagerHelper.HasNoEnclosure(parentSolution.Bodies))
                                {
                                    options = SrResultsDataOptions.DefaultInternalFluid;
                                }
                                else
                                {
                                    options = SrResultsDataOptions.DefaultExternalFluid;
                                }
                            }
                            if (SolutionManager.IsElectricalConductionSolution(parentSolution))
                            {
                                options = SrResultsDataOptions.DefaultElectrical;
                            }

                            if (SolutionManager.IsThermalSolution(parentSolution))
                            {
                                options =  SrResultsDataOptions.DefaultThermal;
                            }

                            if (SolutionManager.IsStructuralSolution(parentSolution) || SolutionManager.IsModalSolution(parentSolution))
                            {
                                options = SrResultsDataOptions.DefaultStructural;
                            }

                            toolData = SrResultData.Create(parentSolution, initialFrame, options.Value);
                            toolData.Visible = showAfterCreate;
                        }));
                    break;

                case VisualizationToolType.Streamline:
                    double rX = 0;
                    double rY = 0;
                    // The new streamline copies the active streamline's radii, so consecutive
                    // tools match in size.
                    var activeProxy = this.ActiveStreamlineProxy;
                    if (activeProxy != null)
                    {
                        var streamlineToolData = activeProxy.ToolData as ISrStreamlineToolData;
                        rX = streamlineToolData.Rx;
                        rY = streamlineToolData.Ry;
                    }
                    else
                    {
                        // Without an active streamline, the radius comes from the reference box: a
                        // quarter of its diameter when the active body manager has no enclosure,
                        // an eighth otherwise. An empty box falls back to 5% of the active view's
                        // scene diameter. Example: a diameter of 8 gives 2 or 1, and an empty box
                        // with a scene diameter of 10 gives 0.5.
                        double dim = !firstRefBBox.IsEmpty
                                        ? SrBodyManagerHelper.ActiveBodyManager.HasNoEnclosure()
                                            ? firstRefBBox.Diameter/4
                                            : firstRefBBox.Diameter/8
                                        : InteractionWindow.ActiveWindow.ActiveView.SceneBox.Diameter*0.05;
                        rY = rX = dim;
                    }
                    Session.Current.ExecuteCommand(Resources.ShowStreamlinesCommandName,
                        new Task(() =>
                        {
                            var options = SrStreamlineToolDataOptions.Default;
                            options.Rx = rX;
                            options.Ry = rY;
                            toolData = SrStreamlineToolData.Create(parentSolution, initialFrame,options);
                            toolData.Visible = showAfterCreate;
                        }));
                    break;

                case VisualizationToolType.Particle:
                    // A frame means an emitter placed at that frame. A null frame means the
                    // solution-wide particle tool, and at most one of those is created through
                    // this path.
                    var isEmitter = initialFrame != null;
                    if (!isEmitter)
                    {
                        var existingParticleData = parentSolution.GetChildren<ISrParticleToolData>().FirstOrDefault(d => !d.IsEmitter);
                        if (existingParticleData != null) return existingParticleData;
                    }
                    Session.Current.ExecuteCommand(Resources.ShowParticlesCommandName,
                        new Task(() =>
                        {
                            var opts = SrParticleToolDataOptions.Default;
                            opts.IsEmitter = isEmitter;
                            if(isEmitter)
                            {
                                bool calcRadius= true;
                                // An emitter takes its radius from the active particle proxy only
                                // when that proxy is itself an emitter.
                                var proxy = ActiveParticleProxy;
                                if (proxy != null)
                                {
                                    var particleToolData = proxy.ToolData as ISrParticleToolData;
                                    if (particleToolData.IsEmitter)
                                    {
                                        opts.EmitterRadius = particleToolData.EmitterRadius;
                                        calcRadius = false;
                                    }
                                }

                                if (calcRadius)
                                {
                                    var d = InteractionWindow.ActiveWindow.ActiveView.SceneBox.Diameter;
                                    // Fallback radius is 2% of the scene diameter. Example: a
                                    // diameter of 50 gives a radius of 1.
                                    opts.EmitterRadius = d * 0.02;
                                }
                            }
                            toolData = SrParticleToolData.Create(parentSolution, initialFrame, opts);
                            toolData.Visible = showAfterCreate;
                        }));
                    break;
                case VisualizationToolType.Vector:
                    Session.Current.ExecuteCommand(Resources.ShowVectorsCommandName,
                        new Task(() =>
                        {
                            var opts = SrVectorToolDataOptions.Default;
                            toolData = SrVectorToolData.Create(parentSolution, opts);
                            toolData.Visible = showAfterCreate;
                        }));
                    break;
                case VisualizationToolType.LIC:
                    Session.Current.ExecuteCommand(Resources.ShowLICCommandName,
                        new Task(() =>
                        {
                            // The LIC tool is sized from the active body manager's cached total
                            // bounding box. Visible is not assigned in this branch, so
                            // showAfterCreate has no effect here.
                            toolData = SrLICToolData.Create(parentSolution, initialFrame, SrBodyManagerHelper.ActiveBodyManager.CachedTotalBoundingBox);
                        }));
                    break;

                case VisualizationToolType.DynamicDeformation:
                    ISrSurfaceAnimationToolData surfaceAnimationToolData =
                        parentSolution.GetChildren<ISrSurfaceAnimationToolData>().FirstOrDefault();
                    if (surfaceAnimationToolData != null) { return surfaceAnimationToolData; }
                    Session.Current.ExecuteCommand(Resources.ShowDeformationCommandName,
                        new Task(() =>
                        {
                            // Modal solutions get the modal animation defaults and every other
                            // solution type gets the structural ones.
                            var opts = parentSolution.SolutionType == SrSolutionType.ModalSolutionType ?
                                      SrSurfaceAnimationToolDataOptions.ModalDefault :
                                      SrSurfaceAnimationToolDataOptions.StructuralDefault;
                            toolData = SrSurfaceAnimationToolData.Create
                               (parentSolution, opts);
                            toolData.Visible = showAfterCreate;
                        }));
                    break;
                case VisualizationToolType.None:
                    default:
                    // None and unknown types create nothing and return null without issuing a
                    // command.
                    return null;
            }
            return toolData;
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// Builds the streamline handle group from the streamline preset. The main-handle callbacks
        /// move the tool, the auxiliary-handle callbacks scale it, and mouse-up goes to the shared
        /// handle_MouseUp.
        /// </summary>
        private ISpecialResultsHandleGroup AddStreamlineHandle(IVisualizationToolProxy proxy)
        {
            var groupConfig = SpecialResultsMoveHandleGroupConfig.SrStreamlines;
            groupConfig.HandleBeforeDragged = streamlinesHandle_HandleBeforeDragged;
            groupConfig.HandleDragged = streamlinesHandle_Dragged;
            groupConfig.HandleMouseOperationCompleted = streamlinesHandle_HandleMouseOperationCompleted;
            groupConfig.HandleMouseOperationAborted = streamlinesHandle_MouseOperationAborted;

            groupConfig.AuxHandleDragStarted = streamlinesHandle_ScaleDragStarted;
            groupConfig.AuxHandleDragged = streamlinesHandle_ScaleDragged;
            groupConfig.AuxHandleMouseOperationCompleted = streamlinesHandle_ScaleMouseOperationCompleted;
            groupConfig.AuxHandleMouseOperationAborted = streamlinesHandle_ScaleMouseOperationAborted;
            groupConfig.MouseUp = handle_MouseUp;
            return new SpecialResultsHandleGroup(proxy, groupConfig);
        }


        /// <summary>
        /// Same wiring as the streamline group, with the particle preset and particle callbacks.
        /// </summary>
        private ISpecialResultsHandleGroup AddParticleHandle(IVisualizationToolProxy proxy)
        {
            var groupConfig = SpecialResultsMoveHandleGroupConfig.SrParticles;
            groupConfig.HandleBeforeDragged = particlesHandle_HandleBeforeDragged;
            groupConfig.HandleDragged = particlesHandle_Dragged;
            groupConfig.HandleMouseOperationCompleted = particlesHandle_HandleMouseOperationCompleted;
            groupConfig.HandleMouseOperationAborted = particlesHandle_MouseOperationAborted;

            groupConfig.AuxHandleDragStarted = particlesHandle_ScaleDragStarted;
            groupConfig.AuxHandleDragged = particlesHandle_ScaleDragged;
            groupConfig.AuxHandleMouseOperationCompleted = particlesHandle_ScaleMouseOperationCompleted;
            groupConfig.AuxHandleMouseOperationAborted = particlesHandle_ScaleMouseOperationAborted;
            groupConfig.MouseUp = handle_MouseUp;
            return new SpecialResultsHandleGroup(proxy, groupConfig);
        }

        /// <summary>
        /// Same pattern with the LIC preset. Unlike the other two, no auxiliary
        /// mouse-operation-completed callback is assigned.
        /// </summary>
        private ISpecialResultsHandleGroup AddLICHandle(IVisualizationToolProxy proxy)
        {
            var groupConfig = SpecialResultsMoveHandleGroupConfig.SrLIC;
            groupConfig.HandleBeforeDragged = LICHandle_HandleBeforeDragged;
            groupConfig.HandleDragged = LICHandle_Dragged;
            groupConfig.HandleMouseOperationCompleted = LICHandle_HandleMouseOperationCompleted;
            groupConfig.HandleMouseOperationAborted = LICHandle_MouseOperationAborted;

            groupConfig.AuxHandleDragStarted = LICHandle_ScaleDragStarted;
            groupConfig.AuxHandleDragged = LIC_ScaleDragged;
            groupConfig.AuxHandleMouseOperationAborted = LICHandle_ScaleMouseOperationAborted;
            groupConfig.MouseUp = handle_MouseUp;
            return new SpecialResultsHandleGroup(proxy, groupConfig);
        }

        /// <summary>
        /// Shared by every handle group. While handleDragged is set, handleProxy is kept; otherwise
        /// a plain click-release clears it.
        /// </summary>
        private void handle_MouseUp(object sender, EventArgs e)
        {
            if (handleDragged) return;
            handleProxy = null;
        }
        #endregion
    }
}
