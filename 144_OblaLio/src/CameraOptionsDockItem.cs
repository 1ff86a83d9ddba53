/*
 * Hosts the camera options in a dock panel and keeps its general options group in step with
 * whichever graphics scene is selected. While the item is visible and initialized, it listens to
 * static events for scene selection, view arrangement, active window and projection animation. It
 * also listens to the selected scene's projection and host-size events. Hiding the item drops all
 * of these handlers and clears the scene. The SelectedScene setter moves per-scene handlers from
 * the old scene to the new one, and the cached zoom limits projection-driven refreshes to actual
 * zoom changes.
 */
using System;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using OblaLio.Properties;


namespace OblaLio
{
    class CameraOptionsDockItem : PanelDockItem, IHasIsActive
    {
        private DynamicToolOptionsPanel panel;
        private CameraGeneralOptionsPanelGroup generalGroup;
        internal UICommand flyThroughCameraCommand;
        internal UICommand showCameraCommand;

        /// <summary>
        /// Zoom seen at the last field-of-view refresh; -1 marks it as unknown after a scene
        /// switch.
        /// </summary>
        double zoom;

        /// <summary>
        /// The panel holds the general camera group. The fly-through and show-camera commands are the
        /// command container's, so the group's buttons and the ribbon share their state.
        /// </summary>
        public CameraOptionsDockItem()
            : base("cameraOptionsDockItem")
        {
            flyThroughCameraCommand = CoreCommandContainer.Instance.flyThroughCameraCommand;
            showCameraCommand = CoreCommandContainer.Instance.showCameraCommand;
            panel = new DynamicToolOptionsPanel { Dock = System.Windows.Forms.DockStyle.Fill };
            generalGroup = new CameraGeneralOptionsPanelGroup(this);
            panel.AddGroupItems(generalGroup);
            Control = panel;
        }

        GraphicsScene selectedScene;
        internal GraphicsScene SelectedScene
        {
            get { return selectedScene; }
            set
            {
                // Reassigning the same scene does nothing, so its handlers are not added twice and
                // the cached zoom is kept.
                if (selectedScene != value)
                {
                    // The old scene is detached first; otherwise it would keep calling into this
                    // item after being replaced.
                    if (selectedScene != null)
                    {
                        selectedScene.ProjectionChanged -= Scene_ProjectionChanged_CameraOptions;
                        selectedScene.Host.SizeChanged -= Scene_SizeChanged_CameraOptions;
                    }

                    selectedScene = value;

                    if (selectedScene != null)
                    {
                        selectedScene.ProjectionChanged += Scene_ProjectionChanged_CameraOptions;
                        selectedScene.Host.SizeChanged += Scene_SizeChanged_CameraOptions;
                    }

                    // Unless the new scene's zoom is itself -1, the next ProjectionChanged sees a
                    // mismatch and refreshes the field of view.
                    zoom = -1;
                }
            }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                // Before the base class marks the item initialized, only base visibility changes
                // and no scene or event wiring happens.
                if (initialized)
                {
                    if (value)
                    {
                        // ActiveWindow may be null, which yields a null scene and skips the
                        // refresh below.
                        SelectedScene = InteractionWindow.ActiveWindow?.SelectedView;
                        if (SelectedScene != null)
                        {
                            // Zoom is cached after the setter reset it to -1, so a later
                            // projection change with the same zoom does not refresh again.
                            zoom = selectedScene.Zoom;
                            generalGroup.UpdateViewPorts();
                            generalGroup.UpdateFieldOfView();
                        }

                        OblaLio.UserInterface.GraphicsSceneContext.OnSelectedSceneChanged += GraphicsSceneContext_OnSelectedSceneChanged;
                        OblaLio.UserInterface.GraphicsWindow.OnViewArrangementChanged += GraphicsWindow_OnViewArrangementChanged;
                        InteractionWindow.ActiveWindowChanged += InteractionWindow_ActiveWindowChanged;
                        GraphicsScene.AnimateProjectionEnded += GraphicsScene_AnimateProjectionEnded;
                    }
                    else
                    {
                        SelectedScene = null;
                        OblaLio.UserInterface.GraphicsSceneContext.OnSelectedSceneChanged -= GraphicsSceneContext_OnSelectedSceneChanged;
                        OblaLio.UserInterface.GraphicsWindow.OnViewArrangementChanged -= GraphicsWindow_OnViewArrangementChanged;
                        InteractionWindow.ActiveWindowChanged -= InteractionWindow_ActiveWindowChanged;
                        GraphicsScene.AnimateProjectionEnded -= GraphicsScene_AnimateProjectionEnded;

                        GraphicsSceneContext.SetCameraSizeHasFocus(false, false, true);
                    }
                }


            }
        }

        /// <summary>
        /// AnimateProjectionEnded is static, so this runs for animations in any scene, not only the
        /// selected one; the group's updateFieldOfView flag is set before the refresh.
        /// </summary>
        private void GraphicsScene_AnimateProjectionEnded(OblaLio.UserInterface.GraphicsScene scene)
        {
            generalGroup.updateFieldOfView = true;
            generalGroup.UpdateFieldOfView();
        }

        void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            // userInterface.ActiveWindow calls MainForm.ContentPanel.ActiveDocument
            // which crashes if the window definion is wrong and the project panels are not yet completely instantiated. Use 
            // InteractionWindow.ActiveWindow instead.
            SelectedScene = InteractionWindow.ActiveWindow?.SelectedView;
            generalGroup.OnSelectedViewChanged();
        }

        /// <summary>
        /// Pans or rotations that leave Zoom unchanged skip the refresh. A zoom change from 1.0 to
        /// 2.0 updates the cache and the field of view.
        /// </summary>
        private void Scene_ProjectionChanged_CameraOptions(object sender, ValueChangedEventArgs<OblaLio.Geometry.Matrix> e)
        {
            if (zoom != selectedScene.Zoom)
            {
                zoom = selectedScene.Zoom;
                generalGroup.UpdateFieldOfView();
            }
        }

        /// <summary>
        /// A host resize refreshes the field of view even when zoom is unchanged.
        /// </summary>
        private void Scene_SizeChanged_CameraOptions(object sender, EventArgs e)
        {
            generalGroup.UpdateFieldOfView();
        }

        /// <summary>
        /// The scene is switched before the group is notified, so the group sees the new
        /// SelectedScene.
        /// </summary>
        void GraphicsSceneContext_OnSelectedSceneChanged(GraphicsScene oldScene, GraphicsScene newScene)
        {
            SelectedScene = newScene;
            generalGroup.OnSelectedViewChanged();
        }

        void GraphicsWindow_OnViewArrangementChanged(ViewArrangement arrangement)
        {
            generalGroup.OnViewArrangementChanged();
        }

        #region IHasIsActive Members
        /// <summary>
        /// Reports active regardless of visibility.
        /// </summary>
        bool IHasIsActive.IsActive { get { return true; } }
        #endregion

        protected override string TitleText
        {
            get { return Resources.DockingBarCameraOptionsTitle; }
        }

        public override void UpdateLanguage()
        {
            base.UpdateLanguage();
        }
    }
}
