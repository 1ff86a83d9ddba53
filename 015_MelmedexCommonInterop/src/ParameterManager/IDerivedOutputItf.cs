namespace Melmedex.Common.Interop.ParameterManager
{
    public interface IDerivedOutputItf
    {
    }
}
