using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    /// <summary> Cavity Detection Tool handler </summary>
    internal partial class FindCavityHandler : BaseMeshClickHandler
    {
        #region ToolOptionUI

        /// <summary> Options panel for the Cavity Detection Tool </summary>
        public sealed partial class FindCavityOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            protected override string HeaderText
            {
                get { return Properties.Resources.FindCavityOptionsTitle; }
            }

            protected override System.Drawing.Image HeaderImage
            {
                get
                {
                    return Properties.ImageResources.ToolOptionsHeader16;
                }
            }

            readonly IInputOptionWithCheck maxOpeningDistance;
            public INumericInputOption MaxOpeningDistance { get { return maxOpeningDistance; } }

            /// <summary>
            /// One row: the maximum opening, a positive length switched on and off by its check box.
            /// </summary>
            public FindCavityOptionsGroup(IDynamicToolOptionsPanel optionsPanel, FindCavityHandler handler)
                : base(optionsPanel)
            {
                IOptionGroup itemContainer = CreateItemContainer();
                this.maxOpeningDistance = CreateSelfContainedCheckBoxTextInput(itemContainer.SubItems, OptionValueType.Positive, handler, 0, "FindCavityOptionMaxOpening");
                SubItems.Add(itemContainer);
            }
        }

        FindCavityOptionsGroup optionsGroup;
        public FindCavityOptionsGroup OptionsGroup { get { return optionsGroup; } }
        /// <summary>
        /// Persisted text of the opening distance and its enabled flag, both transferred into the
        /// panel when the tool is enabled.
        /// </summary>
        TextInputPersistentToolOption persistentMaxCavityOpening;
        PersistentToolOption<bool>    persistentMaxCavityOpeningEnabled;
        /// <summary>
        /// Preview meshes with colours filled by MeshCavityCommand and drawn in Render. The list is
        /// cleared before every run so old cavities disappear.
        /// </summary>
        List<Pair<BodyDisplay, Color>> tempMeshes;

        public FindCavityHandler(IInteractionWindow window)
            : base(window)
        {
            // The opening limit starts off, at 10 mm.
            persistentMaxCavityOpening = new TextInputPersistentToolOption("FindCavityMaxOpening", 0.01);
            persistentMaxCavityOpeningEnabled = new PersistentToolOption<bool>("FindCavityMaxOpeningEnabled", false);
            tempMeshes = new List<Pair<BodyDisplay, Color>>();
        }

        /// <summary> Initialize the tool option panel for the Cavity Detection Tool </summary>
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                optionsGroup = new FindCavityOptionsGroup(optionsPanel, this);
                optionsGroup.ValueChanged += optionsGroup_ValueChanged;
            }
            else if (optionsGroup != null)
            {
                // Only unhooks the event; the group is disposed in IsEnabled instead.
                optionsGroup.ValueChanged -= optionsGroup_ValueChanged;
            }
        }

        private void optionsGroup_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary> Set command handlers for the Find Cavity Tool tool option panel </summary>
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("FindCavityOptionMaxOpening",
                FindCavityOptionMaxOpening_Execute,
                FindCavityOptionMaxOpening_Update,
                add);
        }
        /// <summary> Command handler for FindCavityOptionMaxOpening </summary>
        bool MaxCavityOpeningEnabled 
        { 
            get { return persistentMaxCavityOpeningEnabled.CurrentValue; }
            set { persistentMaxCavityOpeningEnabled.CurrentValue = value; }
        }
        private void FindCavityOptionMaxOpening_Execute(object sender, UICommandEventArgs e) { MaxCavityOpeningEnabled = ! MaxCavityOpeningEnabled; }
        private void FindCavityOptionMaxOpening_Update(object sender, EventArgs e) { ((UICommand)sender).Checked = MaxCavityOpeningEnabled; }
        #endregion

        #region Handler
        /// <summary> Check if target can be targeted by the Cavity Detection Tool </summary>
        /// <returns> True if the target is a valid mesh target </returns>
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Target must be a Mesh.
            if (!(target is IMesh) || target == null)
                return false;

            return !Targets.Contains(target);
        }

        /// <summary> Executes the Cavity Detection command </summary>
        public override bool ExecuteCommand()
        {
            if (AliveTargets.Count > 0)
            {
                tempMeshes.Clear();
                // A MaxOpening of 0 means the opening limit is turned off.
                MeshCavityCommand findCavityCommand = new MeshCavityCommand(Window, AliveTargets, tempMeshes, MaxOpening);
                Session.Current.ExecuteCommand(findCavityCommand);
                TargetPoints.Clear();
            }
            else // Clear preview if no targets remain.
            {
                // With no targets left, the preview is emptied and the scenes are refreshed so the
                // old cavities stop drawing.
                tempMeshes.Clear();
                ((IHostWindow)InteractionWindow.ActiveWindow).UpdateScenes(UpdateSceneType.ListenerUiUpdate, false, true);
            }

            return true;
        }

        public override string Hint
        {
            get { return Properties.HintResources.FindCavitySelectFacetedBody; }
        }

        public override bool IsEnabled
        {
            get 
            { 
                return base.IsEnabled; 
            }
            set 
            {
                if (value != IsEnabled)
                {
                    base.IsEnabled = value;
                    SetCommandHandlers(value);
                    // This relies on optionsGroup already existing, so InitializeToolOptions must
                    // run before the tool is enabled.
                    persistentMaxCavityOpening.TransferValue(this, optionsGroup.MaxOpeningDistance, value);
                    persistentMaxCavityOpeningEnabled.TransferValue(this, value);
                    // While undo or redo is rolling, no cavity search is started from the current
                    // selection.
                    if (value && !UndoManagerBase.Instance.IsRolling)
                    {
                        //Check if any theres objects selected before enabling this tool
                        ICollection<SelectionPoint> selection = CurrentContext.SelectionPoints;
                        // Deferred to the view's message loop; the captured selection is filtered,
                        // searched once and then cleared.
                        Window.ActiveView.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate()
                        {
                            foreach (SelectionPoint point in selection)
                            {
                                if (IsValid(point.Target, true, true))
                                    TargetPoints.Add(point);
                            }
                            if (AliveTargets.Count > 0)
                                ExecuteCommand();
                            CurrentContext.ClearSelection();
                        }));
                    }
                    if (!value)
                    {
                        // The group is disposed but the field is not cleared; the next
                        // InitializeToolOptions replaces it.
                        optionsGroup.Dispose();
                    }
                }
            }
        }

        /// <summary> Draws the Cavity Detection preview </summary>
        /// <returns> True if the preview was successfully drawn </returns>
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            if (tempMeshes.Count > 0)
                ((GraphicsScene)graphics.OriginalScene).DrawMeshIntersections(tempMeshes);
            
            // Reports true even when there is nothing to draw.
            return true;
        }
        
        /// <summary> Returns max opening distance used for calculation. </summary>
        private double MaxOpening  
        {
            get
            {
                if (MaxCavityOpeningEnabled)
                    return optionsGroup.MaxOpeningDistance.Value;
                return 0;
            }
        }
    }
    #endregion
}
