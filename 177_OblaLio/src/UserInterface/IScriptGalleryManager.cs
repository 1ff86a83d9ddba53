/*
 * Removes a script button, with an optional UI command that defaults to null.
 */
namespace OblaLio.UserInterface
{
    public interface IScriptGalleryManager
    {
        void RemoveButton(IScriptButton button, UICommands.UICommand command = null);
    }
}
