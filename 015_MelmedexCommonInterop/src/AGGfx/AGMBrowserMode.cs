/*
 * Names three browser modes numbered 1 to 3; the default value 0 matches none of them.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    public enum AGMBrowserMode
    {
        AGMDefaultMode = 1,
        AGMSketchMode = 2,
        AGMFeatureDragMode = 3
    }
}
