namespace OblaLio.Commands.ScriptObject
{
    /// <summary>
    /// A script object that wraps a value of type T (file settings, validation info), which
    /// TypedUnwrap gives back.
    /// </summary>
    public interface IScriptObject<out T> : OblaLio.IScriptObject
    {
        T TypedUnwrap();
    }
}
