/*
 * Handlers for the graphics display commands of the active interaction window: linking a scene as
 * a camera on another view, rendering mode, beam graphics and shell graphics. The execute handlers
 * pass ActiveWindow to a command class. The update handlers cast sender to UICommand and set its
 * Enabled, Checked or Image from the window's current state, so sender must always be a UICommand.
 * Every handler reads ActiveWindow afresh, so a hidden or absent window gives null. Two static
 * bitmaps for the camera command are built on first use and kept.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.Commands;
using OblaLio.Properties;
using OblaLio.Tools;
using OblaLio.UserInterface;
using OblaLio.UICommands;
using OblaLio.Drawing;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {
        /// <summary>
        /// Created on the first read, then the same instance is returned on every later read.
        /// </summary>
        static public CoreCommandContainer Instance
        {
            get
            {
                if (instance == null)
                    instance = new CoreCommandContainer();
                return instance;
            }
        }
        static CoreCommandContainer instance;

        /// <summary>
        /// Re-evaluated on each access rather than cached, so one handler can read it several
        /// times.
        /// </summary>
        IInteractionWindow ActiveWindow
        {
            get
            {
                // A hidden window counts as none, so every handler below treats it as absent.
                IInteractionWindow window = InteractionWindow.ActiveWindow;
                return window == null || !InteractionWindow.IsVisible(window) ? null : window;
            }
        }

        /// <summary>
        /// Toggles the camera link. If the first linked scene already shows the selected view, the
        /// link is cleared and the handler stops. Otherwise a dialog picks a viewport; on OK any
        /// old link is cleared, the chosen viewport is made visible if needed, and then it is
        /// linked to the selected view.
        /// </summary>
        public void OnShowCamera(object sender, UICommandEventArgs e)
        {
            DesignWindow window = ActiveWindow as DesignWindow;
            if (window == null) return;
            GraphicsScene scene = window.SelectedView;
            GraphicsScene cameraScene = null;
            // Only the first scene with a camera link is considered; the search stops there.
            foreach (GraphicsScene s in window.Scenes)
            {
                if (s.CameraScene != null)
                {
                    cameraScene = s;
                    break;
                }
            }
            // This is the toggle-off case. It applies only when the first linked scene points at
            // the currently selected view; a link to a different view falls through to the dialog.
            if (cameraScene != null && cameraScene.CameraScene == scene)
            {
                cameraScene.SetCameraScene(null, true); // reset (closes the window)
                return;
            }
            ShowCameraForm form = new ShowCameraForm(window);
            // Any result other than OK leaves the scenes and the arrangement unchanged.
            if (form.ShowDialog() == DialogResult.OK)
            {
                // find current camerascene
                cameraScene = null;
                // The search runs again after the dialog closes, and the link it finds is cleared
                // before the new one is made, so this handler leaves one link at most.
                foreach (GraphicsScene s in window.Scenes)
                {
                    if (s.CameraScene != null)
                    {
                        cameraScene = s;
                        break;
                    }
                }
                if (cameraScene != null)
                {
                    cameraScene.SetCameraScene(null, true); // reset (closes the window)
                }
                int selectedIndex = form.SelectedViewPort;
                // The dialog's index goes straight into Scenes; the branches below treat it as 0
                // to 3, with any other value handled by the final else.
                cameraScene = window.Scenes[selectedIndex];
                if (!cameraScene.Visible)
                {
                    // show it
                    ViewArrangement viewArrangement;
                    // In the Single arrangement, a layout is chosen from the pair of the chosen
                    // viewport and the current view. Pairs {0,1} and {2,3} give FourAcross, pairs
                    // {0,3} and {1,2} give FourDown, and anything else, including the same index
                    // twice, gives Four. For example, viewport 2 with current scene index 3 gives
                    // FourAcross.
                    if (window.ViewArrangement == ViewArrangement.Single)
                    {
                        if (selectedIndex == 0)
                        {
                            if (scene.SceneIndex == 1)
                                viewArrangement = ViewArrangement.FourAcross;
                            else if (scene.SceneIndex == 3)
                                viewArrangement = ViewArrangement.FourDown;
                            else
                                viewArrangement = ViewArrangement.Four;
                        }
                        else if (selectedIndex == 1)
                        {
                            if (scene.SceneIndex == 0)
                                viewArrangement = ViewArrangement.FourAcross;
                            else if (scene.SceneIndex == 2)
                                viewArrangement = ViewArrangement.FourDown;
                            else
                                viewArrangement = ViewArrangement.Four;
                        }
                        else if (selectedIndex == 2)
                        {
                            if (scene.SceneIndex == 3)
                                viewArrangement = ViewArrangement.FourAcross;
                            else if (scene.SceneIndex == 1)
                                viewArrangement = ViewArrangement.FourDown;
                            else
                                viewArrangement = ViewArrangement.Four;
                        }
                        else
                        {
                            if (scene.SceneIndex == 2)
                                viewArrangement = ViewArrangement.FourAcross;
                            else if (scene.SceneIndex == 0)
                                viewArrangement = ViewArrangement.FourDown;
                            else
                                viewArrangement = ViewArrangement.Four;
                        }
                    }
                    else
                    {
                        // Any arrangement other than Single is replaced by Four to bring the
                        // hidden viewport into view.
                        viewArrangement = ViewArrangement.Four;
                    }
                    ActiveWindow.ViewArrangement = viewArrangement;
                }
                // The same true argument is passed when a link is cleared with null above.
                cameraScene.SetCameraScene(scene, true);
            }
        }
        /// <summary>
        /// Checked when some scene has the selected view as its camera. This matches the toggle-off
        /// test in OnShowCamera, so a checked command is switched off when clicked.
        /// </summary>
        void UpdateShowCamera(object sender, System.EventArgs e)
        {
            UICommand command = (UICommand)sender;
            DesignWindow window = ActiveWindow as DesignWindow;
            if (window == null)
            {
                command.Enabled = false;
                command.Checked = false;
                return;
            }
            command.Enabled = true;
            GraphicsScene cameraScene = null;
            foreach (GraphicsScene s in window.Scenes)
            {
                if (s.CameraScene == window.SelectedView)
                {
                    cameraScene = s;
                    break;
                }
            }
            command.Checked = cameraScene != null;
        }

        /// <summary>
        /// Static, so all instances share them. They are filled on the first update call while a
        /// design window is active and are not rebuilt after that.
        /// </summary>
        static Bitmap perspectiveImage;
        static Bitmap orthographicImage;
        void UpdateCameraRoot(object sender, System.EventArgs e)
        {
            UICommand command = (UICommand)sender;
            DesignWindow window = ActiveWindow as DesignWindow;
            if (window == null)
            {
                command.Enabled = false;
                return;
            }
            if (perspectiveImage == null)
            {
                // When embedded, the resource images are drawn scaled into new 32×32 bitmaps with
                // high-quality smoothing, interpolation and pixel offset. Otherwise the resource
                // images are used as they are, at their own size.
                if (ApplicationHelper.Instance.IsEmbedded)
                {
                    perspectiveImage = new Bitmap(32, 32);
                    using (Graphics g = Graphics.FromImage(perspectiveImage))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        g.DrawImage(ImageResources.Perspective24, new Rectangle(0, 0, 32, 32));
                    }
                    orthographicImage = new Bitmap(32, 32);
                    using (Graphics g = Graphics.FromImage(orthographicImage))
                    {
                        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                        g.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        g.DrawImage(ImageResources.Orthographic24, new Rectangle(0, 0, 32, 32));
                    }
                }
                else
                {
                    perspectiveImage = ImageResources.Perspective24;
                    orthographicImage = ImageResources.Orthographic24;
                }
            }
            // The command is enabled only in Orthographic or Perspective mode. In any other mode
            // it is disabled but still shows the orthographic image, so the button never shows an
            // empty image.
            ExtensibleEnum<RenderingMode> mode = window.RenderingMode;
            command.Enabled = (mode == RenderingMode.Orthographic || mode == RenderingMode.Perspective);
            if (mode == RenderingMode.Orthographic || mode == RenderingMode.Perspective)
                command.Image = (mode == RenderingMode.Orthographic ? orthographicImage : perspectiveImage);
            else
                command.Image = orthographicImage;
        }

        /// <summary>
        /// ActiveWindow is passed even when it is null. The matching update handler only sets
        /// Checked, never Enabled.
        /// </summary>
        public void OnWireframe(object sender, UICommandEventArgs e)
        {
            SetRenderingModeCommand.Execute(ActiveWindow, RenderingMode.Wireframe);
        }
        void UpdateWireframe(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.RenderingMode == RenderingMode.Wireframe;
        }

        public void OnHiddenLine(object sender, UICommandEventArgs e)
        {
            SetRenderingModeCommand.Execute(ActiveWindow, RenderingMode.HiddenLine);
        }
        void UpdateHiddenLine(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.RenderingMode == RenderingMode.HiddenLine;
        }

        public void OnHiddenLineRemoved(object sender, UICommandEventArgs e)
        {
            SetRenderingModeCommand.Execute(ActiveWindow, RenderingMode.HiddenLineRemoved);
        }
        void UpdateHiddenLineRemoved(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.RenderingMode == RenderingMode.HiddenLineRemoved;
        }

        /// <summary>
        /// Enabled for any visible active window, whatever its window type, unlike the camera
        /// commands, which need a DesignWindow.
        /// </summary>
        private void beamGraphicsModeCommand_Update(object sender, System.EventArgs e)
        {
            UICommand command = (UICommand)sender;

            if (ActiveWindow != null)
                command.Enabled = true;
            else
                command.Enabled = false;
        }

        private void beamGraphicsWireCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The beam style is passed as an argument, while the shell handlers below use a
            // separate command class for each style.
            SetBeamGraphicsCommand.Execute(ActiveWindow, BeamGraphics.Wire);
        }

        private void beamGraphicsWireCommand_Update(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.BeamGraphics == BeamGraphics.Wire;
        }

        private void beamGraphicsShadedCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetBeamGraphicsCommand.Execute(ActiveWindow, BeamGraphics.Shaded);
        }

        private void beamGraphicsShadedCommand_Update(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.BeamGraphics == BeamGraphics.Shaded;
        }

        private void shellGraphicsThickCommand_Execute(object sender, UICommandEventArgs e)
        {
            // This command takes only the window, with no style value.
            SetShellGraphicsThickCommand.Execute(ActiveWindow);
        }

        private void shellGraphicsThickCommand_Update(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.ShellGraphics == ShellGraphics.Thick;
        }

        private void shellGraphicsThinCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetShellGraphicsThinCommand.Execute(ActiveWindow);
        }

        private void shellGraphicsThinCommand_Update(object sender, System.EventArgs e)
        {
            ((UICommand)sender).Checked = ActiveWindow != null && ActiveWindow.ShellGraphics == ShellGraphics.Thin;
        }

        /// <summary>
        /// Paints the given image in place: the whole area is filled with the color, then a dark
        /// gray one-pixel border is drawn. The border size is reduced by one because the pen draws
        /// on the pixel at the far edge. For a 16×16 image the rectangle runs from 0 to 15, so both
        /// right and bottom lines stay inside the bitmap.
        /// </summary>
        static void UpdateSharedTopoColorImage(Image image, Color color)
        {
            using (Graphics graphics = Graphics.FromImage(image))
            {
                using (SolidBrush brush = new SolidBrush(color))
                    graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
                graphics.DrawRectangle(Pens.DarkGray, 0, 0, image.Width - 1, image.Height - 1);
            }
        }
    }
}
