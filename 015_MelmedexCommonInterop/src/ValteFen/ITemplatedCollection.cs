namespace Melmedex.Common.Interop.ValteFen
{
    public interface ITemplatedCollection
    {
    }
}
