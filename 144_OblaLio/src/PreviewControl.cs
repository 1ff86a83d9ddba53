/*
 * Shows one thumbnail button for each tabbed interaction window that has an active view, as a
 * specialisation of ThumbnailListControl. UpdateThumbnails rebuilds the list, wrapping each window
 * in a UICommand named by its position. Executing a command activates its window, and its update
 * handler checks the button of the active window. UpdateImages draws each button's picture as a
 * framed snapshot of the window's active view, scaled to the size the base control computed on
 * resize. Window and view events rebuild the list only when the button count and the window count
 * differ.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using System.Linq;

namespace OblaLio
{
    public class PreviewControl : ThumbnailListControl
    {
        WatchActiveView watchView;
        /// <summary>
        /// Set while ActiveViewChanged rebuilds, so a view change raised during the rebuild does
        /// not start a nested rebuild.
        /// </summary>
        bool inUpdate;
        /// <summary>
        /// Draws the frame around each thumbnail bitmap in UpdateImages, and is disposed with the
        /// control.
        /// </summary>
        System.Drawing.Pen pen;
        IContainer components;

        private void ApplicationForm_DocumentWindowClosed(object sender, DocumentWindowEventArgs e)
        {
            // While hidden, a closed window's button is not removed here. It goes only when a
            // later rebuild runs.
            if (!Visible) return;

            RemoveThumbnail(e.Window);
        }

        private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
        {
            if (!e.WindowChanged) return;
            if (!Visible) return;
            // Only a count difference triggers a rebuild. For example, 3 buttons and 4 tabbed
            // windows rebuild, while 3 and 3 keep the existing buttons.
            if (this.ThumbnailCount == MainForm.InteractionWindowsByTab.Count()) return;
            UpdateThumbnails();
        }

        private void ActiveViewChanged(object sender, ValueChangedEventArgs<GraphicsScene> e)
        {
            if (!Visible) return;
            if (inUpdate) return;
            if (this.ThumbnailCount == MainForm.InteractionWindowsByTab.Count()) return;

            inUpdate = true;
            UpdateThumbnails();
            inUpdate = false;
        }

        private void RemoveThumbnail(IInteractionWindow window)
        {
            if (window == null) return;

            BaseItem thumbnail = null;

            // There is no break, so if several items match, the last one is removed.
            foreach (BaseItem item in Thumbnails)
            {
                if ((item.Tag as ThumbnailData).Window == window)
                {
                    thumbnail = item;
                }
            }

            if (thumbnail == null) return;

            Thumbnails.Remove(thumbnail);
            this.Refresh();
        }

        void UpdateThumbnails()
        {
            // The index advances only for windows with an active view, so labels stay consecutive.
            // Windows A (view), B (none) and C (view) get labels 1 and 2.
            int index = 1;
            ResetThumbNails();
            foreach (IInteractionWindow window in MainForm.InteractionWindowsByTab)
            {
                if (((IHostWindow)window).ActiveView != null)
                {
                    String name = "markupThumbnail" + index;
                    // Names repeat on every rebuild, so any earlier command under this name is
                    // removed before the new one is registered.
                    UICommandManager.Instance.RemoveUICommand(name);
                    UICommand command = new UICommand
                                            {
                                                CommandName = name,
                                                Text = index.ToString(),
                                            };

                    command.Execute += command_Execute;
                    command.Update += command_Update;
                    command.Tag = new ThumbnailData(window);
                    AddThumbNail(command);
                    index++;
                }
            }
            // Images are rendered once all buttons exist, because UpdateImages walks the whole
            // Thumbnails list.
            UpdateImages();
        }

        protected override void UpdateImages()
        {
            // Rendering is skipped until a resize has set a usable button size. Scaling by 0.85
            // would turn a width of 1 into a zero-width bitmap.
            if (ButtonWidth < 5 || ButtonHeight < 5) return;

            foreach (BaseItem item in Thumbnails)
            {
                UICommand command = UICommandManager.Instance.GetUICommand(item);
                ThumbnailData data = (command.Tag as ThumbnailData);
                GraphicsScene scene = ((IHostWindow)data.Window).ActiveView;
                // Renders the active view at its full scene size. The result is only scaled down
                // afterwards.
                Image image = scene.CreateSnapshot(false, false, false, true, scene.Size, null, -1.0f, true, true, false);

                if (image != null)
                {
                    // The thumbnail is 85% of the button in each direction. A 200×150 button gives
                    // a 170×127 bitmap. The full-size snapshot is disposed once it has been
                    // copied.
                    Bitmap bmp = new Bitmap(image, (int)((float)ButtonWidth * 0.85), (int)((float)ButtonHeight * 0.85));
                    image.Dispose();
                    Graphics graphics = Graphics.FromImage(bmp);
                    // The frame uses Width-1 and Height-1 so the right and bottom edges fall
                    // inside the bitmap.
                    graphics.DrawRectangle(pen, 0, 0, bmp.Width - 1, bmp.Height - 1);

                    // The ThumbnailData.Image setter disposes the previous bitmap, so repeated
                    // updates do not pile up images. The command shows the same instance.
                    data.Image = bmp;
                    command.Image = data.Image;
                    graphics.Dispose();
                }
            }
        }

        private void command_Update(object sender, EventArgs e)
        {
            if (!Visible) return;
            if (InteractionWindow.ActiveWindow == null) return;

            UICommand command = sender as UICommand;
            ThumbnailData data = command.Tag as ThumbnailData;
            // Exactly the button whose window is active becomes checked, and every other button is
            // unchecked.
            command.Checked = InteractionWindow.ActiveWindow == data.Window;
        }


        private void command_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = sender as UICommand;
            ThumbnailData data = command.Tag as ThumbnailData;
            Application.Instance.ApplicationForm.ActiveWindow = data.Window;

            // Re-renders every thumbnail after switching windows, so the snapshots follow the
            // newly active view.
            UpdateImages();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (pen != null)
                {
                    pen.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // MarkupControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "MarkupControl";
            this.Size = new System.Drawing.Size(174, 561);
            this.ResumeLayout(false);

        }

        #endregion Component Designer generated code
    }
}
