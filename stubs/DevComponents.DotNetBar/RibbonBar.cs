// Stand-in for DevComponents.DotNetBar.RibbonBar (ribbon suite, no registry serves it): a titled group of items on a
// ribbon panel; it lays out, paints and clicks its items (see ItemControl) and may show a dialog launcher.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class RibbonBar : ItemControl
    {
        public event EventHandler LaunchDialog;

        public bool AutoOverflowEnabled { get; set; } = true;

        public ElementStyle BackgroundMouseOverStyle { get; } = new ElementStyle();

        public ElementStyle TitleStyle { get; } = new ElementStyle();

        public ElementStyle TitleStyleMouseOver { get; } = new ElementStyle();

        public bool CanCustomize { get; set; } = true;

        public bool DialogLauncherVisible { get; set; }

        public bool UseSpecKeyTipsPositioning { get; set; }

        /// <summary>The rectangle of the title along the bottom of the bar.</summary>
        public Rectangle GetTitleRectangle()
        {
            int h = TextRenderer.MeasureText("Ag", Font).Height + 2;
            return new Rectangle(0, Height - h, Width, h);
        }

        /// <summary>Closes the popup that shows the items that do not fit.</summary>
        public void CloseOverflowPopup()
        {
            foreach (BaseItem item in Items) BaseItem.CollapseAll(item);
        }

        /// <summary>Runs the dialog launcher, as a click on it does.</summary>
        internal void RaiseLaunchDialog() => LaunchDialog?.Invoke(this, EventArgs.Empty);

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle title = GetTitleRectangle();
            TitleStyle.Paint(e.Graphics, title);
            TextRenderer.DrawText(e.Graphics, Text, Font, title, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
