namespace Melmedex.Common.Interop.AgEngine
{
    public interface IAgEngine
    {
    }
}
