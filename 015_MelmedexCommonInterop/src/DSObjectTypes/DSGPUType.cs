/*
 * GPU vendor: NVIDIA 0, Intel 1.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSGPUType
    {
        kGPU_TYPE_NVIDIA = 0,
        kGPU_TYPE_INTEL
    }
}
