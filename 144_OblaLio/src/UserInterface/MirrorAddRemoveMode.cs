/*
 * Chooses between the mirror add mode and the mirror remove mode.
 */
namespace OblaLio.UserInterface
{
    public enum MirrorAddRemoveMode
    {
        MirrorAddMode,
        MirrorRemoveMode
    }
}
