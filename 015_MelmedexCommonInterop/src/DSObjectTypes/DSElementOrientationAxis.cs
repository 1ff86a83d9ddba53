/*
 * Orientation axis; 0 is undefined and the six axis members take 1 to 6.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSElementOrientationAxis
    {
        KAxisUndefined = 0,
        kPXaxis,
        kPYaxis,
        kPZaxis,
        kNXaxis,
        kNYaxis,
        kNZaxis
    }
}
