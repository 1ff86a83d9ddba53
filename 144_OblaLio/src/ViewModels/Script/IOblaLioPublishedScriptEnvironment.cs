/*
 * Joins published and background script environments and lets a script object manager be set.
 */
using OblaLio.UserInterface;

namespace OblaLio.ViewModels.Script
{
    public interface IOblaLioPublishedScriptEnvironment : IPublishedScriptEnvironment, IOblaLioBackgroundScriptEnvironment
    {
        void SetManager(IScriptObjectManager manager);
    }

}
