using System.Drawing;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Represents a Radial menu page.
    /// </summary>
    public interface IRadialMenuPage
    {
        /// <summary>
        /// Displays the Radial menu page.
        /// </summary>
        /// <param name="owner">Handle to the window that owns the form. Can be null.</param>
        /// <param name="location">Applicable only if the owner is set to null. Represents the location of the form.</param>
        /// <param name="animated">If true displays radial menu alongwith an animation.</param>
        void ShowAnimated(IWin32Window owner, Point location, bool animated);

        /// <summary>
        /// Hides the Radial menu page.
        /// </summary>
        void Hide();

        /// <summary>
        /// Gets an indication of whether the Radial menu page is visible.
        /// </summary>
        bool Visible { get; }

        /// <summary>
        /// Checks if the point specified is in the center or not of the form.
        /// </summary>
        bool IsPointInCenter(Point point, bool translateToClient);
    }
}
