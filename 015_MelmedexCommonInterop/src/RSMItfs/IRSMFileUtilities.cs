namespace Melmedex.Common.Interop.RSMItfs
{
    public interface IRSMFileUtilities
    {
    }
}
