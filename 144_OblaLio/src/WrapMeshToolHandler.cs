/*
 * Drives the interactive wrap-mesh tool. The user picks faces or bodies and presses Complete to
 * send the selected bodies off as a remote task, sees a preview of the mesh that comes back, then
 * presses Complete again to bring the result in. Three temporary tool-guide commands are
 * registered once per type, and this instance's handlers are attached to them or removed whenever
 * IsEnabled changes. Complete depends on the tool's state: while the state is Starting it runs an
 * invoke command, and otherwise it runs a return command and marks the handler completed, which
 * ends the preview. Undo records only the selection mode.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using RalvoLio.ViewModels;
using Unity;
using OblaLio.IoC;
using OblaLio.Collections;
namespace OblaLio
{
    internal class WrapMeshToolHandler : BaseToolHandler, IUndoableState<WrapMeshToolHandler.HandlerUndoState>, ICustomRender
    {
        private WrapMeshToolHandler.WrapMeshOptionsGroup optionsGroup;

        public class HandlerUndoState : IUIState
        {
            /// <summary>
            /// The only value that GetState fills in and RestoreState reads back.
            /// </summary>
            internal WrapMeshToolHandler.Mode Mode { get; set; }

            internal System.Drawing.Color Color { get; set; }

            public string Name
            {
                get
                {
                    return "SnippetSelectToolHandler";
                }
            }
        }
        private sealed class WrapMeshOptionsGroup : DynamicToolOptionsPanelGroupBuilder
        {
            protected override string HeaderText
            {
                get
                {
                    return "Sample Options";
                }
            }

            public WrapMeshOptionsGroup(IDynamicToolOptionsPanel panel, BaseToolHandler handler) : base(panel, null, null, null, null)
            {
            }
        }
        public enum Mode
        {
            SelectFaces,
            SelectBodies
        }

        private WrapMeshTool _tool;
        private readonly IViewModelsInstance _viewModels;
        private bool completed;
        private WrapMeshToolHandler.Mode mode;
        /// <summary>
        /// Runs once per type, before any instance exists, so the command names used by
        /// SetCommandHandlers and InitializeToolGuideDialog are already registered.
        /// </summary>
        static WrapMeshToolHandler()
        {
            UICommandHelper.CreateTemporaryCommand("ToolGuideWrapMeshFaces", "Select Faces", ImageResources.SelectFace, "Select faces to be wrapped.");
            UICommandHelper.CreateTemporaryCommand("ToolGuideWrapMeshBodies", "Select Bodies", ImageResources.SelectBody, "Select bodies to be wrapped.");
            UICommandHelper.CreateTemporaryCommand("ToolGuideWrapMeshComplete", "Complete", ImageResources.Complete, "Wrap selection");
        }
        public WrapMeshToolHandler(IInteractionWindow window, WrapMeshTool tool) : base(window)
        {
            this._tool = tool;
            // The view models supply the task manager that both the invoke command and the return
            // command receive.
            _viewModels = ContainerRepository.RootContainer.Resolve<IViewModelsInstance>();
        }
        public override bool IsEnabled
        {
            get
            {
                return base.IsEnabled;
            }
            set
            {
                // Handlers are attached on enable and detached on disable; removal finds the
                // attached handler because delegates for the same target and method compare equal.
                base.IsEnabled = value;
                this.SetCommandHandlers(value);
                if (value)
                {
                    base.Window.PreselectionHitListChanged += new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
                    return;
                }
                base.Window.PreselectionHitListChanged -= new OnPreselectionHitListChangedEventHandler(this.Window_PreselectionHitListChanged);
            }
        }
        private void Window_PreselectionHitListChanged(object sender, PreselectionHitListEventArgs e)
        {
            // In body mode the preselection hits are raised from faces to their bodies; in face
            // mode the hit list is left as it is.
            if (this.mode == WrapMeshToolHandler.Mode.SelectBodies)
            {
                ToolHelper.UpselectFacesToBodies(e);
            }
        }
        public override bool IsValid(IEvaluation target, bool preselection, bool initializing)
        {
            // Faces and bodies are both accepted in either mode; the mode only changes how
            // preselection is reported.
            return target is INominalFace || target is INominalBody;
        }
        public override void StartClick(ILine cursorRay)
        {
            base.Window.HandleSelection();
        }
        public override void InitializeToolGuideDialog(IToolGuideDialog dialog)
        {
            dialog.AddButtonGroup(new UICommand[]
            {
                UICommandManager.Instance.GetUICommand("ToolGuideWrapMeshFaces"),
                UICommandManager.Instance.GetUICommand("ToolGuideWrapMeshBodies")
            }, ButtonGroupAlignment.Stacked);
            dialog.AddButton(UICommandManager.Instance.GetUICommand("ToolGuideWrapMeshComplete"));
        }
        public MiniToolbarBase CreateMiniToolbar()
        {
            // The toolbar keeps a reference to this handler and ignores value changes from the
            // options panel.
            return new WrapMeshToolHandler.WrapMeshMiniToolbar(this);
        }
        private void SetCommandHandlers(bool add)
        {
            UICommandHelper.SetCommandHandlers("ToolGuideWrapMeshFaces", new UICommandEventHandler(this.ToolGuideWrapMeshFaces_Execute), new EventHandler(this.ToolGuideWrapMeshFaces_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideWrapMeshBodies", new UICommandEventHandler(this.ToolGuideWrapMeshBodies_Execute), new EventHandler(this.ToolGuideWrapMeshBodies_Update), add);
            UICommandHelper.SetCommandHandlers("ToolGuideWrapMeshComplete", new UICommandEventHandler(this.ToolGuideWrapMeshComplete_Execute), new EventHandler(this.ToolGuideWrapMeshComplete_Update), add);
        }
        private void ToolGuideWrapMeshFaces_Execute(object sender, UICommandEventArgs e)
        {
            // Each command handler does nothing while the tool is not active.
            if (!base.IsActive)
            {
                return;
            }
            this.mode = WrapMeshToolHandler.Mode.SelectFaces;
        }
        private void ToolGuideWrapMeshFaces_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            UICommand uICommand;
            uICommand = sender as UICommand;
            // Keeps the Faces and Bodies buttons working as a pair: each one is checked only while
            // its own mode is current.
            uICommand.Checked = (this.mode == WrapMeshToolHandler.Mode.SelectFaces);
        }
        private void ToolGuideWrapMeshBodies_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            this.mode = WrapMeshToolHandler.Mode.SelectBodies;
        }
        private void ToolGuideWrapMeshBodies_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            UICommand uICommand;
            uICommand = sender as UICommand;
            uICommand.Checked = (this.mode == WrapMeshToolHandler.Mode.SelectBodies);
        }
        private void ToolGuideWrapMeshComplete_Execute(object sender, UICommandEventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            IInteractionWindow activeWindow = InteractionWindow.ActiveWindow;
            // Only bodies are taken from the selection, even though faces can also be picked and
            // will enable Complete.
            ICollection<INominalBody> selectedBodies = ((IHasSelection)activeWindow.RootContext).FilterSelection<INominalBody>();
            if (this._tool.WrapMeshToolState == WrapMeshTool.WrapMeshToolStateEnum.Starting)
            {
                // The old state is taken before the command runs; the delegate passed to
                // ExecuteCommandInStages reads the new state when it is called and records both as
                // one UI undo step.
                WrapMeshToolHandler.HandlerUndoState oldState = this.GetState();
                WrapMeshCommandInvoke command = new WrapMeshCommandInvoke(base.Window, selectedBodies, _viewModels.Status.Tasks as IRemoteTaskManager);
                Session.Current.ExecuteCommandInStages(command, delegate
                                                                    {
                                                                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, this.GetState());
                                                                        return true;
                                                                    });
            }
            else
            {
                WrapMeshToolHandler.HandlerUndoState oldState = this.GetState();
                // In any state other than Starting, Complete builds a return command from the
                // tool's current remote task.
                WrapMeshCommandReturn command = new WrapMeshCommandReturn(activeWindow.RootContext, _tool.RemoteTask, _viewModels.Status.Tasks as IRemoteTaskManager);
                Session.Current.ExecuteCommandInStages(command, delegate
                                                                    {
                                                                        UIStateChangeHelper.AddUIStateUndoAction(this, oldState, this.GetState());
                                                                        return true;
                                                                    });
                // Setting this stops Render from drawing the preview.
                this.completed = true;
            }
        }
        private void ToolGuideWrapMeshComplete_Update(object sender, EventArgs e)
        {
            if (!base.IsActive)
            {
                return;
            }
            ICollection<IEvaluation> selection = ((IHasSelection)base.Window.RootContext).Selection;
            if (this._tool.WrapMeshToolState == WrapMeshTool.WrapMeshToolStateEnum.Starting)
            {
                UICommand uICommand;
                uICommand = (sender as UICommand);
                // Before the task starts, Complete is enabled only when the selection holds at
                // least one face or body; in any later state it is always enabled.
                uICommand.Enabled = (selection.OfType<INominalFace>().Any<INominalFace>() || selection.OfType<INominalBody>().Any<INominalBody>());
            }
            else
            {
                UICommand uICommand2;
                uICommand2 = (sender as UICommand);
                uICommand2.Enabled = true;
            }
        }

        /// <summary>
        /// Filled once with a single plum-coloured display built from the remote result, then
        /// reused on every later Render.
        /// </summary>
        private List<Pair<BodyDisplay, System.Drawing.Color>> previewMesh = new List<Pair<BodyDisplay, System.Drawing.Color>>();
        public override bool Render(IGraphics graphics, double pixelSize, bool highLight)
        {
            // The preview is drawn only while a remote task exists, that task has reported info,
            // and Complete has not yet run its return stage.
            if (this._tool.RemoteTask != null && !this.completed && this._tool.RemoteTask.GetInfo != null)
            {
                if (this.previewMesh.Count == 0)
                {
                    // The result is read dynamically: it must expose Coords as a double array and
                    // Nodes as an int array, or the member access fails at run time.
                    dynamic remoteResult = this._tool.RemoteTask.GetInfo as ExpandoObject;
                    
                    double[] arrCoords = remoteResult.Coords;
                    // The coordinates are narrowed to float because ConnectedMesh.Create takes
                    // float arrays.
                    float[] coords = new float[arrCoords.Length];
                    for (int i = 0; i < arrCoords.Length;i++)
                        coords[i] = (float)arrCoords[i];
                    int[] nodes = remoteResult.Nodes;
                    ConnectedMesh constituent = ConnectedMesh.Create((float[])coords, (int[])nodes, (IProgressTrackerTask)null);
                    ConnectedMesh.FaceList faces = constituent.Faces;
                    ConnectedMesh.VertexList vertices = constituent.Vertices;
                    // Each face becomes three consecutive points and one normal. For 2 faces,
                    // bounds holds 6 points (face 0 at 0..2, face 1 at 3..5) and norms holds 2.
                    Point3D[] bounds = new Point3D[faces.Count * 3];
                    Direction[] norms = new Direction[faces.Count];
                    for (int i = 0; i < faces.Count; i++)
                    {
                        bounds[3 * i] = vertices[faces[i].V0].Position;
                        bounds[3 * i + 1] = vertices[faces[i].V1].Position;
                        bounds[3 * i + 2] = vertices[faces[i].V2].Position;
                        norms[i] = faces[i].Normal;
                    }
                    BodyDisplay display = BodyDisplay.CreateBodyDisplay(false);
                    display.ReadFacets(bounds, norms, 1.0d);
                    Pair<BodyDisplay, System.Drawing.Color> newPair = new Pair<BodyDisplay, System.Drawing.Color>(display, System.Drawing.Color.Plum);
                    this.previewMesh.Add(newPair);
                }
                (graphics.OriginalScene as GraphicsScene).DrawMeshIntersections((ICollection<Pair<BodyDisplay, System.Drawing.Color>>) this.previewMesh);
            }

            // Always returns true, whether or not a preview was drawn.
            return true;
        }
        public override void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
        {
            if (enable)
            {
                // The group is built only on enable; disabling leaves the earlier group in the
                // field.
                this.optionsGroup = new WrapMeshToolHandler.WrapMeshOptionsGroup(optionsPanel, this);
            }
        }
        /// <summary>
        /// Captures only the mode, which RestoreState writes back when the recorded UI undo step is
        /// applied.
        /// </summary>
        public WrapMeshToolHandler.HandlerUndoState GetState()
        {
            return new WrapMeshToolHandler.HandlerUndoState
            {
                Mode = this.mode
            };
        }
        public void RestoreState(WrapMeshToolHandler.HandlerUndoState state)
        {
            this.mode = state.Mode;
        }
        private class WrapMeshMiniToolbar : DynamicMiniToolbar
        {
            private readonly WrapMeshToolHandler handler;
            public WrapMeshMiniToolbar(WrapMeshToolHandler handler)
            {
                this.handler = handler;
            }
            public override void OnValueChanged(IToolOptionsPanelInput source)
            {
            }
        }
    }
}
