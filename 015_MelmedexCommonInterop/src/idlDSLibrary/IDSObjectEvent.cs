namespace Melmedex.Common.Interop.idlDSLibrary
{
    public interface IDSObjectEvent
    {
    }
}
