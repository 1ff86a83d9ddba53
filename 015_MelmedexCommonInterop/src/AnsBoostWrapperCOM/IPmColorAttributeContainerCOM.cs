namespace Melmedex.Common.Interop.AnsBoostWrapperCOM
{
    public interface IPmColorAttributeContainerCOM
    {
    }
}
