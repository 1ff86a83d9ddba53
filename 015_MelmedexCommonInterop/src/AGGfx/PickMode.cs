/*
 * Lists pick modes passed as integers to graphics code.
 */
namespace Melmedex.Common.Interop.AGGfx
{
    using System.Security;

    public enum PickMode
    {
        ePickOff = 0,
        ePickOn = 1,
        ePickNext = 2,
        ePickVector = 4,
        ePickAxis = 8,
        ePickProbe = 0x10,
        /// <summary>
        /// 0x12 is the ePickProbe bit 0x10 plus the ePickNext bit 2.
        /// </summary>
        eBoxPick = 0x12,
        eLabelPick = 20
    }
}
