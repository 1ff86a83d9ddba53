/*
 * Exposes whether a panel's content is shown, readable and settable.
 */
namespace OblaLio
{
    public interface IPanelContent
    {
        bool IsVisible { get; set; }
    }
}
