using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// The popup that holds the slider of the mesh facet selection (the connection angle that
    /// grows the facet selection from its seed).
    /// </summary>
    internal class SliderPopup : ToolStripDropDown
    {
    }
}
