
/*
 * Declares a handler that is called with whether an input context became active.
 */
namespace OblaLio.UserInterface
{
    public delegate void InputContextActivatedEventHandler(bool active);
}
