/*
 * Contract for a searchable tree view that can be invalidated or force-updated.
 */
using OblaLio.Geometry;
using System.Windows.Forms;

namespace OblaLio.UserInterface
{
    public interface IStructureView
    {
        void InvalidateTree(bool rebuild, bool saveState);
        void ShowSearchForm(Form parent);
        void ForceUpdateTree();
    }
}
