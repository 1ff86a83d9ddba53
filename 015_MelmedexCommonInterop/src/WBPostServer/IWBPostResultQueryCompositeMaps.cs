namespace Melmedex.Common.Interop.WBPostServer
{
    public interface IWBPostResultQueryCompositeMaps
    {
    }
}
