/*
 * Implemented by types that expose a settable ClipView flag.
 */
namespace OblaLio.UserInterface
{
    interface ISupportClipView
    {
        bool ClipView { get; set; }
    }
}
