// Stand-in for DevComponents.DotNetBar.Dpi (ribbon suite, no registry serves it): the scale factor between design
// sizes and screen sizes; with scaling disabled the factor is 1.
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public static class Dpi
    {
        private static SizeF factor = new SizeF(1f, 1f);

        public static bool DisableScaling { get; set; }

        public static SizeF Factor => DisableScaling ? new SizeF(1f, 1f) : factor;

        public static void SetScaling(SizeF scale)
        {
            factor = scale;
        }

        /// <summary>A screen width back in design units (also called as <c>width.DescaleWidth()</c>).</summary>
        public static int DescaleWidth(this int width) => (int)(width / Factor.Width);

        public static int DescaleHeight(int height) => (int)(height / Factor.Height);
    }
}
