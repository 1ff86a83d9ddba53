using ScriptEditorContracts.ViewModels;

namespace OblaLio.ViewModels
{
    /// <summary>
    /// The program's script editor view model (ScriptIDEViewModel): the editor environment and the
    /// replay block manager read its active console, active document and API version.
    /// </summary>
    public interface IOblaLioScriptEditorViewModel : IScriptEditorViewModel
    {
    }
}
