/*
 * Keeps the checkable commands of a mesh-settings options panel in step with resolved setting
 * values, sorts the current selection into faces, bodies, beams and meshed or unmeshed topology,
 * and pushes setting changes out. A face-sizing switch resolves the stored value for the tool mode
 * and selection, writes only when it differs, and then refreshes the panel. Changes go through
 * ApplyMeshSettingsChange, which checks the kinds of entities selected, then
 * UpdateCurrentSettingValue, which edits Handler.CurrentMeshSettings and
 * Handler.ModifiedCurrentSettings. The part, beam and body writers each snapshot handler state
 * before running a session command. On success they reset that state, rebuild the resettable list
 * and hand the command name to undo handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using BriveVik.MeshModeler;
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.UICommands;
using System.Collections.ObjectModel;



namespace OblaLio.UserInterface
{
    internal partial class AddMeshCommonSettingOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
        #region user function
        /// <summary>
        /// Updates the face sizing buttons so that they reflect the given sizing behavior.
        /// </summary>
        public void UpdateFaceSizingBehaviorButtons(bool? isUniform)
        {
            // Execute this only if our Settings panel is active.
            if (!Handler.IsActive) return;

            // Update the Dynamic group's title with the current setting
            UICommand faceSizingRootGroupCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingRoot");

            UICommand newCheckedCommand;
            UICommand newDisabledCommand;

            // A null isUniform counts as false, so an unknown state selects SizingFunction; the
            // conditional only ever yields Uniform or SizingFunction.
            switch (isUniform ?? false ? SizingType.Uniform : SizingType.SizingFunction)
            {
                case SizingType.Uniform:
                    newCheckedCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingUniform");
                    newDisabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingSizeFunction");
                    break;
                case SizingType.SizingFunction:
                    newCheckedCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingSizeFunction");
                    newDisabledCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingUniform");
                    break;
                default:
                    newCheckedCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsFaceSizingRoot");
                    newDisabledCommand = null;
                    break;
            }

            // Checking one option and unchecking the other makes the two commands act as a radio
            // pair.
            newCheckedCommand.Checked = true;

            if (newDisabledCommand != null)
                newDisabledCommand.Checked = false;

            // The root group command copies the image, text and hint of whichever option is now
            // checked, so the collapsed group shows the active choice.
            faceSizingRootGroupCommand.Image = newCheckedCommand.Image;
            faceSizingRootGroupCommand.Text = newCheckedCommand.Text;
            faceSizingRootGroupCommand.Hint = newCheckedCommand.Hint;
        }

        /// <param name="sizingType">enumeration setting sizing type for all face selection</param>
        public void SwitchFaceSizingBehaviorOption(SizingType sizingType)
        {
            // Nothing is resolved or written unless at least the root part's settings exist.
            if (!VerifyAtLeastRootPartSettingsExists()) return;

            bool? resolvedSettingForSelection;

            // In mesh-control mode the stored value comes from the root part; the global sizing
            // tool resolves it through the panel, unless enhanced properties are in use; every
            // other case resolves it over the selected faces.
            if (Handler.CurrentToolMode == AddMeshToolMode.MeshControl)
            {
                resolvedSettingForSelection = AmiMeshSettingsHelper.GetRootBooleanProperty(
                                    AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
            }
            else if (Handler.MeshingType == MeshingType.Global && Handler.CurrentToolMode == AddMeshToolMode.SizingTool
                     && !IsFromEnhancedProperties())
            {
                resolvedSettingForSelection = ResolveBooleanPropertyValue(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets);
            }
            else
            {
                resolvedSettingForSelection = AmiMeshSettingsHelper.ResolveBooleanProperty(
                    AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets, GetAllSelectedFaces()
                        .OfType<INominalFace>().ToList());
            }

            // Writes only when needed. A null resolution always writes. A resolved value that
            // contradicts the request also writes: for example, resolved true (uniform) with
            // SizingFunction requested writes "False". A non-empty panel value that disagrees with
            // the resolved one writes too. Otherwise the stored value already matches and the
            // write is skipped.
            if (resolvedSettingForSelection == null
                || (resolvedSettingForSelection.Value && sizingType == SizingType.SizingFunction)
                || (!resolvedSettingForSelection.Value && sizingType == SizingType.Uniform)
                || (!IsMeshSettingEmpty(AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets)
                    && resolvedSettingForSelection.Value !=
                    Handler.CurrentMeshSettings.UseFixedSizeFunctionForSheets))
            {
                // Convert.ToString on the bool gives "True" or "False". In mesh-control mode an
                // empty collection is passed, so ApplyMeshSettingsChange takes its no-selection
                // path and updates the current setting without raising SettingsChanged.
                ApplyMeshSettingsChange(
                    AnalysisMeshSettingsParameterType.UseFixedSizeFunctionForSheets,
                    Convert.ToString(sizingType == SizingType.Uniform),
                    Handler.CurrentToolMode == AddMeshToolMode.MeshControl
                        ? OblaLio.Collections.EmptyCollection<IEvaluation>.Default
                        : GetAllSelectedFaces());
            }

            // The panel is refreshed whether or not a write happened.
            UpdateFaceSizingBehaviorValues();
        }
        #endregion

        #region UI Update
        private void UpdateCurvatureSfCheckBox(bool? curvActive)
        {
            var currentCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSFCurvature");
            if (currentCommand == null) return;

            // An unknown (null) state disables the checkbox and leaves its previous checked state
            // as it was.
            currentCommand.Enabled = curvActive != null;

            if (curvActive != null)
                currentCommand.Checked = curvActive.Value;
        }

        private void UpdateProximitySfCheckBox(bool? proxActive)
        {
            var currentCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsSFProximity");
            if (currentCommand == null) return;

            currentCommand.Enabled = proxActive != null;
            if (proxActive != null)
                currentCommand.Checked = proxActive.Value;
        }

        private void UpdateProximityDirectionCheckBoxes(bool? proxActive, int? proxDirection)
        {
            var inCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsProxDirectionInwards");
            var outCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsProxDirectionOutwards");

            if (inCommand == null || outCommand == null) return;

            // Both direction options are enabled only when the proximity state is known, even if
            // no direction is supplied.
            inCommand.Enabled = outCommand.Enabled = proxActive != null;

            // With no direction both options are cleared, and the cached _proximityDirection keeps
            // its old value.
            if (!proxDirection.HasValue)
            {
                inCommand.Checked = outCommand.Checked = false;
                return;
            }

            // The raw integer is cast straight to the enum and cached in the field for later use.
            _proximityDirection = (ProximityDirectionType)proxDirection.Value;

            // Inout checks both options, and Inward or Outward checks only one. When proximity is
            // off, both stay unchecked even though the direction is still cached.
            inCommand.Checked = proxActive != null && proxActive.Value &&
                                (_proximityDirection == ProximityDirectionType.Inward ||
                                 _proximityDirection == ProximityDirectionType.Inout);
            outCommand.Checked = proxActive != null && proxActive.Value &&
                                 (_proximityDirection == ProximityDirectionType.Outward ||
                                  _proximityDirection == ProximityDirectionType.Inout);
        }

        private void UpdateProximitySourcesCheckBoxes(bool? proxActive, int? proxSources)
        {
            var edgesCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsProxSourcesEdges");
            var facesCommand = UICommandManager.Instance.GetUICommand("Ami.SettingOptionsProxSourcesFaces");

            if (edgesCommand == null || facesCommand == null) return;

            // Unlike the direction options, the source options also need a known sources value to
            // be enabled.
            edgesCommand.Enabled = facesCommand.Enabled = proxActive != null && proxSources != null;

            // A null sources value returns without touching the checked states, whereas the
            // direction method clears them in the same case.
            if (proxSources == null) return;

            _proximitySources = (ProximitySizeFunctionSourcesType)proxSources.Value;

            // EdgesFaces checks both boxes. Edges or Faces alone checks only its own box, and only
            // while proximity is active.
            edgesCommand.Checked = proxActive != null && proxActive.Value &&
                                   (_proximitySources == ProximitySizeFunctionSourcesType.Edges ||
                                    _proximitySources == ProximitySizeFunctionSourcesType.EdgesFaces);
            facesCommand.Checked = proxActive != null && proxActive.Value &&
                                   (_proximitySources == ProximitySizeFunctionSourcesType.Faces ||
                                    _proximitySources == ProximitySizeFunctionSourcesType.EdgesFaces);
        }
        #endregion

        #region GUI ExternalBlockFile
        private void OpenExternalBlockFile()
        {
            string fileName = null;
            // While a journal is running no dialog is shown and Handler.ExternalBlockFileName is
            // left unchanged.
            if (!Session.Current.IsJournalRunning)
            {
                fileName = FileHelper.GetOpenFileNameFromUser(dialog =>
                {
                    dialog.Title = Properties.Resources.BrowseForExternalDocument;
                    dialog.Filter = Properties.Resources.AmiAddToolLoadBlockingFilter;
                });

                // The load action runs only when a file name came back from the dialog.
                if (loadBlockingAction != null && fileName != null && Handler != null)
                {
                    loadBlockingAction.OnExecute(new[] { fileName });
                }

                // The file name is stored whatever the dialog returned, including null.
                Handler.ExternalBlockFileName = fileName;
            }

        }
        #endregion


        #region Query
        /// <summary>
        /// Sheet faces are faces whose parent body is not solid.
        /// </summary>
        public ICollection<IEvaluation> GetSelectedSheetFaces()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();
            return selList.Where(delegate (IEvaluation item)
                {
                    return item is INominalFace && !AmiMeshSettingsHelper.IsSolidBody(item.GetParent<INominalBody>());
                })
                .ToList();
        }

        public ICollection<IEvaluation> GetSelectedSolidFaces()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();
            return selList.Where(delegate (IEvaluation item)
                {
                    return item is INominalFace && AmiMeshSettingsHelper.IsSolidBody(item.GetParent<INominalBody>());
                })
                .ToList();
        }


        /// <summary>
        /// In face-explode mode, selected bodies and faces are taken from the raw selection and
        /// expanded by HandleExplodeToFaces. Otherwise only faces already in the geometry selection
        /// are returned.
        /// </summary>
        public ICollection<IEvaluation> GetAllSelectedFaces()
        {
            if (CurrentExplodeMode.Equals(ExplodeType.Faces))
            {
                var selList = Window.RootContext.Selection.Where(item => item is INominalBody || item is INominalFace).ToList();
                return AmiToolHelper.HandleExplodeToFaces(selList);
            }
            else
            {
                ICollection<IEvaluation> selList = AmiToolHelper.GetGeometryFromSelection()
                    .Where(item => item is INominalFace)
                    .ToList();
                return selList;
            }
        }

        //--------------------------------------------------------------------------------------------------------------
        //body
        public ICollection<IEvaluation> GetSelectedSheetBodies()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();
            return selList.Where(delegate (IEvaluation item)
              {
                  return item is INominalBody && !AmiMeshSettingsHelper.IsSolidBody(item as INominalBody);
              })
                .ToList();
        }

        public ICollection<IEvaluation> GetSelectedSolidBodies()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();
            return selList.Where(delegate (IEvaluation item)
              {
                  return item is INominalBody && AmiMeshSettingsHelper.IsSolidBody(item as INominalBody);
              })
                .ToList();
        }

        /// <summary>
        /// Bodies are added first, then beams and sketch curves. AddUnique prevents duplicates and
        /// keeps that insertion order. The geometry selection is queried twice, once for each
        /// group.
        /// </summary>
        public ICollection<IEvaluation> GetAllSelectedBodies()
        {
            ICollection<IEvaluation> evaluations = new Collection<IEvaluation>();

            var selList = AmiToolHelper.GetGeometryFromSelection()
                .Where(item => item is INominalBody)
                .ToList();

            foreach (var eval in selList)
                CollectionHelper.AddUnique(evaluations, eval);

            var selList2 = AmiToolHelper.GetGeometryFromSelection()
                .Where(item => item is IBeam || item is Sketch.ISketchCurve)
                .ToList();

            foreach (var eval in selList2)
                CollectionHelper.AddUnique(evaluations, eval);

            return evaluations;
        }

        public ICollection<IEvaluation> GetAllSelectedBeams()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection()
                .Where(item => item is IBeam)
                .ToList();
            return selList;
        }

        /// <summary>
        /// Generating, Generated and Output count as meshed, and any entity type may pass this
        /// filter. In explode mode the whole raw selection is expanded.
        /// </summary>
        public ICollection<IEvaluation> GetAllSelectedTopologiesThatHaveBeenMeshed()
        {
            var selList = CurrentExplodeMode.Equals(ExplodeType.Faces)
                ? AmiToolHelper.HandleExplodeToFaces(Window.RootContext.Selection)
                : AmiToolHelper.GetGeometryFromSelection();

            var meshedList = selList.Where(delegate (IEvaluation topo)
            {
                var state = AmiMeshSettingsHelper.GetTopologyMeshState(topo);
                return state == MelmedexMeshState.Generating
                    || state == MelmedexMeshState.Generated
                    || state == MelmedexMeshState.Output;
            });

            return meshedList.ToList();
        }

        /// <summary>
        /// Unlike the meshed query, this one also requires a body or face, so beams in DataModel or
        /// Dirty state are excluded.
        /// </summary>
        public ICollection<IEvaluation> GetAllSelectedTopologiesThatNotBeenMeshed()
        {
            var selList = CurrentExplodeMode.Equals(ExplodeType.Faces)
                ? AmiToolHelper.HandleExplodeToFaces(Window.RootContext.Selection)
                : AmiToolHelper.GetGeometryFromSelection();

            var notMeshedList = selList.Where(delegate (IEvaluation topo)
            {
                var state = AmiMeshSettingsHelper.GetTopologyMeshState(topo);
                return (topo is INominalBody || topo is INominalFace)
                    && (state == MelmedexMeshState.DataModel || state == MelmedexMeshState.Dirty);
            });

            return notMeshedList.ToList();
        }

        /// <summary>
        /// The Any check is needed because All returns true on an empty sequence; an empty
        /// selection must report false.
        /// </summary>
        public bool CurrentSelectionHasOnlySolidBodies()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();

            if (selList.Any())
            {
                return selList.All(delegate (IEvaluation item)
                {
                    return item is INominalBody && AmiMeshSettingsHelper.IsSolidBody(item as INominalBody);
                });
            }

            return false;
        }

        public bool CurrentSelectionHasOnlySheetBodies()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();

            if (selList.Any())
            {
                return selList.All(delegate (IEvaluation item)
                {
                    return item is INominalBody && !AmiMeshSettingsHelper.IsSolidBody(item as INominalBody);
                });
            }

            return false;
        }

        /// <summary>
        /// Any non-face item ends the check with false. The set records bodies already confirmed
        /// solid, so IsSolidBody runs once per distinct parent.
        /// </summary>
        public bool CurrentSelectionHasOnlySolidFaces()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();
            if (!selList.Any()) return false;

            HashSet<INominalBody> parentBodies = new HashSet<INominalBody>();
            foreach (var item in selList)
            {
                var nf = item as INominalFace;
                if (nf == null) return false; //we need a face otherwise we are done here
                if (!parentBodies.Contains(nf.Parent))
                {
                    if (!AmiMeshSettingsHelper.IsSolidBody(nf.Parent)) return false;
                    parentBodies.Add(nf.Parent);
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the solid-face check with the test inverted: a solid parent fails, and each
        /// distinct parent is tested once.
        /// </summary>
        public bool CurrentSelectionHasOnlySheetFaces()
        {
            var selList = AmiToolHelper.GetGeometryFromSelection();
            if (!selList.Any()) return false;

            HashSet<INominalBody> parentBodies = new HashSet<INominalBody>();
            foreach (var item in selList)
            {
                var nf = item as INominalFace;
                if (nf == null) return false; //we need a face otherwise we are done here
                if (!parentBodies.Contains(nf.Parent))
                {
                    if (AmiMeshSettingsHelper.IsSolidBody(nf.Parent)) return false;
                    parentBodies.Add(nf.Parent);
                }
            }

            return true;
        }
        #endregion

        #region Update interface appearance
        public void ApplyMeshSettingsChange(AnalysisMeshSettingsParameterType propertyName, string propertyValue,
            ICollection<IEvaluation> selectedEntities = null)
        {
            // With nothing selected, global meshing outside mesh control ignores the change, and
            // so does any change coming from enhanced properties. Otherwise the value is written
            // with forceChangeSettings set to false.
            if (selectedEntities == null || !selectedEntities.Any())
            {
                if (Handler.MeshingType == MeshingType.Global && Handler.CurrentToolMode != AddMeshToolMode.MeshControl
                    || IsFromEnhancedProperties())
                    return;

                UpdateCurrentSettingValue(propertyName, propertyValue, false);
                return;
            }

            var bodies = selectedEntities.OfType<INominalBody>().ToList();
            var faces = selectedEntities.OfType<INominalFace>().ToList();
            var beams = selectedEntities.OfType<IBeam>().ToList();


            // Only bodies, faces and beams are counted. Entities of other types pass unreported as
            // long as exactly one of these three kinds is also present.
            if (!beams.Any() && !bodies.Any() && !faces.Any())
            {
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.AmiSettingsCannotApplyToEntityType,
                    StatusMessageType.ClearStatus, selectedEntities);
                return;
            }

            // Any two of the three kinds together is rejected as a mixed selection, with a status
            // message and no write.
            if (bodies.Any() && faces.Any() || (bodies.Any() && beams.Any()) || faces.Any() && beams.Any())
            {
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.AmiSettingsCannotApplyToMixType,
                    StatusMessageType.ClearStatus, selectedEntities);
                return;
            }

            // A valid single-kind selection writes the value and raises SettingsChanged.
            UpdateCurrentSettingValue(propertyName, propertyValue);
        }

        protected void UpdateCurrentSettingValue(
            AnalysisMeshSettingsParameterType propertyName,
            string propertyValue, bool forceChangeSettings = true)
        {
            if (Handler.CurrentMeshSettings == null)
                return;

            // When the settings object rejects the value, nothing else changes and neither flag is
            // touched.
            if (!Handler.CurrentMeshSettings.UpdateCurrentSettingValue(propertyName, propertyValue))
                return;

            string key = propertyName.ToString();
            // ModifiedCurrentSettings holds only non-empty overrides, keyed by the enum name; an
            // empty or null value removes the override.
            if (string.IsNullOrEmpty(propertyValue))
                Handler.ModifiedCurrentSettings.Remove(key);
            else
                Handler.ModifiedCurrentSettings[key] = propertyValue;

            // SettingsChanged takes the flag's value, so a no-selection update sets it to false
            // even if it was true before.
            SettingsChanged = forceChangeSettings;
            Handler.IsSettingValid = true;
        }

        #endregion

        private void CreateOrUpdatePartSettings(ICollection<IPart> partEvals,
            Dictionary<string, string> settingsDict, bool disableStateChange = false)
        {
            // The snapshot must come before the command runs, because the success path resets the
            // handler from it.
            Handler.SetHandlerOldState();

            var cmd = new AmiMeshPartSettingsCommand(Window, partEvals, settingsDict, disableStateChange);

            // On success the resettable list is rebuilt for the root part and the command name
            // goes to undo handling. On failure a status message names the parts.
            if (Session.Current.ExecuteCommand(cmd))
            {
                Handler.ResetHandlerState();
                Handler.ResettableList = AmiMeshSettingsHelper.GetResetableSettingsForRootPart();
                Handler.HandleUndoCase(cmd.Name);
            }
            else
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.AmiSettingsFailedToApplyPartMeshSettings,
                    StatusMessageType.ClearStatus, partEvals);
        }

        private void CreateOrUpdateBeamSettings(ICollection<IBeam> bodyEvals, Dictionary<string, string> settingsDict,
            bool disableStateChange = false)
        {
            Handler.SetHandlerOldState();

            var commands = new List<ICommand>();
            // The settings command always runs. A beam division greater than zero adds a sizing
            // command, and both are wrapped into one command carrying the first command's name.
            ICommand cmd = new AmiMeshBeamBodySettingsCommand(Window, bodyEvals, settingsDict, isMeshControl: false);
            commands.Add(cmd);
            int division = _beamDivision.GetIntegerValue();
            if (division > 0)
                commands.Add(AmiMeshSettingsHelper.UpdateBeamSizing(Window, bodyEvals, division));

            cmd =
                CommandArrayCommand.MakeCommandFromCommands(commands, cmd.Name);


            if (Session.Current.ExecuteCommand(cmd))
            {
                Handler.ResetHandlerState();
                // The resettable list comes from the current body selection, which includes beams
                // and sketch curves, not only from bodyEvals.
                Handler.ResettableList =
                    AmiMeshSettingsHelper.GetResetableSettingsForSelection(GetAllSelectedBodies());
                Handler.HandleUndoCase(cmd.Name);
            }
            else
                Session.Current.StatusQueue.ReportStatus(Properties.Resources.AmiSettingsFailedToApplyBodyMeshSettings,
                    StatusMessageType.ClearStatus, bodyEvals);
        }

        private void CreateOrUpdateBodySettings(ICollection<INominalBody> bodyEvals,
            Dictionary<string, string> settingsDict, bool disableStateChange = false)
        {
            Handler.SetHandlerOldState();
            // Global meshing applies a bodies settings command. Any other meshing type routes the
            // bodies to the blocking settings path.
            if (Handler.MeshingType == MeshingType.Global)
            {
                var cmd = new AmiMeshBodiesSettingsCommand(Window, bodyEvals, settingsDict);

                if (Session.Current.ExecuteCommand(cmd))
                {
                    Handler.ResetHandlerState();
                    Handler.ResettableList =
                        AmiMeshSettingsHelper.GetResetableSettingsForSelection(GetAllSelectedBodies());
                    Handler.HandleUndoCase(cmd.Name);
                }
                else
                    Session.Current.StatusQueue.ReportStatus(Properties.Resources.AmiSettingsFailedToApplyBodyMeshSettings,
                        StatusMessageType.ClearStatus, bodyEvals);
                return;
            }

            // The bodies are copied into a list and sent with empty face and bcs lists, so only
            // body-level blocking settings are updated.
            var bodies = bodyEvals.OfType<INominalBody>().ToList();
            var faces = new List<INominalFace>();
            var bcs = new List<IEvaluation>();
            CreateOrUpdateBlockingSettings(bodies, faces, bcs, settingsDict, false);
        }
    }
}
