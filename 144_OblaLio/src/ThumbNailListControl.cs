/*
 * Hosts a DotNetBar ItemPanel of buttons and labels, each bound to a UICommand, as a base for
 * thumbnail lists. Resizing the panel switches layout orientation and derives a 4:3 button size.
 * It then gives every item that size and defers the virtual UpdateImages hook, a relayout and a
 * repaint through BeginInvoke. ThumbnailData travels in item and command Tags, linking a button to
 * its window and owning its bitmap.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DevComponents.DotNetBar.Events;

namespace OblaLio
{
    public class ThumbnailListControl : UserControl
    {
        /// <summary>
        /// Set only by the resize handler, and zero until the panel is first resized.
        /// </summary>
        private int buttonWidth;

        private int buttonHeight;

        private IContainer components;

        private ItemPanel itemPanel1;
       
        public ThumbnailListControl()
        {
            this.InitializeComponent();
            this.itemPanel1.AutoScroll = true;
            this.itemPanel1.HorizontalItemAlignment = eHorizontalItemsAlignment.Center;
        }


        protected ItemPanel ItemPanel
        {
            get { return itemPanel1; }
        }

        protected int ButtonWidth
        {
            get { return buttonWidth; }
        }

        protected int ButtonHeight
        {
            get { return buttonHeight; }
        }

        protected Size ImageSize
        {
            get
            {
                // Applies Dpi descaling to the pixel button size, then takes the same 85% share
                // that thumbnails use.
                int width = (int)(Dpi.DescaleWidth(ButtonWidth) * 0.85);
                int height = (int)(Dpi.DescaleHeight(ButtonHeight) * 0.85);
                return new Size(width, height);
            }
        }

        public void AddThumbNail(UICommand command)
        {
            var buttonItem = new ButtonItem();

            buttonItem.CanCustomize = false;
            buttonItem.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem.ImagePosition = eImagePosition.Right;
            buttonItem.Stretch = true;
            buttonItem.ImagePaddingVertical = 10;
            buttonItem.Name = "buttonItem_" + command.CommandName;
            // The command's Tag is copied onto the item, so callers can find an item's data from
            // the item alone.
            buttonItem.Tag = command.Tag;

            UICommandManager.Instance.SetUICommand(buttonItem, command);
            this.itemPanel1.Items.Add(buttonItem, this.itemPanel1.Items.Count);
        }

        public void AddLabel(UICommand command)
        {
            var labelItem = new LabelItem();
            labelItem.Style = eDotNetBarStyle.OfficeMobile2014;
            labelItem.BorderType = eBorderType.Etched;
            labelItem.TextAlignment = StringAlignment.Center;
            labelItem.Name = "labelItem_" + command.CommandName;
            labelItem.Tag = command.Tag;

            UICommandManager.Instance.SetUICommand(labelItem, command);
            // Labels share the button collection, so ThumbnailCount and Thumbnails include them.
            this.itemPanel1.Items.Add(labelItem);
        }

        protected int ThumbnailCount
        {
            get { return itemPanel1.Items.Count; }
        }

        protected SubItemsCollection Thumbnails
        {
            get { return itemPanel1.Items; }
        }

        protected void ResetThumbNails()
        {
            itemPanel1.Items.Clear();
        }
        private void ThumbnailListControl_Resize(object sender, EventArgs e)
        {
            // A wider-than-tall control lays out horizontally, with buttons as tall as the panel
            // and 4:3 wide. A height of 90 gives 90×1.333333 = 119.99997, truncated to 119.
            // Otherwise buttons take the panel width at 3:4, so a width of 150 gives 112.
            if (Width > Height)
            {
                itemPanel1.LayoutOrientation = eOrientation.Horizontal;
                buttonHeight = itemPanel1.Height;
                buttonWidth = (int)((float)itemPanel1.Height * 1.333333);
            }
            else
            {
                itemPanel1.LayoutOrientation = eOrientation.Vertical;
                buttonWidth = itemPanel1.Width;
                buttonHeight = (int)((float)itemPanel1.Width * 3f / 4f);
            }

            // With no items the computed size is still stored, so later renders use it.
            if (itemPanel1.Items.Count == 0) return;
            itemPanel1.SuspendLayout();
            foreach (object item in itemPanel1.Items)
            {
                ((BaseItem)item).Size = new Size(buttonWidth, buttonHeight);
            }
            itemPanel1.ResumeLayout(true);
            // BeginInvoke needs a window handle. The deferred work runs after the current resize,
            // once the new item sizes are applied.
            if (!IsHandleCreated) return;
            BeginInvoke((MethodInvoker)delegate
            {
                UpdateImages();
                itemPanel1.RecalcLayout();
                Refresh();
            });
        }

        /// <summary>
        /// Hook for subclasses to redraw item images at the current button size. It does nothing
        /// here.
        /// </summary>
        protected virtual void UpdateImages()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        private void InitializeComponent()
        {
            itemPanel1 = new ItemPanel();
            SuspendLayout();
            // 
            // itemPanel
            // 
            itemPanel1.BackgroundStyle.BackColor = Color.White;
            itemPanel1.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderBottomWidth = 1;
            itemPanel1.BackgroundStyle.BorderColor = Color.FromArgb(127, 157, 185);
            itemPanel1.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderLeftWidth = 1;
            itemPanel1.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderRightWidth = 1;
            itemPanel1.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            itemPanel1.BackgroundStyle.BorderTopWidth = 1;
            itemPanel1.BackgroundStyle.PaddingBottom = 1;
            itemPanel1.BackgroundStyle.PaddingLeft = 1;
            itemPanel1.BackgroundStyle.PaddingRight = 1;
            itemPanel1.BackgroundStyle.PaddingTop = 1;
            itemPanel1.Dock = DockStyle.Fill;
            itemPanel1.LayoutOrientation = eOrientation.Vertical;
            itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            itemPanel1.Location = new Point(0, 0);
            itemPanel1.Name = "itemPanel1";
            itemPanel1.Size = new Size(150, 523);
            itemPanel1.TabIndex = 0;
            itemPanel1.Text = "itemPanel1";
            itemPanel1.Resize += new EventHandler(ThumbnailListControl_Resize);
            // 
            // ThumbnailListControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(itemPanel1);
            Name = "ThumbnailListControl";
            Size = new Size(150, 523);
            ResumeLayout(false);
        }

    }

    /// <summary>
    /// Owns a thumbnail bitmap, which is disposed when replaced through Image or when this object
    /// is disposed.
    /// </summary>
    internal class ThumbnailData : Disposable
    {
        private Image image;
        private IInteractionWindow window;

        protected override void Dispose(bool disposing)
        {
            if (disposing && image != null)
            {
                image.Dispose();
            }
            base.Dispose(disposing);
        }

        public ThumbnailData()
        {
        }
        public ThumbnailData(IInteractionWindow window)
        {
            this.window = window;
        }

        public IInteractionWindow Window
        {
            get { return window; }
        }

        public Image Image
        {
            get { return image; }
            set
            {
                // Assigning the current image again must not dispose the image being kept.
                if (value == image) return;
                if (image != null) image.Dispose();
                image = value;
            }
        }
    }
}
