/*
 * Exposes a mini toolbar and tells whether a selected object shows it.
 */
namespace OblaLio
{
    public interface IMiniToolbar
    {
        MiniToolbarBase MiniToolbarInstance { get; }

        bool DisplayedOnSelection(object selectedObject);
    }
}
