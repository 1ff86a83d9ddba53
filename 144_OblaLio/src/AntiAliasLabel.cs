/*
 * Label whose text is painted with ClearType grid fitting: the hint is set on the paint Graphics,
 * then the base Label draws the text.
 */
namespace OblaLio
{
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Label that renders its text with ClearType grid fitting
    /// </summary>
    internal class AntiAliasLabel : Label
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            // Must come before base.OnPaint, which draws the text with this same Graphics.
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            base.OnPaint(e);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                return cp;
            }
        }
    }
}
