/*
 * Drives an interactive tool that converts selected meshes, solids and SubD bodies from one form
 * into another. Enabling the handler moves the stored option values across, hooks option and
 * preselection events and registers the command handlers, and disabling undoes each of these
 * steps. The chosen conversion index sets State and the selection Type, and State decides which
 * conversion command ExecuteCommand builds from the root selection and runs in the current
 * session. The fit tolerance follows the preselected mesh's average edge length until the user
 * edits it, and edits to the mesh options are written back into the user mesh settings.
 */
using OblaLio;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using UICommandManager = OblaLio.UICommands.UICommandManager;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Handles selection, tool options, tool guide buttons and the Return key for the conversion
    /// tool, and hands the actual conversion to command objects.
    /// </summary>
    internal class SubDConvertHandler : BaseSubDSelectHandler, IKeyboardHandler
    {
        /// <summary>
        /// The member order must match ConversionTypes, because the combo's selected index is cast
        /// straight to this enum.
        /// </summary>
        public enum ConvertState
        {
            MeshToSubD,
            SolidToSubD,
            SubDToMesh,
            SubDToSolid
        }

        /// <summary>
        /// Stays null until InitializeToolOptions is called with enable set to true, and goes back
        /// to null when it is called with false.
        /// </summary>
        private SubDConvertOptionsGroup _optionsGroup;

        /// <summary>
        /// Persistent tool option for Conversion type
        /// </summary>
        private readonly PersistentToolOption<int> _conversionTypeIndex;

        /// <summary>
        /// Persistent tool option for fit tolerance
        /// </summary>
        private readonly TextInputPersistentToolOption _meshToSubDConversionFitTol;

        /// <summary>
        /// Persistent tool option to keep original bodies
        /// </summary>
        private readonly PersistentToolOption<bool> _keepOriginal;

        /// <summary>
        /// Persistent tool option for the max deviation
        /// </summary>
        private readonly TextInputPersistentToolOption _subDToMeshMaxDeviation;

        /// <summary>
        /// Persistent tool option for the max angle
        /// </summary>
        private readonly TextInputPersistentToolOption _subDToMeshMaxAngle;

        /// <summary>
        /// Persistent tool option for the aspect ratio
        /// </summary>
        private readonly PersistentToolOption<bool> _subDToMeshAspectRatio;

        /// <summary>
        /// Persistent tool option for the max edge length
        /// </summary>
        private readonly PersistentToolOption<bool> _subDToMeshMaxEdgeLength;

        //Tool
        private readonly SubDConvertTool _tool;

        /// <summary>
        /// Holds the window's zoom legend setting from the moment the handler was enabled, so that
        /// disabling can put it back.
        /// </summary>
        private bool showZoomLegendBefore;

        /// <summary>
        /// The stored options start at: mesh to SubD, a fit tolerance of 0.0001, originals not kept,
        /// and the mesh settings' deviation, angle, aspect ratio and edge length (each of the last
        /// two on when its setting is positive).
        /// </summary>
        public SubDConvertHandler(IInteractionWindow window, SubDConvertTool tool)
            : base(window)
        {
            _tool = tool;
            MeshSettings meshSettings = UserSettings.Default.MeshSettings;
            // The conversion type is stored as the combo index, not as the enum value, and is cast
            // back wherever it is read.
            _conversionTypeIndex = new PersistentToolOption<int>("SubDConvertConversionType", (int)ConvertState.MeshToSubD);
            _meshToSubDConversionFitTol = new TextInputPersistentToolOption("SubDConvertFitTolerance", 0.0001);
            _keepOriginal = new PersistentToolOption<bool>("SubDConvertKeepOriginalBodies", false);
            _subDToMeshMaxDeviation = new TextInputPersistentToolOption("SubDConvertMaxDeviation", meshSettings.Deviation);
            // The user setting holds the angle in degrees, while the option works in radians;
            // PropertyValueChanged converts the other way when it writes back.
            _subDToMeshMaxAngle = new TextInputPersistentToolOption("SubDConvertMaxAngle", Numeric.Angle.ToRadians(meshSettings.Angle));
            // A positive stored aspect ratio means the check is on, which matches the signed value
            // that PropertyValueChanged writes.
            _subDToMeshAspectRatio = new PersistentToolOption<bool>("SubDConvertMeshAspectRatio", meshSettings.AspectRatio > 0);
            _subDToMeshMaxEdgeLength = new PersistentToolOption<bool>("SubDConvertMeshMaxEdgeLength", meshSettings.MaxEdgeLength > 0);
            State = ConvertState.MeshToSubD;
        }

        /// <summary>
        /// Kept in step with the combo's selected index by UpdateSelectType and
        /// PropertyValueChanged, and read by ExecuteCommand and the tool guide update.
        /// </summary>
        internal ConvertState State;

        /// <summary>
        /// The entries are in the same order as ConvertState, so an index into this array is also a
        /// valid ConvertState value.
        /// </summary>
        internal static string[] ConversionTypes = new string[]
        {
            Resources.SubDConvertFacetsToSubD,
            Resources.SubDConvertSolidToSubD,
            Resources.SubDConvertSubDToFacets,
            Resources.SubDConvertSubDToSolid
        };

        /// <summary>
        /// Initializes or clears tool options.
        /// </summary>
        /// <param name="optionsPanel">The optionsPanel to use to add options.</param>
        /// <param name="enable">True to add and enable tool options, false to clear options from the options panel.</param>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                _optionsGroup = new SubDConvertOptionsGroup(optionsPanel, this);
            }
            else
            {
                // Assumes an earlier call with enable set to true; if no group was created,
                // _optionsGroup is null here and the call throws.
                _optionsGroup.Dispose();
                _optionsGroup = null;
            }
        }

        /// <summary>
        /// Update the visibility of the options from the tools.
        /// </summary>
        private void UpdateToolOptionsVisibility()
        {
            // The options group can be gone, for example after the options were cleared, so
            // visibility changes are skipped until a group exists again.
            if (_optionsGroup == null)
            {
                return;
            }
            _optionsGroup.UpdateVisibility();
        }

        /// <summary>
        /// The conversion type used in the tool options.
        /// </summary>
        internal IComboOption<string> ConversionType
        {
            // Assigned from outside this class; IsEnabled reads these option properties, so they
            // must be set before the handler is enabled.
            get;
            set;
        }

        /// <summary>
        /// The fit tolerance used in the tool options.
        /// </summary>
        internal INumericInputOptionWithDefault MeshToSubDConversionFitTol
        {
            get;
            set;
        }

        /// <summary>
        /// The max deviation used in the tool options.
        /// </summary>
        internal INumericInputOption SubDToMeshMaxDeviation
        {
            get;
            set;
        }

        /// <summary>
        /// The max angle used in the tool options.
        /// </summary>
        internal INumericInputOption SubDToMeshMaxAngle
        {
            get;
            set;
        }

        /// <summary>
        /// The aspect ratio used in the tool options.
        /// </summary>
        internal IInputOptionWithCheck SubDToMeshAspectRatio
        {
            get;
            set;
        }

        /// <summary>
        /// The max edge length used in the tool options.
        /// </summary>
        internal IInputOptionWithCheck SubDToMeshMaxEdgeLength
        {
            get;
            set;
        }
        /// <summary>
        /// Enable or disable the handler.
        /// </summary>
        public override bool IsEnabled
        {
            set
            {
                // Runs only on a real change, so the events are never subscribed twice and never
                // unsubscribed when they were not subscribed.
                if (value != IsEnabled)
                {
                    // The stored values are transferred before base.IsEnabled changes, in both
                    // directions, so the controls and the persisted options stay matched for each
                    // of the seven options.
                    _conversionTypeIndex.TransferValue(this, value);
                    _meshToSubDConversionFitTol.TransferValue((object) this, (INumericInputOption) MeshToSubDConversionFitTol, value);
                    _keepOriginal.TransferValue(this, value);
                    _subDToMeshMaxDeviation.TransferValue(this, SubDToMeshMaxDeviation, value);
                    _subDToMeshMaxAngle.TransferValue(this, SubDToMeshMaxAngle, value);
                    _subDToMeshAspectRatio.TransferValue(this, value);
                    _subDToMeshMaxEdgeLength.TransferValue(this, value);
                    base.IsEnabled = value;
                    if (value)
                    {
                        // Full mode is what lets Window_PreselectionHitListChanged raise face hits
                        // to whole bodies.
                        Mode = SelectMode.Full;
                        base.Window.PreselectionHitListChanged += Window_PreselectionHitListChanged;
                        ConversionType.ValueChanged += PropertyValueChanged;
                        SubDToMeshMaxDeviation.ValueChanged += PropertyValueChanged;
                        SubDToMeshMaxAngle.ValueChanged += PropertyValueChanged;
                        SubDToMeshAspectRatio.CheckedChanged += PropertyValueChanged;
                        SubDToMeshMaxEdgeLength.CheckedChanged += PropertyValueChanged;
                        // The saved index is pushed into the combo after ValueChanged is hooked;
                        // UpdateSelectType then sets State and Type directly, so they match the
                        // index even when PropertyValueChanged returns early because the handler
                        // is not active.
                        ConversionType.SelectedIndex = _conversionTypeIndex.CurrentValue;
                        UpdateSelectType();
                        showZoomLegendBefore = Window.ShowZoomLegend;
                        // The legend is forced on only when no special results are active, and the
                        // prior setting was saved just above.
                        if (!GraphicsSceneContext.SpecialResultsActive)
                            Window.SetShowZoomLegend(true, true);
                    }
                    else
                    {
                        Mode = SelectMode.Single;
                        base.Window.PreselectionHitListChanged -= Window_PreselectionHitListChanged;
                        ConversionType.ValueChanged -= PropertyValueChanged;
                        SubDToMeshMaxDeviation.ValueChanged -= PropertyValueChanged;
                        SubDToMeshMaxAngle.ValueChanged -= PropertyValueChanged;
                        SubDToMeshAspectRatio.CheckedChanged -= PropertyValueChanged;
                        SubDToMeshMaxEdgeLength.CheckedChanged -= PropertyValueChanged;
                        // The legend is restored only when the tool changed it and it is still
                        // shown, so a legend the user hid while the tool was running stays hidden.
                        if (Window.ShowZoomLegend != showZoomLegendBefore && Window.ShowZoomLegend)
                            Window.SetShowZoomLegend(showZoomLegendBefore, true);
                    }

                    // Called last in both branches, so the command handlers are registered only
                    // after the options are wired, and removed only after they are unwired.
                    SetCommandHandlers(value);
                }
            }
            get
            {
                return base.IsEnabled;
            }
        }

        /// <summary>
        /// Initialization done when a tool guide state initialized.
        /// </summary>
        /// <param name="dialog"></param>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSubDConvertSelect"));
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideSubDConvertComplete"));
        }

        /// <summary>
        /// Start the selection
        /// </summary>
        /// <param name="cursorRay"></param>
        public override void StartClick(ILine cursorRay)
        {
            // The selection is handled first, so SetDefaultValues then works from the current
            // preselection.
            Window.HandleSelection();
            SetDefaultValues();
        }

        /// <summary>
        /// Update the selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // In full mode a picked face counts as its whole body, which is the level each
            // conversion works at.
            if (Mode == SelectMode.Full)
                ToolHelper.UpselectFacesToBodies(e);
        }

        /// <summary>
        /// Update selection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_SelectionChanged(object sender, SelectionEventArgs e)
        {
            ((ITreeHandler)this).TreeClicked(CurrentContext.SingleSelection);
            // Re-derives the fit tolerance from the mesh under the cursor, unless the user has
            // already typed one in.
            SetDefaultValues();
        }

        /// <summary>
        /// Executes convert command
        /// </summary>
        private void ExecuteCommand()
        {
            // With no active window there is no root selection to read, so nothing is run.
            if (InteractionWindow.ActiveWindow == null)
                return;

            if (State == ConvertState.MeshToSubD)
            {
                // Meshes take priority: nominal faces are converted only when the selection holds
                // no mesh.
                List<IMesh> meshes = ((IHasRootContext)Window).RootContext.Selection.OfType<IMesh>().ToList();
                List<INominalFace> nominalFaces = ((IHasRootContext)Window).RootContext.Selection.OfType<INominalFace>().ToList();
                double tolerance = MeshToSubDConversionFitTol.Value;
                ConvertMeshToSubDCommand command = null;
                if (meshes.Any())
                {
                    // The keep-original flag is passed for two separate arguments, here and in the
                    // two commands after it.
                    command = new ConvertMeshToSubDCommand(Window, meshes, tolerance, _keepOriginal.CurrentValue, _keepOriginal.CurrentValue);
                }
                else if (nominalFaces.Any())
                {
                    command = new ConvertMeshToSubDCommand(Window, nominalFaces, tolerance);
                }
                Session.Current.ExecuteCommand(command);

            }
            else if (State == ConvertState.SolidToSubD)
            {
                List<INominalBody> bodies = new List<INominalBody>(((IHasRootContext)Window).RootContext.Selection.OfType<INominalBody>());
                // Solid-to-SubD runs only when the UseOpenSubDiv incubator option is on; otherwise
                // completing the tool does nothing for this state.
                if (bodies.Count > 0 && IncubatorOptions.UseOpenSubDiv)
                {
                    ConvertCadToSubDCageCommand command = new ConvertCadToSubDCageCommand(Window, bodies, _keepOriginal.CurrentValue, _keepOriginal.CurrentValue);
                    Session.Current.ExecuteCommand(command);
                }
            }
            else if (State == ConvertState.SubDToMesh)
            {
                ICollection<IEvaluation> evaluations =  ((IHasRootContext)Window).RootContext.Selection.OfType<INominalBody>().Create<IEvaluation>();
                if (evaluations.Count > 0)
                {
                    double deviation = SubDToMeshMaxDeviation.Value;
                    double angle = SubDToMeshMaxAngle.Value;
                    // An unchecked aspect ratio or edge length is passed as -1 in place of the
                    // value; for example, with the edge length unchecked the command gets -1
                    // whatever number the field shows.
                    double aspectRatio = SubDToMeshAspectRatio.Checked ? SubDToMeshAspectRatio.Value : -1;
                    double maxEdgeLength = SubDToMeshMaxEdgeLength.Checked ? SubDToMeshMaxEdgeLength.Value : -1;
                    MeshConvertCommand command = new MeshConvertCommand(Window, evaluations, deviation, angle, aspectRatio, maxEdgeLength, _keepOriginal.CurrentValue, _keepOriginal.CurrentValue);
                    Session.Current.ExecuteCommand(command);
                }
            }
            else if (State == ConvertState.SubDToSolid)
            {
                ICollection<INominalBody> bodies = ((IHasRootContext)Window).RootContext.Selection.OfType<INominalBody>().Create();
                if (bodies.Count > 0)
                {
                    // Only the third argument follows the keep-original option; the second and
                    // fifth are fixed at true and false.
                    ConvertSubDToCADCommand command = new ConvertSubDToCADCommand(Window, bodies, true, _keepOriginal.CurrentValue, false);
                    Session.Current.ExecuteCommand(command);

                }
            }
        }

        /// <summary>
        /// Sets the fit tolerance to the preselected mesh's average edge length in the scale of its
        /// placement. It stops at once if the user has changed the tolerance or if nothing
        /// preselected is a mesh.
        /// </summary>
        public void SetDefaultValues()
        {
            if (MeshToSubDConversionFitTol.IsUserModified || CurrentContext.Preselection == null)
                return;

            IMesh theMesh = CurrentContext.Preselection as IMesh;
            if (theMesh == null)
                return;

            BodyDisplay display = GraphicsSceneContext.GetMeshDisplay(theMesh);
            // A mesh with no display or no connected mesh keeps its current tolerance, because no
            // edge length can be measured.
            if (display != null && display.ConnectedMesh != null)
            {
                Matrix transform = Matrix.Identity;
                double scaleFactor = 1.0;
                // For an occurrence, the scale is taken from the inverse of its transform from the
                // master.
                if (theMesh is IMeshOcc)
                {
                    transform = ((IMeshOcc)theMesh).TransformFromMaster.Inverse;
                    scaleFactor = transform.Scale;
                }

                // A master transform that is not the identity multiplies the scale further. For
                // example, an inverse occurrence scale of 2 and a master scale of 0.5 give a
                // factor of 1.0, so an average edge length of 0.3 sets the tolerance to 0.3. Only
                // the scale factor is used after this point.
                if (theMesh.MasterTransform != Matrix.Identity)
                {
                    transform = theMesh.MasterTransform;
                    scaleFactor *= transform.Scale;
                }

                double defaultValue = display.ConnectedMesh.AverageEdgeLength()
                                      * scaleFactor;

                MeshToSubDConversionFitTol.Value = defaultValue;
            }
        }

        /// <summary>
        /// Handles setting or unsetting of command executes/update event handlers.
        /// </summary>
        /// <param name="add">true to set handlers, false to clear handlers</param>
        private void SetCommandHandlers(bool add)
        {
            // Each pair of Execute and Update handlers is hooked or unhooked together under its
            // command name, so every command is either fully handled or not handled at all.
            UICommandHelper.SetCommandHandlers("ToolGuideSubDConvertComplete", ToolGuideSubDConvertSubDComplete_Execute, ToolGuideSubDConvertSubDComplete_Update, add);
            UICommandHelper.SetCommandHandlers("SubDConvertKeepOriginalBodies", SubDConvertKeepOriginalBodies_Execute, SubDConvertKeepOriginalBodies_Update, add);
            UICommandHelper.SetCommandHandlers("SubDConvertMeshAspectRatio", SubDConvertMeshAspectRatio_Execute, SubDConvertMeshAspectRatio_Update, add);
            UICommandHelper.SetCommandHandlers("SubDConvertMeshMaxEdgeLength", SubDConvertMeshMaxEdgeLength_Execute, SubDConvertMeshMaxEdgeLength_Update, add);
        }

        /// <summary>
        /// Executes convert command
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolGuideSubDConvertSubDComplete_Execute(object sender, EventArgs e)
        {
            // Ignores the command while this handler is not the active one, because the command
            // name is shared.
            if (!IsActive) return;
            ExecuteCommand();
        }

        private void ToolGuideSubDConvertSubDComplete_Update(object sender, EventArgs e)
        {
            if (!IsActive) return;
            // Reads the selection of the active window, not of Window, and then decides whether
            // Complete can be used for the current State.
            ICollection<IEvaluation> selection = ((IHasRootContext)InteractionWindow.ActiveWindow).RootContext.Selection;
            bool enabled = false;
            UICommand command = (UICommand)sender;
            // Only meshes count in this state, so a selection of nominal faces alone leaves
            // Complete disabled, even though ExecuteCommand would convert them.
            if (State == ConvertState.MeshToSubD)
                enabled = selection.Any(eval => eval is IMesh);
            else if (State == ConvertState.SolidToSubD)
                enabled = selection.Any(eval => eval is INominalBody && !(((IBodyForm)(eval as INominalBody).Form)?.Body is ISubDivBody));
            else
                enabled = selection.Any(eval => eval is INominalBody && ((IBodyForm)(eval as INominalBody).Form)?.Body is ISubDivBody);
            command.Enabled = enabled;
        }

        /// <summary>
        /// UI Command keep original handlers
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void SubDConvertKeepOriginalBodies_Execute(object sender, EventArgs e)
        {
            // Flips the stored value directly; the command's check mark follows on its next
            // Update.
            _keepOriginal.CurrentValue = !_keepOriginal.CurrentValue;
        }

        private void SubDConvertKeepOriginalBodies_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = _keepOriginal.CurrentValue;
        }

        private void SubDConvertMeshAspectRatio_Execute(object sender, EventArgs e)
        {
            // Setting Checked raises CheckedChanged, which is hooked while the handler is enabled,
            // so the toggle also reaches the user mesh settings through PropertyValueChanged.
            SubDToMeshAspectRatio.Checked = !SubDToMeshAspectRatio.Checked;
        }

        private void SubDConvertMeshAspectRatio_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = SubDToMeshAspectRatio.Checked;
        }

        private void SubDConvertMeshMaxEdgeLength_Execute(object sender, EventArgs e)
        {
            // The same as the aspect ratio toggle above: the change flows through CheckedChanged
            // into MeshSettings.MaxEdgeLength.
            SubDToMeshMaxEdgeLength.Checked = !SubDToMeshMaxEdgeLength.Checked;
        }

        private void SubDConvertMeshMaxEdgeLength_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = SubDToMeshMaxEdgeLength.Checked;
        }

        /// <summary>
        /// Update the convert state in response to option change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PropertyValueChanged(object sender, EventArgs e)
        {
            // Events from the shared option controls are ignored while this handler is not the
            // active one.
            if (!IsActive)
                return;

            MeshSettings settings = UserSettings.Default.MeshSettings;
            if (sender == ConversionType)
            {
                // The new index is saved first, so it is restored the next time the handler is
                // enabled.
                _conversionTypeIndex.CurrentValue = ConversionType.SelectedIndex;
                State = (ConvertState)ConversionType.SelectedIndex;
                // Both SubD source states select SubD bodies, which means switching between them
                // changes only State and not Type.
                switch (State)
                {
                    case ConvertState.MeshToSubD:
                        Type = SelectType.Mesh;
                        break;
                    case ConvertState.SolidToSubD:
                        Type = SelectType.Solid;
                        break;
                    case ConvertState.SubDToMesh:
                    case ConvertState.SubDToSolid:
                        Type = SelectType.SubD;
                        break;
                }
                // Only a change of conversion type alters which options and HUDs are shown, so
                // only this branch refreshes them.
                UpdateVisibilities();
            }
            else if (sender == SubDToMeshMaxDeviation)
            {
                settings.Deviation = SubDToMeshMaxDeviation.Value;
            }
            else if (sender == SubDToMeshMaxAngle)
            {
                // The option holds radians and the setting holds degrees, so the value is
                // converted back before it is stored.
                settings.Angle = Angle.ToDegrees(SubDToMeshMaxAngle.Value);
            }
            else if (sender == SubDToMeshAspectRatio)
            {
                // The sign records the check state while the size keeps the number: a value of 4
                // left unchecked is stored as -4, and the constructor then reads it as off because
                // it is not positive.
                settings.AspectRatio = SubDToMeshAspectRatio.Checked ? SubDToMeshAspectRatio.Value : -SubDToMeshAspectRatio.Value;
            }
            else if (sender == SubDToMeshMaxEdgeLength)
            {
                // Uses the same signed encoding as the aspect ratio, which the constructor reads
                // back with its test for a value above zero.
                settings.MaxEdgeLength = SubDToMeshMaxEdgeLength.Checked ? SubDToMeshMaxEdgeLength.Value : -SubDToMeshMaxEdgeLength.Value;
            }
        }

        /// <summary>
        /// Uses the same index-to-State and State-to-Type mapping as PropertyValueChanged, but runs
        /// without the IsActive check and without the visibility refresh, so it is suited to the
        /// enable path.
        /// </summary>
        private void UpdateSelectType()
        {
            _conversionTypeIndex.CurrentValue = ConversionType.SelectedIndex;
            State = (ConvertState)ConversionType.SelectedIndex;
            switch (State)
            {
                case ConvertState.MeshToSubD:
                    Type = SelectType.Mesh;
                    break;
                case ConvertState.SolidToSubD:
                    Type = SelectType.Solid;
                    break;
                case ConvertState.SubDToMesh:
                case ConvertState.SubDToSolid:
                    Type = SelectType.SubD;
                    break;
            }
        }

        /// <summary>
        /// Update the visibility of the options and HUDs from the tools.
        /// </summary>
        private void UpdateVisibilities()
        {
            UpdateToolOptionsVisibility();
            // The tool's HUDs are refreshed together with the options panel, so both follow the
            // conversion type.
            _tool.UpdateHudVisibility();
        }

        /// <summary>
        /// Processes a Keyboard KeyDown event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Forms.KeyEventArgs" />.</param>
        /// <returns>If the event was handled true, otherwise false.</returns>
        public bool ProcessKeyDown(KeyEventArgs e)
        {
            var handled = false;
            // Return works the same as the Complete button, and only while that command is
            // enabled, so for example it does nothing when the selection has no item that fits the
            // current conversion.
            if (e.KeyCode == Keys.Return)
            {
                var command = UICommandManager.Instance.GetUICommand("ToolGuideSubDConvertComplete");
                if (command.Enabled)
                {
                    UICommandManager.Instance.ExecuteUICommand(command.CommandName);
                    handled = true;
                }
            }
            if (handled)
            {
                // Suppressing the key press keeps the Return from also reaching other controls
                // once the conversion has run.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
            return handled;
        }

        /// <summary>
        /// Processes a Keyboard KeyPress event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Forms.KeyPressEventArgs" />.</param>
        /// <returns>If the event was handled true, otherwise false.</returns>
        public bool ProcessKeyPress(KeyPressEventArgs e)
        {
            // Key presses are never handled here, and the same holds for key-up events.
            return false;
        }

        /// <summary>
        /// Processes a Keyboard KeyUp event.
        /// </summary>
        /// <param name="e">The <see cref="T:System.Windows.Forms.KeyEventArgs" />.</param>
        /// <returns>If the event was handled true, otherwise false.</returns>
        public bool ProcessKeyUp(KeyEventArgs e)
        {
            return false;
        }
    }
}
