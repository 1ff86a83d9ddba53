namespace Melmedex.Common.Interop.MappingWrapper
{
    public interface IAnsMappingSettings
    {
    }
}
