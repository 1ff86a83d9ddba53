/*
 * Four ints laid out sequentially as left, top, right, bottom, so field order is memory order.
 */
namespace Melmedex.Common.Interop.DSGStream
{
    public struct DS_Rect
    {
        public int left;
        public int top;
        public int right;
        public int bottom;
    }
}
