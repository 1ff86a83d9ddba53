using SyreNor.Properties;
using SyreNor.TransferObjects;
using OblaLio.Api.V23;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SyreNor.Utilities
{
    /// <summary>
    /// Handles parameter updates for the imported assembly, with and without replay mode,
    /// and tracks the update states of its bodies, beams, meshes and components.
    /// </summary>
    internal class ParameterUpdateManager
    {
        public ParameterUpdateManager(TransferManager transferManager)
        {
            _transferManager = transferManager;
            _standardBodyStates = new Dictionary<OblaLio.Api.V23.IDesignBody, OblaLio.Api.V23.UpdateState>();
            _beamBodyStates = new Dictionary<OblaLio.Api.V23.IBeam, OblaLio.Api.V23.UpdateState>();
            _meshBodyStates = new Dictionary<OblaLio.Api.V23.IDesignMesh, OblaLio.Api.V23.UpdateState>();
            _componentStates = new Dictionary<OblaLio.Api.V23.IComponent, OblaLio.Api.V23.UpdateState>();
            _extractionBodies = new List<OblaLio.Api.V23.IDesignBody>();
            _enclosureBodies = new List<OblaLio.Api.V23.IDesignBody>();
        }

        /// <summary>
        /// Needs to be called right after the part containing the imported data has been created in OblaLio.
        /// Initializes internal states so that it can be determined during export from OblaLio whether or not the model has changed.
        /// Does a deep walk through the entire component tree for the part
        /// </summary>
        /// <param name="rootPart"></param>
        public void InitializeUpdateStates(IPart rootPart)
        {
            // The root part is added after its children, so it is the last part walked.
            List<IPart> totalPartList = PartUtilities.GetTotalChildParts(rootPart, true);
            totalPartList.Add(rootPart);

            foreach (IPart part in totalPartList)
            {
                // Body update state
                foreach (IDesignBody designBody in part.Bodies)
                {
                    // The first recorded state of an object is kept; calling this again does not
                    // overwrite earlier baselines.
                    if (!_standardBodyStates.ContainsKey(designBody))
                    {
                        _standardBodyStates.Add(designBody, designBody.Master.UpdateState);
                    }
                    if (designBody.Master.VolumeExtraction != null && !_extractionBodies.Contains(designBody))
                    {
                        _extractionBodies.Add(designBody);
                    }
                    if (designBody.Master.Enclosure != null && !_enclosureBodies.Contains(designBody))
                    {
                        _enclosureBodies.Add(designBody);
                    }
                }

                // Beam body update state
                foreach (IBeam beamBody in part.Beams)
                {
                    if (!_beamBodyStates.ContainsKey(beamBody))
                    {
                        _beamBodyStates.Add(beamBody, beamBody.Master.UpdateState);
                    }
                }

                // Mesh body update state
                foreach (IDesignMesh meshBody in part.Meshes)
                {
                    if (!_meshBodyStates.ContainsKey(meshBody))
                    {
                        _meshBodyStates.Add(meshBody, meshBody.Master.UpdateState);
                    }
                }

                // components
                IComponent component = part.Parent as IComponent;
                // Only parts that sit under a component record a component state.
                if (component != null)
                {
                    if (!_componentStates.ContainsKey(component))
                    {
                        _componentStates.Add(component, component.Master.UpdateState);
                    }
                }
            }
        }

        /// <summary>
        /// Checks if a design module was changed at any level of the OblaLio component tree.
        /// Compares the OblaLio update state of .Meshes, .Beams, .Bodies, and .Components within the parent.
        /// </summary>
        public bool EvaluateUpdateState(IPart part)
        {
            // use the known states for this file and check against the provided states during export
            foreach (IDesignBody designBody in part.Bodies)
            {
                UpdateState prevUpdateState;

                // Objects that were not recorded at initialization are ignored, so newly added
                // objects do not count as changes.
                if (_standardBodyStates.TryGetValue(designBody, out prevUpdateState))
                {
                    if (designBody.Master.UpdateState != prevUpdateState)
                    {
                        return true;
                    }
                }
            }

            foreach (IBeam beamBody in part.Beams)
            {
                UpdateState prevUpdateState;

                if (_beamBodyStates.TryGetValue(beamBody, out prevUpdateState))
                {
                    if (beamBody.Master.UpdateState != prevUpdateState)
                    {
                        return true;
                    }
                }
            }

            foreach (IDesignMesh meshBody in part.Meshes)
            {
                UpdateState prevUpdateState;

                if (_meshBodyStates.TryGetValue(meshBody, out prevUpdateState))
                {
                    if (meshBody.Master.UpdateState != prevUpdateState)
                    {
                        return true;
                    }
                }      
            }
  
            // Only the part's own parent component is checked, not its ancestors.
            IComponent component = part.Parent as IComponent;
            UpdateState compUpdateState;
            if(component != null && (_componentStates.TryGetValue(component, out compUpdateState)))
            {
                if(component.Master.UpdateState != compUpdateState)
                {
                    return true;
                }                  
            }                

            return false;
        }

        /// <summary>
        /// Clears all internal data
        /// </summary>
        public void Cleanup()
        {
            _standardBodyStates.Clear();
            _beamBodyStates.Clear();
            _meshBodyStates.Clear();
            _componentStates.Clear();
            _extractionBodies.Clear();
            _enclosureBodies.Clear();
        }


        /// <summary>
        /// Applies replay mode parameters to Assembly
        /// Only for replay mode designs
        /// </summary>
        public void ApplyReplayParametersToAssembly()
        {
            // only do parameter processing if parameter processing type is not none
            if (_transferManager.Preferences.ParameterProcessingType == Melmedex.Common.Interop.DSPartMgr.eImportParameterType.IPT_None)
            {
                return;
            }

            // forget about processing parameters if no refresh data is available or no parameters are present
            if (_transferManager.AssyRefreshData == null || _transferManager.AssyRefreshData.Parameters == null || _transferManager.AssyRefreshData.PartToRefreshData.Count == 0)
            {
                return;
            }

            if (_transferManager.AssyRefreshData != null)
            {
                var window = OblaLio.Api.V23.Window.ActiveWindow;

                List<OblaLio.Collections.Pair<string, double>> replayTuples = new List<OblaLio.Collections.Pair<string, double>>();

                // go through all available parameters
                foreach (string id in window.Document.ReplayParameterIds)
                {
                    OblaLio.Api.V23.ReplayParameter param = window.Document.GetReplayParameterById(id);

                    double refValue;
                    if (_transferManager.AssyRefreshData.Parameters.TryGetValue(param.Name, out refValue))
                    {
                        Melmedex.Common.Interop.DSPartMgrTypes.eParameterType paraType = TransferParameter.GetParameterType(param.Type);
                        double value = TransferParameter.GetModelUnitValue(paraType, refValue);

                        // Only values that differ by at least 1e-08 after unit conversion are set,
                        // which avoids needless replays.
                        if (Math.Abs(param.GetValueNoCheck() - value) >= 1e-08)
                        {
                            replayTuples.Add(new OblaLio.Collections.Pair<string, double>(param.Name, value));
                            param.Value = value;
                        }
                    }
                }

                if (replayTuples.Count > 0)
                {
                    // The new values are applied together in one call, after all parameter values
                    // have been set.
                    if (!window.Document.ApplyReplayParameters())
                    {
                        // couldn't set the parameter value, inform the user about it with a warning
                        _transferManager.PlugIn.PostWarningMessage(Resources.InvalidParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Applies saved parameters to the assembly
        /// Only necessary for static observable designs
        /// </summary>
        public void ApplyParametersToAssembly()
        {
            // only do parameter processing if parameter processing type is not none
            if (_transferManager.Preferences.ParameterProcessingType == Melmedex.Common.Interop.DSPartMgr.eImportParameterType.IPT_None)
            {
                return;
            }

            // forget about processing parameters if no refresh data is available or no parameters are present
            if (_transferManager.AssyRefreshData == null || _transferManager.AssyRefreshData.Parameters == null || _transferManager.AssyRefreshData.PartToRefreshData.Count == 0)
            {
                return;
            }

            if (_transferManager.AssyRefreshData != null)
            {
                OblaLio.Api.V23.Window window = OblaLio.Api.V23.Window.ActiveWindow;

                // applyied groups are relevant to detect over constraint issues with parameters
                List<OblaLio.Collections.Pair<OblaLio.Api.V23.Group, double>> appliedGroups = new List<OblaLio.Collections.Pair<OblaLio.Api.V23.Group, double>>();
                Dictionary<OblaLio.Api.V23.IGroup, double> paramsDictionary = new Dictionary<OblaLio.Api.V23.IGroup, double> { };

                // Get all parameters from the refresh data information and save in a list
                // Note: We need to iterate this, so that we find the correct group if we have a group with identical parameter names
                foreach (OblaLio.Api.V23.Group g in window.Groups)
                {
                    if (!g.IsDeleted)
                    {
                        string paraName = g.Name;
                        double refValue;
                        if (_transferManager.AssyRefreshData.Parameters.TryGetValue(paraName, out refValue))
                        {
                            double value;
                            OblaLio.Api.V23.DimensionType type;

                            if (g.TryGetDimensionValue(out value, out type))
                            {
                                Melmedex.Common.Interop.DSPartMgrTypes.eParameterType paraType = TransferParameter.GetParameterType(type);
                                double newValue = TransferParameter.GetModelUnitValue(paraType, refValue);

                                // Script-driven groups are collected and updated in one batch
                                // later instead of being set one at a time.
                                if (OblaLio.Api.V23.Unsupported.Application.IsScriptGroupParameter(g))
                                {
                                    paramsDictionary[g] = newValue;
                                }
                                else
                                {
                                    // The group is recorded even when its value is unchanged so
                                    // the overconstraint check compares it as well.
                                    appliedGroups.Add(new OblaLio.Collections.Pair<OblaLio.Api.V23.Group, double>(g, newValue));

                                    if (Math.Abs(value - newValue) >= 1e-08)
                                    {
                                        try
                                        {
                                            g.SetDimensionValue(newValue);

                                            // if the group was deleted, inform the user about it with a warning
                                            if (g.IsDeleted)
                                            {
                                                _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.DeletedParameter, paraName));
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // This should not happen: setting the parameter value failed for some untypical reason
                                            throw new InvalidOperationException(string.Format(Properties.Resources.UnexpectedParameter, paraName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // check for over constraint issues with the dimensions
                foreach (OblaLio.Collections.Pair<OblaLio.Api.V23.Group, double> pair in appliedGroups)
                {
                    foreach (OblaLio.Api.V23.Group group in window.Groups)
                    {
                        double currentValue;
                        OblaLio.Api.V23.DimensionType type;

                        if (pair.First == group && group.TryGetDimensionValue(out currentValue, out type))
                        {
                            if (Math.Abs(pair.Second - currentValue) > 1e-08)
                            {
                                _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.OverconstrainedParameter, group.Name));
                            }
                        }
                    }
                }
                if (paramsDictionary.Count > 0)
                {
                    // Set Script Parameter - written by a user
                    if (!OblaLio.Api.V23.Unsupported.Application.UpdateScriptParameters(paramsDictionary))
                    {
                        // Could not set the parameter value, Inform the user about it with a warning
                        _transferManager.PlugIn.PostWarningMessage(Properties.Resources.InvalidParameter);
                    }
                }
            }

            // Extractions and enclosures are recomputed after parameters change, because they
            // depend on their source bodies.
            ApplyVolumeExtractions();
            ApplyEnclosureAspects();
        }

        private void ApplyVolumeExtractions()
        {
            foreach (OblaLio.Api.V23.IDesignBody designBody in _extractionBodies)
            {
                if (!designBody.IsDeleted)
                {
                    OblaLio.Api.V23.VolumeExtractionAspect volumeExtraction = designBody.Master.VolumeExtraction;

                    // volume extractions may be suppressed, in this case do nothing
                    if (volumeExtraction != null)
                    {
                        if (designBody.IsSuppressed)
                        {
                            _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.VolumeSuppressedWarning, designBody.Name));
                            continue;
                        }
                        else
                        {
                            bool parAffected = false;

                            // Sanity-check -> volumeExtraction.SourceBodies is not null in this case, so this has no impact
                            if (volumeExtraction.SourceBodies == null || volumeExtraction.SourceBodies.Count == 0)
                            {
                                // Only this extraction body is skipped; the remaining ones are
                                // still processed.
                                continue;
                            }
                            // parameters can only affect the specific volume extraction, if one of the source bodies or components have changed
                            foreach (OblaLio.Api.V23.IDesignBody sourceBody in volumeExtraction.SourceBodies)
                            {
                                if (sourceBody != null)
                                {
                                    OblaLio.Api.V23.UpdateState prevBodyUpdateState;
                                    if (_standardBodyStates.TryGetValue(sourceBody, out prevBodyUpdateState))
                                    {
                                        if (sourceBody.Master.UpdateState != prevBodyUpdateState)
                                        {
                                            // Body was changed within component
                                            parAffected = true;
                                            break;
                                        }
                                    }

                                    // check for component which changed - body could have changed first
                                    for (OblaLio.Api.V23.IComponent comp = sourceBody.Parent.Parent as OblaLio.Api.V23.IComponent;
                                       comp != null && comp != sourceBody.Root;
                                       comp = comp.Parent.Parent as OblaLio.Api.V23.IComponent)
                                    {
                                        OblaLio.Api.V23.UpdateState compUpdateState;
                                        if (_componentStates.TryGetValue(comp, out compUpdateState))
                                        {
                                            if (comp.Master.UpdateState != compUpdateState)
                                            {
                                                parAffected = true;
                                                break;
                                            }
                                        }
                                    }
 
                                    if (parAffected)
                                    {
                                        break;
                                    }
                                }
                            }

                            // Recomputes only when a source body or an enclosing component changed
                            // since initialization.
                            if (parAffected)
                            {
                                OblaLio.Api.V23.UpdateState masterUpdateState;
                                if (_standardBodyStates.TryGetValue(designBody, out masterUpdateState))
                                {
                                    // A warning is posted when the extraction body itself also
                                    // changed, because updating it may override those changes.
                                    if (designBody.Master.UpdateState != masterUpdateState)
                                    {
                                        _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.VolumeParameterWarning));
                                    }
                                }

                                try
                                {
                                    // Update failures are swallowed so that one failed aspect does
                                    // not stop the refresh.
                                    volumeExtraction.Update();
                                }
                                catch (Exception)
                                {
                                    // Do not propagate Exception on parameter failure, just ignore.
                                }
                            }
                        }
                    }
                }
            }
        }

        private void ApplyEnclosureAspects()
        {
            foreach (OblaLio.Api.V23.IDesignBody designBody in _enclosureBodies)
            {
                if (!designBody.IsDeleted)
                {
    
                    OblaLio.Api.V23.EnclosureAspect enclosure = designBody.Master.Enclosure;

                    if (enclosure != null)
                    {
                        if (designBody.IsSuppressed)
                        {
                            _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.EnclosureSuppressedWarning, designBody.Name));
                            continue;
                        }
                        else
                        {
                            bool parAffected = false;

                            // Sanity-check -> enclosure.SourceBodies is not null in this case, so this has no impact
                            if (enclosure.SourceBodies == null || enclosure.SourceBodies.Count == 0)
                            {
                                // Only this enclosure body is skipped; the remaining ones are still processed.
                                continue;
                            }

                            foreach (OblaLio.Api.V23.IDesignBody sourceBody in enclosure.SourceBodies)
                            {
                                if (sourceBody != null)
                                {
                                    OblaLio.Api.V23.UpdateState prevBodyUpdateState;
                                    if (_standardBodyStates.TryGetValue(sourceBody, out prevBodyUpdateState))
                                    {
                                        if (sourceBody.Master.UpdateState != prevBodyUpdateState)
                                        {
                                            // Body was changed within component
                                            parAffected = true;
                                            break;
                                        }
                                    }

                                    // Unlike volume extractions, only the immediate parent
                                    // component is checked.
                                    OblaLio.Api.V23.IComponent comp = sourceBody.Parent.Parent as OblaLio.Api.V23.IComponent;
                                    OblaLio.Api.V23.UpdateState compUpdateState;
                                    if (comp != null && (_componentStates.TryGetValue(comp, out compUpdateState)))
                                    {
                                        if (comp.Master.UpdateState != compUpdateState)
                                        {
                                            parAffected = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (parAffected)
                            {
                                // test with the body itself
                                OblaLio.Api.V23.UpdateState masterUpdateState;
                                if (_standardBodyStates.TryGetValue(designBody, out masterUpdateState))
                                {
                                    if (designBody.Master.UpdateState != masterUpdateState)
                                    {
                                        _transferManager.PlugIn.PostWarningMessage(string.Format(Properties.Resources.EnclosureParameterWarning));
                                    }
                                }

                                try
                                {
                                    enclosure.Update();
                                }
                                catch (Exception)
                                {
                                    // Do not propagate Exception on parameter failure, just ignore.
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        ///  gather all refreshable part data, for each body
        /// </summary>
        private Dictionary<OblaLio.Api.V23.IDesignBody, OblaLio.Api.V23.UpdateState> _standardBodyStates;

        /// <summary>
        ///  gather all refreshable part data, for each beam body
        /// </summary>
        private Dictionary<OblaLio.Api.V23.IBeam, OblaLio.Api.V23.UpdateState> _beamBodyStates;

        /// <summary>
        ///  gather all refreshable part data, for each mesh
        /// </summary>
        private Dictionary<OblaLio.Api.V23.IDesignMesh, OblaLio.Api.V23.UpdateState> _meshBodyStates;

        /// <summary>
        /// gather all refreshable part data, for each component
        /// </summary>
        private Dictionary<OblaLio.Api.V23.IComponent, OblaLio.Api.V23.UpdateState> _componentStates;

        /// <summary>
        /// all relevant volume extraction bodies
        /// </summary>
        private List<OblaLio.Api.V23.IDesignBody> _extractionBodies;

        /// <summary>
        /// all relevant enclosure bodies
        /// </summary>
        private List<OblaLio.Api.V23.IDesignBody> _enclosureBodies;

        private TransferManager _transferManager;
        

    }
}
