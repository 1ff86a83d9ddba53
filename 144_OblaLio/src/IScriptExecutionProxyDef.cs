/*
 * Named script group proxy that also holds settable script text.
 */
namespace OblaLio
{
    public interface IScriptExecutionProxyDef : INamedScriptGroupProxyDef
    {
        string Script { get; set; }
    }
}
