namespace Melmedex.Common.Interop.DSFieldInterpolation
{
    public interface IDSFieldInterpolationProxy
    {
    }
}
