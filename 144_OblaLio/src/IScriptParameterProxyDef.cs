/*
 * Named script parameter proxy with a settable double value.
 */
namespace OblaLio
{
    public interface IScriptParameterProxyDef : INamedScriptParameterProxyDef
    {
        double Value { get; set; }
    }
}
