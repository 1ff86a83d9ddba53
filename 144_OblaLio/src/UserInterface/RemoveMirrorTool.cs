/*
 * Runs the add and remove mirror tool: picking, preselection, escape and hints are forwarded to a
 * RemoveMirrorToolHandler, and the tool switches that handler between adding and removing mirror
 * faces. The tool guide offers buttons that switch to MirrorTool in body or face mode, plus an Add
 * and Remove pair whose checked state follows Mode. Enabling the tool wires up the handler, the
 * guide commands, the preselection event and a selection post filter, then seeds the handler from
 * the selected faces. Disabling undoes these steps and redraws if the handler changed the mirror
 * display. The post filter accepts faces outside any pattern and, while the mirror plane is being
 * picked, datums.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Api.V19.Geometry;
using OblaLio.UICommands;
using OblaLio.Api.V19;
using OblaLio.Commands;
using OblaLio.Api.V19.Modeler;
using OblaLio.Api.V19.Display;
using OblaLio.Api.V19.Extensibility;
using ColorWPF = System.Windows.Media.Color;

namespace OblaLio.UserInterface
{
    internal class RemoveMirrorTool : Tool, IHasToolHints, ISelectionPostFilter
    {
        private OblaLio.UICommands.UICommand toolGuideSelectMirror;
        /// <summary>
        /// Button groups for the guide dialog, filled when InitializeToolGuideCommands runs.
        /// </summary>
        private readonly List<OblaLio.UICommands.UICommand> toolGuideMirrorBodyFaceGroupCommands = new List<OblaLio.UICommands.UICommand>();
        private readonly List<OblaLio.UICommands.UICommand> toolGuideAddRemoveMirrorGroupCommands = new List<OblaLio.UICommands.UICommand>();

        private RemoveMirrorToolHandler handler;

        // This is a workaround for fixing allowing a selection filter to change when input changes modes.
        private readonly PickboxPlugin pickboxPlugin;

        /// <summary>
        /// Add and remove mirror action type
        /// </summary>
        private MirrorAddRemoveMode mode;

        /// <summary>
        /// The mode is stored in the field and also set on the handler, since the Mode property
        /// reads it from the handler.
        /// </summary>
        public RemoveMirrorTool(IInteractionWindow window, MirrorAddRemoveMode mode)
            : base(window)
        {
            this.mode = mode;
            handler = new RemoveMirrorToolHandler(window);
            handler.Mode = mode;
            // The plugin is kept so the Mode setter can reassign its filter later.
            pickboxPlugin = PickboxPlugin.RegisterStandardPickboxPlugin(this, DefaultFaceModeFilter);
        }

        protected override void InitializeToolGuideCommands(bool enable)
        {
            base.InitializeToolGuideCommands(enable);

            // Both group lists are emptied first, so every call rebuilds the groups from empty
            // lists.
            toolGuideMirrorBodyFaceGroupCommands.Clear();
            toolGuideAddRemoveMirrorGroupCommands.Clear();
            toolGuideSelectMirror = 
                UICommandHelper.SetCommandHandlers("ToolGuideSelectMirror", 
                new OblaLio.UICommands.UICommandEventHandler(this.ExecuteGuideSelectMirror), 
                                                              this.UpdateGuideSelectMirror, enable);
            UICommandHelper.SetCommandHandlers("ToolGuideSelectBody", 
                                               new OblaLio.UICommands.UICommandEventHandler(this.ExecuteGuideSelectBody), 
                                               this.UpdateGuideSelectBody, enable, toolGuideMirrorBodyFaceGroupCommands);
            UICommandHelper.SetCommandHandlers("ToolGuideSelectFace", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteGuideSelectFace), 
                                                              this.UpdateGuideSelectFace, enable, toolGuideMirrorBodyFaceGroupCommands);
            UICommandHelper.SetCommandHandlers("AddMirror", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteAddMirror),
                                                              this.UpdateAddMirror, enable, toolGuideAddRemoveMirrorGroupCommands);
            UICommandHelper.SetCommandHandlers("RemoveMirror", new OblaLio.UICommands.UICommandEventHandler(this.ExecuteRemoveMirror),
                                                              this.UpdateRemoveMirror, enable, toolGuideAddRemoveMirrorGroupCommands);          
        }

        /// <summary>
        /// Relies on InitializeToolGuideCommands having run, because that method assigns
        /// toolGuideSelectMirror and fills both groups.
        /// </summary>
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButton(toolGuideSelectMirror);
            dialog.AddButtonGroup(toolGuideMirrorBodyFaceGroupCommands);
            dialog.AddButtonGroup(toolGuideAddRemoveMirrorGroupCommands);          
        }

        /// <summary>
        /// This method and ExecuteGuideSelectBody both switch the window to MirrorTool in body
        /// mode, passing the clicked command's text.
        /// </summary>
        public void ExecuteGuideSelectMirror(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;

            SetToolCommand.Execute(Window, new MirrorTool(Window, MirrorToolMode.MirrorBodyMode), command.Text);
        }

        /// <summary>
        /// The switch-to-MirrorTool buttons are always shown unchecked, since they act as one-shot
        /// actions rather than states.
        /// </summary>
        private void UpdateGuideSelectMirror(object sender, EventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;
            command.Checked = false;
        }

        public void ExecuteGuideSelectBody(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;

            SetToolCommand.Execute(Window, new MirrorTool(Window, MirrorToolMode.MirrorBodyMode), command.Text);
        }

        private void UpdateGuideSelectBody(object sender, EventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;
            command.Checked = false;
        }
        public void ExecuteGuideSelectFace(object sender, UICommandEventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;

            SetToolCommand.Execute(Window, new MirrorTool(Window, MirrorToolMode.MirrorFaceMode), command.Text);
        }

        private void UpdateGuideSelectFace(object sender, EventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;
            command.Checked = false;
        }

        /// <summary>
        /// Mode changes only when the tool is currently removing, so clicking Add while already
        /// adding does nothing.
        /// </summary>
        private void ExecuteAddMirror(object sender, EventArgs e)
        {
            if (!IsActive) return;

            if (Mode == MirrorAddRemoveMode.MirrorRemoveMode)
                Mode = MirrorAddRemoveMode.MirrorAddMode;
        }

        /// <summary>
        /// The checked state follows Mode, so the Add and Remove buttons behave as a two-way
        /// toggle.
        /// </summary>
        private void UpdateAddMirror(object sender, EventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;
            command.Checked = Mode == MirrorAddRemoveMode.MirrorAddMode;
        }

        private void ExecuteRemoveMirror(object sender, EventArgs e)
        {
            if (!IsActive) return;

            if (Mode == MirrorAddRemoveMode.MirrorAddMode)
                Mode = MirrorAddRemoveMode.MirrorRemoveMode;
        }

        private void UpdateRemoveMirror(object sender, EventArgs e)
        {
            if (!IsActive) return;

            var command = sender as OblaLio.UICommands.UICommand;
            command.Checked = Mode == MirrorAddRemoveMode.MirrorRemoveMode;
        }

        /// <summary>
        /// The getter reads the handler's mode and the setter writes both the local field and the
        /// handler's mode, so a set shows in the getter.
        /// </summary>
        public MirrorAddRemoveMode Mode    
        {
            get { return handler.Mode; }
            set
            {
                // The comparison goes through the getter and so uses the handler's mode; a
                // matching value returns before the field, the handler or the pickbox filter are
                // touched.
                if (Mode == value) return;

                mode = value;
                handler.Mode = value;

                // Force pickbox to update its filter
                if (pickboxPlugin != null)
                    pickboxPlugin.Filter = DefaultFaceModeFilter;
            }
        }

        protected override void SetupHandles()
        {
            // no extra handles necessary at this time
        }

        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Returning when nothing changes keeps the event subscription and the post-filter
                // push and pop balanced across repeated sets.
                if (value == IsEnabled) return;
                base.IsEnabled = value;

                // The handler and the guide commands follow the enabled state before the window
                // events and the selection filter change.
                EnableHandler(handler, value);
                InitializeToolGuideCommands(value);

                if (value)
                {
                    Window.PreselectionChanged += PreselectionChanged;
                }
                else
                {
                    Window.PreselectionChanged -= PreselectionChanged;

                    // if we're bailing out and the mirror display has been changed, need to request redraw
                    if (handler.Modified)
                    {
                        // The selection and mirror faces are cleared only when the handler reports
                        // a change, followed by a scene update to redraw.
                        CurrentContext.ClearSelection();
                        Window.MirrorDatumDisplay.ClearMirrorFaces();
                        Window.UpdateScenes();
                    }
                }

                // The push on enable pairs with the pop on disable, both made with this tool as
                // the filter.
                if (value)
                    Window.PushSelectionPostFilter(this, true);
                else
                    Window.PopSelectionPostFilter(this, true);

                if (value)
                {
                    // Runs last, after the post filter is in place; only the selected INominalFace
                    // items are passed to the handler.
                    ICollection<INominalFace> selectedFaces = CurrentContext.FilterSelection<INominalFace>();
                    handler.InitFromSelection(selectedFaces);                  
                }
            }
        }

        /// <summary>
        /// Clears the Minus flag from the standard pickbox filter and keeps every other default
        /// flag. The Mode setter assigns this same value each time.
        /// </summary>
        private static readonly PickBoxFilter DefaultFaceModeFilter = PickBox.DefaultFilter & ~PickBoxFilter.Minus;

        public override ToolSectionRequirement SectionRequirement
        {
            get { return ToolSectionRequirement.Any; }
        }

        public override SectionMode SupportedModes
        {
            get { return SectionMode.Body; }
        }

        /// <summary>
        /// Escape is handled by the handler, and its result is returned as this tool's answer.
        /// </summary>
        public override bool CancelInteraction()
        {
            return handler.ProcessEscape();
        }
        protected virtual void PreselectionChanged(object sender, EventArgs eventArgs)
        {
            handler.PreselectionChanged();
        }

        /// <summary>
        /// A face counts when its master passes CanSelectNomFace; a datum counts only while the
        /// mirror plane is being chosen.
        /// </summary>
        bool ISelectionPostFilter.IsValid(IEvaluation selection, bool preselection)
        {
            // A selection that is not a face casts to null, so the face branch then needs a
            // non-null master and otherwise falls through to the datum check.
            INominalFace nomFace = Occurrence.GetMaster((selection as INominalFace));

            if (nomFace != null && CanSelectNomFace(nomFace))
            {
                return true;
            }
            if (handler.State == MirrorState.SelectingMirrorPlane && Occurrence.GetMaster((selection as IDatum)) != null)
            {
                return true;
            }
            return false;
        }


       /// <summary>
       /// A face is rejected when it is deleted or when Pattern.TryGetMember finds it as a member
       /// of a pattern in its parent part.
       /// </summary>
       static bool CanSelectNomFace(INominalFace nomFace)
        {
            if (nomFace.IsDeleted) return false;

            if (Pattern.TryGetMember(nomFace.GetParent<IPart>(), nomFace, out IPatternMember member, out int i))
                return false;

            return true;
        }

        /// <summary>
        /// The hint text comes straight from the handler.
        /// </summary>
        string IHasToolHints.Hint
        {
            get { return handler.Hint; }
        }

    }
}
