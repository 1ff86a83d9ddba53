namespace Melmedex.Common.Interop.ValteFen
{
    public interface IModels
    {
    }
}
