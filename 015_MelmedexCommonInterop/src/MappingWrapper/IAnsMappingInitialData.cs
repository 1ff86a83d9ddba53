namespace Melmedex.Common.Interop.MappingWrapper
{
    public interface IAnsMappingInitialData
    {
    }
}
