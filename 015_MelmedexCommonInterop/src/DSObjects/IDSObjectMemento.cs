namespace Melmedex.Common.Interop.DSObjects
{
    public interface IDSObjectMemento
    {
    }
}
