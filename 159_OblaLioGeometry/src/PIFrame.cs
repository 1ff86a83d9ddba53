using System;
using System.Collections.Generic;

namespace OblaLio.Geometry
{
    /// <summary>
    /// Provides serialization support for the <see cref="Frame">Frame</see> class.
    /// </summary>
    public struct PIFrame
    {
        public Point3D origin;
        public PIDirection dirX;
        public PIDirection dirY;

        public PIFrame(IFrame frame)
        {
            origin = frame.Origin;
            dirX = new PIDirection(frame.DirX);
            dirY = new PIDirection(frame.DirY);
        }

        public Frame ToFrame()
        {
            return new Frame(origin, dirX.ToDirection(), dirY.ToDirection());
        }
    }
}
