/*
 * Stores the geometry for a set of center lines: a north-south line, an optional east-west line
 * used when cross mode is on, their intervals, a center point, and per-direction dictionaries of
 * points, actual parameters and snap parameters. The constructors prefill those dictionaries, and
 * the property setters fill in the lines and the center point. Almost every getter first calls
 * CheckValid, which throws InvalidOperationException unless IsValid holds, while the setters never
 * check. Callers must therefore assign the center point and the required lines before reading
 * anything back.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;


namespace OblaLio
{
/// <summary>
/// Класс реализует схему для рисования 4 осевых линий рассчитаных
/// на основе расчетных и сопутствующих параметров
/// </summary>
    public class CenterLineGeometry : ICenterLineGeometry
    {
        ILine northSouthLine;
        ILine eastWestLine;
        Interval northSouthLineInterval;
        Interval eastWestLineInterval;
        /// <summary>
        /// Decides whether IsValid also requires eastWestLine in addition to northSouthLine and the
        /// center point.
        /// </summary>
        bool isCross;
        IDictionary<CenterLineOffsetType, double?> snapParams;
        IDictionary<CenterLineOffsetType, Point3D> points;
        IDictionary<CenterLineOffsetType, double> actualParams;
        /// <summary>
        /// Nullable and set by neither constructor, so every checked getter throws until
        /// CenterPoint is assigned.
        /// </summary>
        Point3D? centerPoint;

        public CenterLineGeometry()
        {
            snapParams = CenterLineDef.GetEmptyOffsetDictionary();
            points = new Dictionary<CenterLineOffsetType, Point3D>();
            // Placeholder origins for six keys, including East and West, which are present even
            // when the geometry is not a cross.
            points.Add(CenterLineOffsetType.North, Point3D.Origin);
            points.Add(CenterLineOffsetType.South, Point3D.Origin);
            points.Add(CenterLineOffsetType.East, Point3D.Origin);
            points.Add(CenterLineOffsetType.West, Point3D.Origin);
            points.Add(CenterLineOffsetType.NorthFree, Point3D.Origin);
            points.Add(CenterLineOffsetType.SouthFree, Point3D.Origin);
            actualParams = new Dictionary<CenterLineOffsetType, double>();
            // Each of the same six keys starts at zero.
            actualParams.Add(CenterLineOffsetType.North, 0);
            actualParams.Add(CenterLineOffsetType.South, 0);
            actualParams.Add(CenterLineOffsetType.East, 0);
            actualParams.Add(CenterLineOffsetType.West, 0);
            actualParams.Add(CenterLineOffsetType.NorthFree, 0);
            actualParams.Add(CenterLineOffsetType.SouthFree, 0);
        }

        public Point3D CenterPoint
        {
            get
            {
                CheckValid();
                return centerPoint.Value;
            }

            set
            {
                centerPoint = value;
            }
        }

        /// <summary>
        /// Not guarded by CheckValid, so it can be read at any time without throwing.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (isCross)
                {
                    return eastWestLine != null && northSouthLine != null && centerPoint.HasValue;
                }
                else
                {
                    return northSouthLine != null && centerPoint.HasValue;
                }
            }
        }

        /// <summary>
        /// Chains to the parameterless constructor so the dictionaries exist first. Even with both
        /// lines given, the object stays invalid until CenterPoint is set.
        /// </summary>
        public CenterLineGeometry(ILine northSouthLine, ILine eastWestLine,
            Interval northSouthLineInterval, Interval eastWestLineInterval, bool isCross)
            : this()
        {
            this.northSouthLine = northSouthLine;
            this.eastWestLine = eastWestLine;
            this.northSouthLineInterval = northSouthLineInterval;
            this.eastWestLineInterval = eastWestLineInterval;
            this.isCross = isCross;
        }

        /// <summary>
        /// Returns the stored dictionary itself, so a caller's edits change this object's state.
        /// The same holds for Points and SnapParams.
        /// </summary>
        public IDictionary<CenterLineOffsetType, double> ActualParams
        {
            get {
                CheckValid();
                return actualParams; }
        }

        public IDictionary<CenterLineOffsetType, Point3D> Points
        {
            get {
                CheckValid();
                return points; }
        }

        public IDictionary<CenterLineOffsetType, double?> SnapParams
        {
            get {
                CheckValid();
                return snapParams; }
        }

        public ILine NorthSouthLine
        {
            get {
                CheckValid();
                return northSouthLine; }
            set { northSouthLine = value; }
        }

        public ILine EastWestLine
        {
            get {
                CheckValid();
                return eastWestLine; }
            set { eastWestLine = value; }
        }

        public Interval NorthSouthLineInterval
        {
            get {
                CheckValid();
                return northSouthLineInterval; }
            set { northSouthLineInterval = value; }
        }

        public Interval EastWestLineInterval
        {
            get {
                CheckValid();
                return eastWestLineInterval; }
            set { eastWestLineInterval = value; }
        }

        /// <summary>
        /// The setter changes what IsValid requires. For example, setting true while eastWestLine
        /// is null makes every checked getter throw, including this one.
        /// </summary>
        public bool IsCross
        {
            get {
                CheckValid();
                return isCross; }
            set { isCross = value; }
        }

        /// <summary>
        /// Shared guard for the getters; its exception message does not say which requirement
        /// failed.
        /// </summary>
        void CheckValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("Invalid center line geometry");
        }
    }
}
