/*
 * Message kinds used by WriteMessage and MessageColors; Code starts at 1, so the default value 0
 * is not a named member.
 */
namespace ScriptEditorContracts.ViewModels
{
    public enum ScriptEditorMessageType
    {
        Code = 1,
        Error,
        Warning,
        Information,
        Output
    }
}
