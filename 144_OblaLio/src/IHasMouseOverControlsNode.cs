/*
 * Node whose hover controls can be shown or hidden on request.
 */
namespace OblaLio
{
    public interface IHasMouseOverControlsNode
    {
        void ShowControls(bool show);
    }
}
