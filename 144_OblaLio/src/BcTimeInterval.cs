/*
 * Represents a time span as a start and an end value, and is created only through the static
 * factory. Instances compare by start time alone, so sorting a list of them is possible.
 * AreOverlapping checks whether a second span begins no later than the first ends, and if so
 * returns a copy trimmed to start where the first ends.
 */
using System;

namespace OblaLio
{ 
    internal partial class BcTimeInterval: IComparable
    {
        private BcTimeInterval()
        {
        }

        private BcTimeInterval(double startTime, double endTime)
        {
            StartTime = startTime;
            EndTime = endTime;
        }

        public static BcTimeInterval Create(double startTime, double endTime)
        {
            return new BcTimeInterval(startTime, endTime);
        }

        /// <summary>
        /// Only the second span's start is tested against the first span's end. For example, first
        /// [0,5] and second [3,8] give true and an adjusted span of [5,8], while a second span
        /// starting at 6 gives false and a null result.
        /// </summary>
        public static bool AreOverlapping(BcTimeInterval first, BcTimeInterval second, out BcTimeInterval adjustedSecond)
        {
            adjustedSecond = null;
            if (second.StartTime <= first.EndTime)
            {
                adjustedSecond = new BcTimeInterval(first.EndTime, second.EndTime);
                return true;
            }
            return false;
        }

        public double StartTime { get; set; } = 0;

        public double EndTime { get; set; } = 1;

        /// <summary>
        /// A later start on the other object returns 1, so sorting puts later starts first. Null or
        /// a non-interval object returns -1, and equal starts return 0 whatever the ends are.
        /// </summary>
        public int CompareTo(object obj)
        {
            BcTimeInterval bcTimeInterval = obj as BcTimeInterval;
            if (bcTimeInterval == null)
            {
                return -1;
            }
            if (bcTimeInterval.StartTime == this.StartTime)
            {
                return 0;
            }
            if (bcTimeInterval.StartTime > this.StartTime)
            {
                return 1;
            }
            return -1;
        }
    }
}
