/*
 * Marks a type that exposes a script editor environment through one read-only property.
 */
namespace OblaLio.UserInterface
{
    public interface IHasScripting
    {
        IScriptEditorEnvironment ScriptEnvironment { get; }
    }
}
