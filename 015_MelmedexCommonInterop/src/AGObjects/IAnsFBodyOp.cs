namespace Melmedex.Common.Interop.AGObjects
{
    public interface IAnsFBodyOp
    {
    }
}
