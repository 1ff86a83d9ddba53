/*
 * Describes a special-results handle: whether the mouse is over it, which callers can set, and
 * whether it allows preselection.
 */
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Design;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
    public interface ISpecialResultsHandle
    {
        bool MouseInHandle { get; set; }
        bool AllowPreselection { get; }
    }
}
