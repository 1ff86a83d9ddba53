/*
 * Flag frame built on the rectangular frame, adding one optional flag, Right.
 */
using OblaLio.Geometry;

namespace OblaLio.QIF
{
    internal class FrameFlag: FrameRectangular
    {
        private bool ? right;

        public FrameFlag( Point3D xy, double width, double height, bool ? right ): base( xy, width, height )
        {
            this.right = right;
        }
        
        public bool ? Right => right;
    }
}
