/*
 * Lists the two debug modes, Line and File.
 */
namespace ScriptEditorViewModels.ViewModels
{
    public enum ScriptDebugMode
    {
        Line,
        File
    }
}
