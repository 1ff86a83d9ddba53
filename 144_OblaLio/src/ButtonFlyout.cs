/*
 * A right-edge button flyout that stacks image labels down the panel and paints a slanted dark tab
 * behind each one. When the pointer enters a label, it asks the shared FlyoutManager to show the
 * panel for that label's index, then repaints with that tab highlighted. PopulateContents tags
 * each label with a consecutive index, and GetLocation turns that index into a Y offset. OnPaint
 * reuses GetLocation, so each label and its tab line up. Minimal mode changes both the start
 * offset and which labels exist: five labels normally, two in minimal mode.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OblaLio
{
    internal class ButtonFlyout : Flyout
    {
        /// <summary>
        /// Width of each label. The painted tab spans x 8 to 43, which lies inside the label's 10
        /// to 55 range.
        /// </summary>
        public const int PanelWidth = 45;
        /// <summary>
        /// Vertical step between consecutive labels and tabs.
        /// </summary>
        private const int pitch = 90;
        /// <summary>
        /// Static, so it is shared by every instance, and each constructor overwrites it with the
        /// current mode's value. Both AddLabel and OnPaint read it through GetLocation.
        /// </summary>
        private static int topSpacing;
        private readonly FlyoutManager flyoutManager;
        /// <summary>
        /// Null until the first MouseEnter. After that it keeps the index of the most recently
        /// entered label, because MouseLeave does not clear it.
        /// </summary>
        private int? highlightIndex;

        public ButtonFlyout(FlyoutManager flyoutManager)
            : base(Flyout.Style.RightButtonPanel)
        {
            this.flyoutManager = flyoutManager;
            // Minimal mode starts the stack lower (200 instead of 100), and it also lists fewer
            // labels.
            topSpacing = MinimalHelper.Instance.IsMinimalSr ? 200 : 100;
        }

        protected override int DefaultLeftPadding
        {
            get { return 20; }
        }

        protected override int Reduction
        {
            get { return 3; }
        }

        /// <summary>
        /// The index goes into Tag so the hover handler can recover it. The Y position comes from
        /// GetLocation, so the tab drawn for loop index i sits behind this label.
        /// </summary>
        private void AddLabel(int index, Image image)
        {
            Label label = new Label();
            label.Name = "barLabel";
            label.Text = string.Empty;
            label.Image = image;
            label.Size = new Size(PanelWidth, 60);
            label.Location = new Point(10, GetLocation(index));
            label.AutoSize = false;
            label.Tag = index;
            label.ImageAlign = ContentAlignment.BottomLeft;
            label.BackColor = Color.Transparent;
            Controls.Add(label);
            label.MouseEnter += label_MouseEnter;
            label.MouseLeave += label_MouseLeave;
        }

        /// <summary>
        /// Indices are assigned in the order the labels are added. In minimal mode, ToolOptions is
        /// index 0 and Groups is index 1, so the same ShowPanel index means a different panel in
        /// each mode.
        /// </summary>
        protected override void PopulateContents()
        {
            int index = 0;
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                AddLabel(index++, OblaLio.Properties.ImageResources.x_StructureTree);
                AddLabel(index++, OblaLio.Properties.ImageResources.x_ToolOptions);
                AddLabel(index++, OblaLio.Properties.ImageResources.x_Layers);
                AddLabel(index++, OblaLio.Properties.ImageResources.x_Groups);
                AddLabel(index++, OblaLio.Properties.ImageResources.x_PowerSelect);
                return;
            }
            AddLabel(index++, OblaLio.Properties.ImageResources.x_ToolOptions);
            AddLabel(index++, OblaLio.Properties.ImageResources.x_Groups);
        }

        /// <summary>
        /// Example: in normal mode index 2 gives 100 + 2 * 90 = 280. In minimal mode the same index
        /// gives 200 + 180 = 380.
        /// </summary>
        private static int GetLocation(int index)
        {
            return topSpacing + index * pitch;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            // This loop uses the child position i, not each label's Tag. It therefore depends on
            // the labels being the only children, added in index order.
            for (int i = 0; i < Controls.Count; i++)
            {
                bool isHighlighted = highlightIndex.HasValue && highlightIndex.Value == i;
                Color lineColor = isHighlighted ? Color.FromArgb(200, 60, 200, 200) : Color.FromArgb(220, 220, 220);
                // The tab's right edge is shifted down by this many pixels, which produces the
                // slanted parallelogram.
                int slant = 25;
                int top = GetLocation(i);
                // Example with top = 100: the corners are (8,100), (8,160), (43,185) and (43,125).
                Point topLeft = new Point(8, top);
                Point bottomLeft = new Point(8, top + 60);
                Point bottomRight = new Point(43, top + 60 + slant);
                Point topRight = new Point(43, top + slant);
                // The gradient runs from the lower-left corner to the upper-right corner, shading
                // from dark grey to a darker grey.
                using (Brush brush = new LinearGradientBrush(bottomLeft, topRight, Color.FromArgb(60, 60, 60), Color.FromArgb(30, 30, 30)))
                {
                    e.Graphics.FillPolygon(brush, new Point[] { topLeft, bottomLeft, bottomRight, topRight });
                }
                // Both branches outline only the left and bottom edges. The highlighted tab gets a
                // glow; the others get a light grey 1.5 px line with triangular caps.
                if (isHighlighted)
                {
                    DrawLineWithGlow(e.Graphics, new Point[] { topLeft, bottomLeft, bottomRight }, false);
                }
                else
                {
                    using (Pen pen = new Pen(lineColor, isHighlighted ? 1f : 1.5f))
                    {
                        pen.StartCap = LineCap.Triangle;
                        pen.EndCap = LineCap.Triangle;
                        e.Graphics.DrawLines(pen, new Point[] { topLeft, bottomLeft, bottomRight });
                    }
                }
            }
            // The base paint runs after the tabs are drawn.
            base.OnPaint(e);
        }

        private void label_MouseEnter(object sender, EventArgs e)
        {
            // The index comes from the Tag that AddLabel set. Indices outside the current mode's
            // range are not forwarded to the manager, but they still become the highlight.
            int index = (int)((Label)sender).Tag;
            if (!MinimalHelper.Instance.IsMinimalSr)
            {
                switch (index)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case 4:
                        flyoutManager.ShowPanel(index);
                        break;
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                    case 1:
                        flyoutManager.ShowPanel(index);
                        break;
                }
            }
            highlightIndex = index;
            // Refresh repaints immediately, so the highlight moves together with the panel change.
            Refresh();
        }

        /// <summary>
        /// The handler is empty, so the highlight and the shown panel stay in place after the
        /// pointer leaves a label.
        /// </summary>
        private void label_MouseLeave(object sender, EventArgs e)
        {
        }
    }
}
