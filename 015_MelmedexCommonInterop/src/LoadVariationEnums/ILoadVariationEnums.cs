namespace Melmedex.Common.Interop.LoadVariationEnums
{
    public interface ILoadVariationEnums
    {
    }
}
