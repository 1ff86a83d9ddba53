// Stand-in for DevComponents.DotNetBar.BarFunctions (ribbon suite, no registry serves it): helpers about styles.
namespace DevComponents.DotNetBar
{
    public static class BarFunctions
    {
        /// <summary>Whether a style paints in the Office 2007 manner (Office 2007 and every style after it).</summary>
        public static bool IsOffice2007Style(eDotNetBarStyle style)
        {
            switch (style)
            {
                case eDotNetBarStyle.OfficeXP:
                case eDotNetBarStyle.Office2003:
                case eDotNetBarStyle.VS2005:
                    return false;
                default:
                    return true;
            }
        }
    }
}
