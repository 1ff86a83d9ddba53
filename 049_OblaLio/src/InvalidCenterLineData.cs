/*
 * Stands for a center line calculation that failed: IsValid is false and every other member throws
 * through Error.NotImplementedException.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio
{
    public class InvalidCenterLineData : ICenterLineGeometry
    {
        /// <summary>
        /// Private, so the only instance is the shared singleton.
        /// </summary>
        private InvalidCenterLineData()
        {
        }

        /// <summary>
        /// Every failure path in CenterLineHelper.CalculateCenterLineGeometry returns this one
        /// object.
        /// </summary>
        public static InvalidCenterLineData Instance
        {
            get { return Singleton<InvalidCenterLineData>.Instance; }
        }

        /// <summary>
        /// Reading any geometry member throws, so callers must check IsValid first, as
        /// TryCreateCenterLineDisplay does.
        /// </summary>
        public IDictionary<CenterLineOffsetType, double> ActualParams
        {
            get { throw Error.NotImplementedException(this); }
        }

        public IDictionary<CenterLineOffsetType, Point3D> Points
        {
            get { throw Error.NotImplementedException(this); }
        }

        public IDictionary<CenterLineOffsetType, double?> SnapParams
        {
            get { throw Error.NotImplementedException(this); }
        }

        public ILine NorthSouthLine
        {
            get
            {
                throw Error.NotImplementedException(this);
            }
            set { throw Error.NotImplementedException(this); }
        }

        public ILine EastWestLine
        {
            get { throw Error.NotImplementedException(this); }
            set { throw Error.NotImplementedException(this); }
        }

        public Interval NorthSouthLineInterval
        {
            get { throw Error.NotImplementedException(this); }
            set { throw Error.NotImplementedException(this); }
        }
        public Interval EastWestLineInterval
        {
            get { throw Error.NotImplementedException(this); }
            set { throw Error.NotImplementedException(this); }
        }

        public bool IsCross
        {
            get { throw Error.NotImplementedException(this); }
            set { throw Error.NotImplementedException(this); }
        }

        public Point3D CenterPoint
        {
            get { throw Error.NotImplementedException(this); }
            set { throw Error.NotImplementedException(this); }
        }

        /// <summary>
        /// This is the only member that returns instead of throwing, and false marks the instance
        /// as a failed result.
        /// </summary>
        public bool IsValid
        {
            get { return false; }
        }
    }
}
