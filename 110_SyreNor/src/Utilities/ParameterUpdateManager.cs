using System;
using System.Collections.Generic;
using Melmedex.Common.Interop.DSPartMgr;
using SyreNor.Properties;
using SyreNor.TransferObjects;
using OblaLio.Api.V18;
using OblaLio.Collections;

namespace SyreNor.Utilities
{

    /// <summary>
    /// This class implements the logic for determining the change in the state
    /// of updated items. This is critical for getting the refresh logic to work,
    /// since we need to know when items such as shared topology groups have changed.
    /// It also contains the logic for applying/updating parameters
    /// </summary>
    internal class ParameterUpdateManager
    {
        /// <summary>
        /// Update states recorded before the refresh; a later difference marks the item as changed.
        /// </summary>
        private Dictionary<IDesignBody, UpdateState> _standardBodyStates;
        private Dictionary<IBeam, UpdateState> _beamBodyStates;
        private Dictionary<IDesignMesh, UpdateState> _meshBodyStates;
        private Dictionary<IComponent, UpdateState> _componentStates;
        private List<IDesignBody> _extractionBodies;
        private List<IDesignBody> _enclosureBodies;
        private TransferManager _transferManager;

        public ParameterUpdateManager(TransferManager transferManager)
        {
            _transferManager = transferManager;
           

            _standardBodyStates = new Dictionary<IDesignBody, UpdateState>();
            _beamBodyStates = new Dictionary<IBeam, UpdateState>();
            _meshBodyStates = new Dictionary<IDesignMesh, UpdateState>();
            _componentStates = new Dictionary<IComponent, UpdateState>();
            _extractionBodies = new List<IDesignBody>();
            _enclosureBodies = new List<IDesignBody>();
        }

        /// <summary>
        /// Initializes the update states for the given root part and child parts.
        /// </summary>
        /// <param name="rootPart"></param>
        public void InitializeUpdateStates(IPart rootPart)
        {
            // The root part is added to its children so that its own bodies are recorded too.
            var allChildParts = PartUtilities.GetTotalChildParts(rootPart, true);
            allChildParts.Add(rootPart);

            foreach (var part in allChildParts)
            {
                //Store the update states of the design bodies.
                foreach (var designBody in part.Bodies)
                {
                    // A body reached through more than one part keeps the first state that was
                    // recorded for it.
                    if (!_standardBodyStates.ContainsKey(designBody))
                    {
                        _standardBodyStates.Add(designBody, designBody.Master.UpdateState);
                    }

                    //Check to see if the design body contains a volume extraction aspect.
                    //If it does, it will need to be reapplied.
                    if (designBody.Master.VolumeExtraction != null && !_extractionBodies.Contains(designBody))
                    {
                        _extractionBodies.Add(designBody);
                    }

                    //Check to see if the design body contains an enclosure aspect.
                    //If it does, it will need to be reapplied
                    if (designBody.Master.Enclosure != null && !_enclosureBodies.Contains(designBody))
                    {
                        _enclosureBodies.Add(designBody);
                    }
                }

                //Store the update states of the beam bodies.
                foreach (var beamBody in part.Beams)
                {
                    if (!_beamBodyStates.ContainsKey(beamBody))
                    {
                        _beamBodyStates.Add(beamBody, beamBody.Master.UpdateState);
                    }
                }

                //Store the update states of the mesh bodies.
                foreach (var meshBody in part.Meshes)
                {
                    if (!_meshBodyStates.ContainsKey(meshBody))
                    {
                        _meshBodyStates.Add(meshBody, meshBody.Master.UpdateState);
                    }
                }

                //Store the update states of the components that the parts belong to.
                IComponent owningComponent = part.Parent as IComponent;
                if (owningComponent != null && !_componentStates.ContainsKey(owningComponent))
                {
                    _componentStates.Add(owningComponent, owningComponent.Master.UpdateState);
                }
            }
        }

        /// <summary>
        /// Determines if the update state for the given part has changed.
        /// </summary>
        /// <param name="part"></param>
        /// <returns></returns>
        public bool EvaluateUpdateState(IPart part)
        {
            //Check if the bodies state has changed.
            foreach (var designBody in part.Bodies)
            {
                if (_standardBodyStates.TryGetValue(designBody, out UpdateState prevState))
                {
                    if (designBody.Master.UpdateState != prevState)
                    {
                        return true;
                    }
                }
            }

            //Check if the beam bodies state has changed.
            foreach (var beamBody in part.Beams)
            {
                if (_beamBodyStates.TryGetValue(beamBody, out UpdateState prevState))
                {
                    if (beamBody.Master.UpdateState != prevState)
                    {
                        return true;
                    }
                }
            }

            //Check if the mesh bodies state has changed.
            foreach (var meshBody in part.Meshes)
            {
                if (_meshBodyStates.TryGetValue(meshBody, out UpdateState prevState))
                {
                    if (meshBody.Master.UpdateState != prevState)
                    {
                        return true;
                    }
                }
            }

            //check if the owning component state has changed.
            IComponent owningComponent = part.Parent as IComponent;
            if (owningComponent != null)
            {
                if (_componentStates.TryGetValue(owningComponent, out UpdateState prevState))
                {
                    if (owningComponent.Master.UpdateState != prevState)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Empties all recorded states and body lists so that the next import starts from nothing.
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
        /// Writes imported values back into the document replay parameters and reapplies them only
        /// if at least one value differed.
        /// </summary>
        public void ApplyReplayParametersToAssembly()
        {
            if (_transferManager.Preferences.ParameterProcessingType == eImportParameterType.None)
            {
                return;
            }

            // Nothing is done without refresh data, without a parameter table, or when no part has
            // refresh data.
            if (_transferManager.AssyRefreshData == null ||
                _transferManager.AssyRefreshData.Parameters == null ||
                _transferManager.AssyRefreshData.PartToRefreshData.Count == 0)
            {
                return;
            }

            if (_transferManager.AssyRefreshData != null)
            {
                Window w = Window.ActiveWindow;
                var overConstrainedParameterNames = new List<Pair<string, double>>();

                //Replay parameters are removed when you undo the import.  
                //We need to add them back.
                foreach (ReplayParameter param in w.Document.ReplayParameters)
                {
                    if (_transferManager.AssyRefreshData.Parameters.TryGetValue(param.Name, out double parameterValue))
                    {
                        double value = TransferParameter.GetModelUnitValue(
                            TransferParameter.GetParameterType(param.Type),
                            parameterValue);
                        // A difference below 1E-08 counts as equal, which avoids needless
                        // reapplication caused by rounding.
                        if (Math.Abs(param.Value - value) >= 1E-08)
                        {
                            overConstrainedParameterNames.Add(new Pair<string, double>(param.Name, value));
                            param.Value = value;
                        }
                    }
                }

                //update all bodies with replay parameters
                if (overConstrainedParameterNames.Count > 0)
                {
                    if (!w.Document.ApplyReplayParameters())
                    {
                        _transferManager.PlugIn.PostWarningMessage(
                            Resources.InvalidParameter);
                    }
                }
            }
        }

        /// <summary>
        /// Applies sheet-metal values, then dimension parameters, then script parameters, and
        /// finally refreshes extraction and enclosure bodies.
        /// </summary>
        public void ApplyParametersToAssembly()
        {
            if (_transferManager.Preferences.ParameterProcessingType == eImportParameterType.None)
            {
                return;
            }

            if (_transferManager.AssyRefreshData == null ||
                _transferManager.AssyRefreshData.Parameters == null &&
                _transferManager.AssyRefreshData.PartToRefreshData.Count == 0)
            {
                return;
            }

            //Apply parameters to the part sheet metal aspects.
            foreach (var partRefreshData in _transferManager.AssyRefreshData.PartToRefreshData)
            {
                // Only the parameters of the first refresh entry of each part are applied to its
                // sheet metal.
                ApplyParametersToPart(partRefreshData.Key.Master, partRefreshData.Value[0].Parameters);
            }
            
            // Refresh data with part entries but no parameter table has no dimensions to drive.
            if (_transferManager.AssyRefreshData.Parameters != null)
            {
                Window w = Window.ActiveWindow;
                var overConstrainedParameterNames = new List<Pair<Group, double>>();
                var scriptParameters = new Dictionary<IGroup, double>();

                //apply normal parameters to the drivable dimensions
                foreach (Group dimGroup in w.Groups)
                {
                    if (!dimGroup.IsDeleted)
                    {
                        string paramName = dimGroup.Name;
                        if (_transferManager.AssyRefreshData.Parameters.TryGetValue(paramName, out double parameterValue))
                        {
                            if (dimGroup.TryGetDimensionValue(out double dimValue, out DimensionType dimType))
                            {
                                double value = TransferParameter.GetModelUnitValue(
                                    TransferParameter.GetParameterType(dimType),
                                    parameterValue);
                                // Script parameters are collected and applied together after the
                                // ordinary dimensions have been set.
                                if (Unsupported.Application.IsScriptGroupParameter(dimGroup))
                                {
                                    scriptParameters[dimGroup] = value;
                                }
                                else
                                {
                                    //Applying a parameter may resize another parameter to maintain consistency, 
                                    //so we need to check and see if the value changed after applying it.
                                    //If so, tell the user.
                                    overConstrainedParameterNames.Add(new Pair<Group, double>(dimGroup, value));
                                    if (Math.Abs(dimValue - value) >= 1E-08)
                                    {
                                        try
                                        {
                                            dimGroup.SetDimensionValue(value);

                                            //SetDimensionValue could delete the Group.
                                            if (dimGroup.IsDeleted)
                                            {
                                                _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.DeletedParameter, paramName));
                                            }
                                        }
                                        catch (Exception)
                                        {
                                            // Any failure while setting a value is rethrown with
                                            // the parameter name, and the original exception is
                                            // not kept.
                                            throw new InvalidOperationException(string.Format(Resources.UnexpectedParameter, paramName));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Second pass: a dimension whose value moved away from its requested value is
                // reported as overconstrained.
                foreach (Pair<Group, double> pair in overConstrainedParameterNames)
                {
                    foreach (Group dimGroup in w.Groups)
                    {
                        // Reference equality finds the same group object, so a group deleted while
                        // setting values is no longer found and is not reported again.
                        if (ReferenceEquals(pair.First, dimGroup))
                        {
                            if (dimGroup.TryGetDimensionValue(out double dimValue, out DimensionType dimType) &&
                                Math.Abs(pair.Second - dimValue) > 1E-08)
                            {
                                _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.OverconstrainedParameter,
                                dimGroup.Name));
                            }
                        }
                    }
                }

                //apply script parameters after normal parameters and check that they were applied correctly

                if (scriptParameters.Count > 0)
                {
                    if (!Unsupported.Application.UpdateScriptParameters(scriptParameters))
                    {
                        _transferManager.PlugIn.PostWarningMessage(
                            Resources.InvalidParameter);
                    }
                }
            }

            //Apply parameters to the volume extraction and enclosure aspects.
            //These are tricky because they are intented to update themselves based on parameters,
            //but they don't regenerate properly within the context of an assembly.
            ApplyVolumeExtractions();
            ApplyEnclosureAspects();
        }

        /// <summary>
        /// Only thickness, inner radius and K factor are read; other names are ignored, and a part
        /// without sheet metal is skipped.
        /// </summary>
        private void ApplyParametersToPart(Part part, IEnumerable<KeyValuePair<string, double>> parameters)
        {
            SheetMetalAspect sheetlMetalAspect = part.SheetMetal;

            if (sheetlMetalAspect == null)
            {
                return;
            }
            foreach (var parameter in parameters)
            {
                string parameterName = parameter.Key;
                double value = parameter.Value;

                if (parameterName == Resources.SheetThickness)
                {
                    // Thickness and K factor are converted to model units, while the inner radius
                    // is handed over as a length definition.
                    sheetlMetalAspect.Thickness = TransferParameter.GetModelUnitValue(eParameterType.DistanceParameter, value);
                }
                else if (parameterName == Resources.SheetInnerRadius)
                {                    
                    sheetlMetalAspect.InnerRadiusDefinition = new ValueDefinition(value, OblaLio.Api.V18.ValueType.Length);
                }
                else if (parameterName == Resources.SheetKFactor)
                {
                    sheetlMetalAspect.KFactor = TransferParameter.GetModelUnitValue(eParameterType.NoUnitsParameter, value);
                }
            }
        }

        /// <summary>
        /// Looks for source bodies inside the stored volume extraction bodies that are parametric,
        /// and if their parameters changed, updates their volume extraction owner.
        /// </summary>
        private void ApplyVolumeExtractions()
        {
            foreach (var designBody in _extractionBodies)
            {
                //volume extractions may have been deleted
                if (designBody.IsDeleted)
                {
                    continue;
                }

                //volume extractions might not exist
                var extractionAspect = designBody.Master.VolumeExtraction;
                if (extractionAspect == null)
                {
                    continue;
                }

                //volume extractions might be suppressed
                if (designBody.IsSuppressed)
                {
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.VolumeSuppressedWarning, designBody.Name));
                    continue;
                }

                //Volume extractions might be empty
                if (extractionAspect.SourceBodies == null || extractionAspect.SourceBodies.Count == 0)
                {
                    // Only this extraction body is skipped; the remaining ones are still
                    // processed.
                    continue;
                }

                //Check to see if any of the source bodies are parametric bodies.
                //If so, determine if their parameters changed.
                bool paramUpdated = false;
                foreach (IDesignBody paramBody in extractionAspect.SourceBodies)
                {
                    if (paramBody != null)
                    {
                        //Check if this source body is a parametric body
                        if (_standardBodyStates.TryGetValue(paramBody, out UpdateState prevUpdateState))
                        {
                            //Check if this source's parameters changed.
                            if (paramBody.Master.UpdateState != prevUpdateState)
                            {
                                //Found this source body's parameters changed
                                paramUpdated = true;
                                break;
                            }
                        }

                        //If this source body is a component parameters can change on an instance.
                        //Check the containing component as well.
                        IComponent paramBodyComponent = paramBody.Parent.Parent as IComponent;
                        if (paramBodyComponent != null)
                        {
                            UpdateState prevComponentState;
                            if (_componentStates.TryGetValue(paramBodyComponent, out prevComponentState))
                            {
                                //Check if the component updated.
                                if (paramBodyComponent.Master.UpdateState != prevComponentState)
                                {
                                    //Found that the containing component's parameters changed
                                    paramUpdated = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                //If a parameter changed, find the extraction owner, and tell it to update.
                if (paramUpdated)
                {
                    //Warn the user if this extraction aspect was parametric while its parent had its parameters updated.
                    UpdateState prevUpdateState;
                    // A warning is posted when the extraction body itself also changed state, in
                    // addition to its sources.
                    if (_standardBodyStates.TryGetValue(designBody, out prevUpdateState))
                    {
                        if (designBody.Master.UpdateState != prevUpdateState)
                        {
                            _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.VolumeParameterWarning));
                        }
                    }
                    try
                    {
                        // Update failures are swallowed so that the remaining bodies are still
                        // processed.
                        extractionAspect.Update();
                    }
                    catch (Exception)
                    {
                        //Nothing to do here, other code will handle reporting the warnings to the user.
                    }
                }
            }
        }

        /// <summary>
        /// Looks for source bodies inside the stored enclosure bodies that are parametric,
        /// and if their parameters changed, updates their enclosure owner.
        /// </summary>
        private void ApplyEnclosureAspects()
        {
            foreach (var designBody in _enclosureBodies)
            {
                //enclosure have been deleted
                if (designBody.IsDeleted)
                {
                    continue;
                }

                //enclosures might not exist
                var enclosureAspect = designBody.Master.Enclosure;
                if (enclosureAspect == null)
                {
                    continue;
                }

                //enclosures might be suppressed
                if (designBody.IsSuppressed)
                {
                    _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.EnclosureSuppressedWarning, designBody.Name));
                    continue;
                }

                //Enclosures might be empty
                if (enclosureAspect.SourceBodies == null || enclosureAspect.SourceBodies.Count == 0)
                {
                    // Only this enclosure body is skipped; the remaining ones are still processed.
                    continue;
                }

                //Check to see if any of the source bodies are parametric bodies.
                //If so, determine if their parameters changed.
                bool paramUpdated = false;
                foreach (IDesignBody boundedBody in enclosureAspect.SourceBodies)
                {
                    if (boundedBody != null)
                    {
                        //Check if this source body is a parametric body
                        UpdateState prevUpdateState;
                        if (_standardBodyStates.TryGetValue(boundedBody, out prevUpdateState))
                        {
                            //Check if this source's parameters changed.
                            if (boundedBody.Master.UpdateState != prevUpdateState)
                            {
                                //Found this source body's parameters changed
                                paramUpdated = true;
                                break;
                            }
                        }

                        //If this source body is a component parameters can change on an instance.
                        //Check the containing component as well.
                        IComponent boundedComponent = boundedBody.Parent.Parent as IComponent;
                        if (boundedComponent != null)
                        {
                            UpdateState prevComponentState;
                            if (_componentStates.TryGetValue(boundedComponent, out prevComponentState))
                            {
                                //Check if the component updated.
                                if (boundedComponent.Master.UpdateState != prevComponentState)
                                {
                                    //Found that the containing component's parameters changed
                                    paramUpdated = true;
                                    break;
                                }
                            }
                        }
                    }
                }

                //If a parameter changed, find the enclosure owner, and tell it to update.
                if (paramUpdated)
                {
                    //Warn the user if this enclosure aspect was parametric while its parent had its parameters updated.
                    UpdateState prevUpdateState;
                    if (_standardBodyStates.TryGetValue(designBody, out prevUpdateState))
                    {
                        if (designBody.Master.UpdateState != prevUpdateState)
                        {
                            _transferManager.PlugIn.PostWarningMessage(string.Format(Resources.EnclosureParameterWarning));
                        }
                    }
                    try
                    {
                        enclosureAspect.Update();
                    }
                    catch (Exception)
                    {
                        //Nothing to do here, other code will handle reporting the warnings to the user.
                    }
                }
            }
        }
    }
}
