namespace Melmedex.Common.Interop.VelmeLia
{
    public interface IBodyAdjacency
    {
    }
}
