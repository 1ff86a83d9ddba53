/*
 * A tab wrapper that also exposes a console view model alongside the general tab members.
 */
namespace ScriptEditorContracts.ViewModels
{
    public interface IConsoleTabViewModel: ITabItemWrapperViewModel
    {
        IConsoleViewModel Console { get; }
    }
}
