namespace OblaLio.Commands.ScriptObject.Legacy
{
    /// <summary>
    /// An older-format script object that wraps a value of type T (the file settings V16's
    /// document commands apply), which TypedUnwrap gives back.
    /// </summary>
    public interface IScriptObject_Legacy<out T> : OblaLio.Scripting.Legacy.IScriptObject_Legacy
    {
        T TypedUnwrap();
    }
}
