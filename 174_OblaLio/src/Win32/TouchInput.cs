using System;
using System.Drawing;

namespace OblaLio.Win32
{
    /// <summary>
    /// One tracked touch contact, built from the WM_TOUCH packets (<see cref="UnsafeNativeMethods.TOUCHINPUT"/>)
    /// of its id: where it went down, where it last moved, and the steps between. Coordinates are
    /// screen coordinates in hundredths of a pixel, as the packets give them; times are packet
    /// times in milliseconds.
    /// </summary>
    public struct TouchInput
    {
        public static readonly TouchInput Empty = default(TouchInput);

        public int id;
        public int flags;
        public bool moved;

        public int downX;
        public int downY;
        public int downTime;

        public int moveX;
        public int moveY;
        /// <summary>Time since the contact went down.</summary>
        public int moveTime;

        /// <summary>From the down point to the last move point.</summary>
        public int downDx;
        public int downDy;
        /// <summary>From the previous move point to the last one.</summary>
        public int moveDx;
        public int moveDy;

        public int DownDeltaSquared
        {
            get { return downDx * downDx + downDy * downDy; }
        }

        public int MoveDeltaSquared
        {
            get { return moveDx * moveDx + moveDy * moveDy; }
        }

        public double DownDelta
        {
            get { return Math.Sqrt(DownDeltaSquared); }
        }

        public double MoveDelta
        {
            get { return Math.Sqrt(MoveDeltaSquared); }
        }

        /// <summary>The down point in screen pixels.</summary>
        public Point ScreenDownPoint
        {
            get { return new Point(downX / 100, downY / 100); }
        }

        /// <summary>The last move point in screen pixels.</summary>
        public Point ScreenMovePoint
        {
            get { return new Point(moveX / 100, moveY / 100); }
        }
    }
}
