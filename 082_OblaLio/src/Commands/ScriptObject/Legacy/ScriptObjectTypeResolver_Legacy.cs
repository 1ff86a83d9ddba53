namespace OblaLio.Commands.ScriptObject.Legacy
{
    /// <summary>
    /// The type resolver for script documents of the older format (their script objects are the
    /// _Legacy ones); types are written and read by full name as ScriptObjectTypeResolver does.
    /// </summary>
    public class ScriptObjectTypeResolver_Legacy : ScriptObjectTypeResolver
    {
    }
}
