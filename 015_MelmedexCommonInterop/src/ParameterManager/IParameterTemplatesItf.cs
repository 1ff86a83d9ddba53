namespace Melmedex.Common.Interop.ParameterManager
{
    public interface IParameterTemplatesItf
    {
    }
}
