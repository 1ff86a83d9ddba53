// Stand-in for DevComponents.DotNetBar.PanelControl (ribbon suite, no registry serves it): a panel that paints its
// style's background and border.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class PanelControl : System.Windows.Forms.Panel
    {
        public PanelControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        public ElementStyle Style { get; } = new ElementStyle();

        public ElementStyle StyleMouseOver { get; } = new ElementStyle();

        public ElementStyle StyleMouseDown { get; } = new ElementStyle();

        public eDotNetBarStyle ColorSchemeStyle { get; set; } = eDotNetBarStyle.StyleManagerControlled;

        public Color CanvasColor { get; set; } = SystemColors.Control;

        public Color DisabledBackColor { get; set; } = Color.Empty;

        public string LicenseKey { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!Enabled && !DisabledBackColor.IsEmpty)
            {
                using (var brush = new SolidBrush(DisabledBackColor)) e.Graphics.FillRectangle(brush, ClientRectangle);
                return;
            }
            Style.Paint(e.Graphics, ClientRectangle);
        }
    }
}
