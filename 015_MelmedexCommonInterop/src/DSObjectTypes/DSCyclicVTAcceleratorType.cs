/*
 * Cyclic VT accelerator switch, explicitly 0 for off and 1 for on.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSCyclicVTAcceleratorType
    {
        kCYCLIC_VT_ACCELERATOR_OFF = 0,
        kCYCLIC_VT_ACCELERATOR_ON = 1
    }
}
