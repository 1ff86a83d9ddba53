namespace OblaLio
{
    using System.Windows.Forms;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using DevComponents.DotNetBar.Rendering;

    /// <summary>
    /// SplashScreen uses <see cref="ProgressBarItem"/> to render a ProgressBar, but it had flickering
    /// </summary>
    internal class SplashProgressBar : DevComponents.DotNetBar.Controls.ProgressBarX
    {
        /// <summary>
        /// Returns the base parameters unchanged.
        /// </summary>
        protected override global::System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                return cp;
            }
        }
    }
}
