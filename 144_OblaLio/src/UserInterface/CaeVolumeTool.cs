/*
 * Runs a volume-extraction tool by handing selection filtering, escape handling, hints, tree
 * clicks and selection-bucket choices to a CaeVolumeHandler that the constructor creates. It also
 * builds HUD controls around a preview slider. The HUD slider and the options panel's
 * PreviewSlider are kept in step in both directions: HUD slider changes are written into the
 * options panel and the scenes are redrawn, and the preview command's Update copies the panel
 * value back into the HUD slider. Enabling the tool enables the handler and pushes this tool as a
 * selection post filter while a flag is raised; disabling pops the filter and cleans up the
 * handler. InitializeToolOptions creates or drops the options panel, and slider syncing does
 * nothing while the panel is absent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio;

namespace OblaLio.UserInterface
{
    public partial class CaeVolumeTool : WindowTool, IHasExpandedHudViewModelInfo,
        IHasHudViewModelInfo, ICustomSortSelectionPostFilter, ISelectionPostFilter, IToolGuide,
        IHasToolHints, ITreeHandler, ISupportToolComplete, ICustomSelectionBucket, IHasToolOptions, IHasDefiningEvaluations
    {
        #region properties
        public CaeVolumeToolOptionsPanel optionsPanel;
        #region IHasHudViewModelInfo Implementation
        public string CommandName
        {
            get
            {
                // The name switches to the special-results command while the scene context reports
                // SpecialResultsActive, so the HUD shows a different command for the same tool.
                if (GraphicsSceneContext.SpecialResultsActive)
                {
                    return "SpecialResultsVolume"; // SpecialResults version
                }
                return "CaeVolumeExtract";
            }
        }

        public string ToolState
        {
            get { return string.Empty; }
        }

        public IList<UICommand> GestureHints
        {
            // Each read copies the shared empty collection into a new list, so callers get an
            // empty list they can change without touching shared state.
            get { return System.Linq.Enumerable.ToList(Collections.EmptyCollection<UICommand>.Default); }
        }

        public bool IsExpanded { get; set; }

        #endregion
        /// <summary>
        /// Add Widgets to Visible Hud for VolumeTool
        /// </summary>
        /// <param name="extended"></param>
        /// <param name="enable"></param>
        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // The command is looked up by the same name in both branches, so teardown unsubscribes
            // from the command returned for the name that setup subscribed to.
            var vCommand = UICommandManager.Instance.GetUICommand("CaeVolumePreviewInsideFaces");
            if (enable)
            {
                //toolstrip button
                IDynamicToolOptionsPanelGroup group = extended.CreateGroup(true);
                IOptionGroup leftAligned = group.CreateItemContainer(OptionGroupOrientation.Vertical, isWrapped: false);
                // The right container is nested inside the vertical left container, so the play
                // button and the slider sit side by side in a row beneath the preview check box.
                IOptionGroup rightAligned = group.CreateItemContainer(OptionGroupOrientation.Horizontal, isWrapped: false);

                previewCheckBox = group.CreateCheckBox(
                    "CaeVolumePreviewInsideFaces", false);
                IButtonOption playButton = group.CreateButton("PlayVolumeExtractPreview", OptionButtonStyle.Image);

                previewHudSlider = group.CreateSlider(handler, 0);
                leftAligned.SubItems.Add(previewCheckBox);
                leftAligned.SubItems.Add(rightAligned);
                rightAligned.SubItems.Add(playButton);
                rightAligned.SubItems.Add(previewHudSlider);

                // The separator holds only a 10-unit vertical spacer and is added to the left
                // container after the button row; previewInsideFacesCommand_Update later shows it
                // only while the preview check box is enabled.
                lineSeparator = group.CreateItemContainer(OptionGroupOrientation.Vertical, isWrapped: false);
                lineSeparator.SubItems.Add(group.CreateVerticalSpacer(10));
                leftAligned.SubItems.Add(lineSeparator);
                group.SubItems.Add(leftAligned);
                group.SubItems.Add(group.CreateButton("CaeVolumeMergeCreatedVolume"));
                IButtonOption buttonOption = group.CreateButton(
                    "CaeVolumeImprintCappingEdges");
                // The imprint-capping-edges button is wrapped in an indented container, so it
                // appears offset under the merge button rather than on its own line.
                IOptionGroup buttonOptionIndentedContainer = group.CreateIndentedContainer(buttonOption);
                group.SubItems.Add(buttonOptionIndentedContainer);
                ICheckBoxOption check = group.CreateCheckBox("CaeVolumeCreateShareTopology", false);
                group.SubItems.Add(check);


                //General Hud input event handlers - setup
                previewHudSlider.ValueChanged += previewHudSlider_ValueChanged;
                previewHudSlider.ValueChanging += previewHudSlider_ValueChanging;
                // Each refresh of the preview command re-evaluates the slider's visibility and
                // resyncs its value from the options panel.
                vCommand.Update += previewInsideFacesCommand_Update;
                playCommandButton.Update += TogglePreviewIcon;


                //other slider settings
                previewHudSlider.Maximum = 1000;
                previewHudSlider.Minimum = 0;
                previewHudSlider.SetValue(1000);
                previewHudSlider.Enabled = handler.PreviewInsideFaces;
            }
            else
            {
                //General Hud input event handlers - teardown
                vCommand.Update -= previewInsideFacesCommand_Update;
                previewHudSlider.ValueChanged -= previewHudSlider_ValueChanged;
                previewHudSlider.ValueChanging -= previewHudSlider_ValueChanging;
                playCommandButton.Update -= TogglePreviewIcon;
            }
        }
        #region IHasExpandedHudViewModelInfo Implementation

        /// <summary>
        /// Use IDynamicToolOptionsPanel expandOptionPanel to add widgets to HUD
        /// Such as Buttons, CheckBox, Sliders and Dynamic Controls
        /// </summary>
        /// <param name="expandedOptionsPanel"></param>
        /// <param name="enable"></param>
        public void InitializeExpandedOptions(IDynamicToolOptionsPanel expandedOptionsPanel, bool enable)
        {

        }
        #endregion

        #region IHasHudViewModelInfo Implementation

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {

        }
        #endregion
        internal ISliderOption<int> previewHudSlider;
        internal IOptionGroup lineSeparator;
        internal ICheckBoxOption previewCheckBox;

        private OblaLio.UICommands.UICommand playCommandButton;
        /// <summary>
        /// Runs on each refresh of the preview command: it ties the separator's visibility to the
        /// check box's Enabled state, sets both Visible and Enabled on the slider from
        /// PreviewInsideFaces, then copies the options panel value into the HUD slider.
        /// </summary>
        private void previewInsideFacesCommand_Update(object sender, EventArgs e)
        {
            UICommand vCommand = (UICommand)sender;
            // Both fields are assigned only once the extended options have been built, so the
            // separator is left alone until then.
            if (lineSeparator != null && previewCheckBox != null)
            {
                lineSeparator.Visible = previewCheckBox.Enabled;
            }
            previewHudSlider.Enabled = previewHudSlider.Visible = handler.PreviewInsideFaces;
            SynchSliderValue();
        }

        /// <summary>
        /// The committed change and the in-progress change run the same steps, so the scene follows
        /// the slider during a drag and not only on release.
        /// </summary>
        private void previewHudSlider_ValueChanged(object sender, System.EventArgs e)
        {
            UpdateSliderValue();
            Window.UpdateScenes();
        }

        private void previewHudSlider_ValueChanging(object sender, System.EventArgs e)
        {
            UpdateSliderValue();
            Window.UpdateScenes();
        }

        private void TogglePreviewIcon(object sender, System.EventArgs e)
        {
            // The icon shows Pause while the handler is animating and Play otherwise.
            playCommandButton.ImageResource = handler.Animating ? "Pause" : "Play";
        }

        private void UpdateSliderValue()
        {
            // The field is read once into a local, and the null-conditional call makes this a
            // no-op while no options panel exists.
            CaeVolumeToolOptionsPanel optionsPanel = this.optionsPanel;
            optionsPanel?.PreviewSlider.SetValue(this.previewHudSlider.Value);
        }
        private void SynchSliderValue()
        {
            // This is the reverse of UpdateSliderValue: the options panel value is copied into the
            // HUD slider, and nothing happens when no panel exists.
            CaeVolumeToolOptionsPanel optionsPanel = this.optionsPanel;
            if (optionsPanel != null)
                this.previewHudSlider.SetValue(optionsPanel.PreviewSlider.Value);
        }
        #endregion
        #region Private fields
        private readonly CaeVolumeHandler handler;
        /// <summary>
        /// Raised only while the filter is being pushed; IsValid passes its state to the handler,
        /// so the handler can tell validation during filter creation apart from ordinary picks.
        /// </summary>
        private OblaLio.Flag creatingSelectionFilter;
        private readonly DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback contextFactory;

        public CaeVolumeTool(IInteractionWindow window)
            : base(window)
        {
            handler = new CaeVolumeHandler(window, this);
            creatingSelectionFilter = new OblaLio.Flag();
            contextFactory = new DesignContextFactoryWithDefiningEvaluationsSelectionsAndFallback(this, false);
        }
        #endregion
        protected override IContextFactory CurrentContextFactory
        {
            get { return contextFactory; }
        }

        /// <summary>
        /// The window's current root selection is reported as the tool's defining evaluations.
        /// </summary>
        IEnumerable<IEvaluation> IHasDefiningEvaluations.WalkDefiningEvaluations
        {
            get { return Window.RootContext.Selection; }
        }
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // The early return stops a repeated set from enabling the handler or pushing the
                // post filter a second time.
                if (value == IsEnabled)
                    return;
                base.IsEnabled = value;
                
                EnableHandler(handler, value);
                if (value)
                {
                    // The using block keeps creatingSelectionFilter raised only for the duration
                    // of PushSelectionPostFilter.
                    using (new SetFlag(creatingSelectionFilter, true, true))
                    {
                        Window.PushSelectionPostFilter(this, true);
                    }
                }
                else
                {
                    // The filter is popped before the handler cleans up, so the handler stops
                    // validating selections before its state is reset.
                    Window.PopSelectionPostFilter(this, true);
                    handler.Cleanup();
                }
            }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Modify; }
        }

        /// <summary>
        /// Interaction counts as cancelled if either the base or the handler consumed the escape;
        /// ProcessEscape runs even when the base has already cancelled.
        /// </summary>
        public override bool CancelInteraction()
        {
            bool cancel = base.CancelInteraction();
            if (handler.ProcessEscape())
            {
                cancel = true;
            }
            return cancel;
        }

        bool ISelectionPostFilter.IsValid(OblaLio.IEvaluation selection, bool preselection)
        {
            // Null and deleted evaluations are rejected before the handler sees them; the
            // preselection argument is not passed on.
            if (selection is null || selection.IsDeleted)
            {
                return false;
            }
            return handler.IsValid(selection, (bool)creatingSelectionFilter);
        }

        bool ICustomSortSelectionPostFilter.TryGetComparer(out IComparer<SelectionHit> comparer)
        {
            return handler.TryGetComparer(out comparer);
        }

        void IToolGuide.InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            // The guide dialog is filled only when the current interaction handler implements
            // IToolGuide; otherwise the dialog is left as it is.
            if (InteractionHandler is IToolGuide guide)
            {
                guide.InitializeToolGuideDialog(dialog);
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not further modification of the
        /// tool is allowed.
        /// </summary>
        public bool Locked
        {
            get { return false; }
        }


        /// <summary>
        /// This event is called when the tool would like to reset itself.
        /// </summary>
        public event EventHandler Reset;

        /// <summary>
        /// Raises the Reset event.
        /// </summary>
        public void OnReset()
        {
            // The null check avoids invoking an event with no subscribers; listeners receive the
            // tool as sender and empty arguments.
            if (Reset != null)
            {
                Reset(this, EventArgs.Empty);
            }
        }

        string IHasToolHints.Hint
        {
            get
            {
                return handler.Hint();
            }
        }

        bool ITreeHandler.TreeClicked(OblaLio.IEvaluation obj)
        {
            return handler.TreeClicked(obj);
        }

        #region ISupportToolComplete Implementation
        /// <summary>
        /// CanComplete and Complete both work through the command manager using the same
        /// completeCommandName.
        /// </summary>
        bool ISupportToolComplete.CanComplete => UICommandManager.Instance.IsUICommandEnabled(
                            completeCommandName, true);

        void ISupportToolComplete.Complete()
        {
            UICommandManager.Instance.ExecuteUICommand(completeCommandName, false);
        }

        string ISupportToolComplete.CompleteCommandName { get { return completeCommandName; } }
        private string completeCommandName;
        #endregion

        SelectionBucket ICustomSelectionBucket.NextSelectionBucket
        {
            get { return handler.NextSelectionBucket; }
        }

        bool? ICustomSelectionBucket.ControlSelection
        {
            get { return handler.ControlSelection; }
        }

        public event EventHandler PanelChanged;
        protected virtual void OnPanelChanged(EventArgs e)
        {
            if (PanelChanged != null)
                PanelChanged(this, e);
        }
        // The options are dynamic panel groups (InitializeToolOptions); there is no Windows Forms panel.
        public System.Windows.Forms.UserControl OptionsPanel
        {
            get { return null; }
        }

        public string OptionsPanelName
        {
            get { return Resources.VolumeExtractOptionsTitle; }
        }
        public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            // The wrapper is kept only while the options are enabled; setting it to null makes
            // UpdateSliderValue and SynchSliderValue do nothing.
            if (enable)
                this.optionsPanel = new CaeVolumeToolOptionsPanel(optionsPanel, this);
            else
                this.optionsPanel = null;
        }

        /// <summary>
        /// This is a no-op by default; subclasses can override it to act on a newly created volume
        /// body.
        /// </summary>
        protected internal virtual void OverrideVolumeBodyCreationComplete(OblaLio.INominalVolumeBody volumeBody) { }
    }
}
