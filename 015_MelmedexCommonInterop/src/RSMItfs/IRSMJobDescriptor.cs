namespace Melmedex.Common.Interop.RSMItfs
{
    public interface IRSMJobDescriptor
    {
    }
}
