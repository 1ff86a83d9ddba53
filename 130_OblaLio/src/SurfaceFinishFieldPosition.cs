/*
 * Immutable value holding a field's x and y coordinates with two layout flags, right alignment and
 * forced tail, all fixed at construction and exposed through read-only properties.
 */
using System;

namespace OblaLio
{
    [Serializable]
    public struct SurfaceFinishFieldPosition {
        private readonly double x;
        private readonly double y;
        private readonly bool rightAlign;
        private readonly bool forceTail;

        /// <summary>
        /// A default instance has zero coordinates and both flags false.
        /// </summary>
        public SurfaceFinishFieldPosition(double x, double y, bool rightAlign, bool forceTail) {
            this.x = x;
            this.y = y;
            this.rightAlign = rightAlign;
            this.forceTail = forceTail;
        }

        public double X {
            get {
                return this.x;
            }
        }

        public double Y {
            get {
                return this.y;
            }
        }

        public bool RightAlign {
            get {
                return this.rightAlign;
            }
        }

        public bool ForceTail {
            get {
                return this.forceTail;
            }
        }
    }
}
