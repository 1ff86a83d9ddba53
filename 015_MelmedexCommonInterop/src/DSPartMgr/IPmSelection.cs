namespace Melmedex.Common.Interop.DSPartMgr
{
    public interface IPmSelection
    {
    }
}
