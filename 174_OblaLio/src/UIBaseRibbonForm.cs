/*
 * Abstract ribbon form base whose SetRibbonStyle gives a start button the orange color table only
 * when the user's ribbon style setting is OfficeBlue2007; any other style leaves the button
 * unchanged.
 */
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;

namespace OblaLio
{
    public abstract class UIBaseRibbonForm : Office2007RibbonForm
    {
        protected UIBaseRibbonForm()
        {
        }

        protected void SetRibbonStyle(Office2007StartButton startButton)
        {
            if (UserSettings.Default.RibbonStyle == RibbonStyle.OfficeBlue2007)
                startButton.ColorTable = eButtonColor.Orange;
        }
    }
}
