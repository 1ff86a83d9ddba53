/*
 * Element control source: program 0, manual 1, config file 2.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSElementControl
    {
        kPrograomControl,
        kManual,
        kConfigFile
    }
}
