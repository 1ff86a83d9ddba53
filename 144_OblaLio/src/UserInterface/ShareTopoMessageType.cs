/*
 * Picks among the share, unshare, upgrade, find and default messages.
 */
namespace OblaLio.UserInterface
{
    public enum ShareTopoMessageType
    {
        ShareMessage,
        UnShareMessage,
        UpgradeMessage,
        FindMessage,
        DefaultMessage
    }
}
