/*
 * How a selection is applied: reset or toggle, with Ctrl as Toggle's alias.
 */
namespace OblaLio.UserInterface
{
    public enum SelectMode
    {
        Reset,
        Toggle,
        Ctrl = Toggle
    }
}
