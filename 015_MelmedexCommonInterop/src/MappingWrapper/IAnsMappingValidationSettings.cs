namespace Melmedex.Common.Interop.MappingWrapper
{
    public interface IAnsMappingValidationSettings
    {
    }
}
