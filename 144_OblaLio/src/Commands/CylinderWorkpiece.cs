using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A cylinder workpiece: the cylinder about an axis around the bodies or faces, grown at its two
    /// ends and in radius by the cylinder cushion.
    /// </summary>
    public class CylinderWorkpiece : IWorkpiece
    {
        /// <summary>The ends of the cylinder along its axis.</summary>
        public enum End
        {
            Min,
            Max,
        }

        private readonly IFrame frame;
        private readonly double tightLow;
        private readonly double tightHigh;
        private readonly double tightRadius;

        private CylinderWorkpiece(IFrame frame, double tightLow, double tightHigh, double tightRadius, CylinderWorkpieceCushion cushion)
        {
            this.frame = frame;
            this.tightLow = tightLow;
            this.tightHigh = tightHigh;
            this.tightRadius = tightRadius;
            CylinderCushion = cushion;
        }

        /// <summary>
        /// The cylinder workpiece of the bodies and faces about the axis. Without a cushion the ends
        /// are grown by cushionProportion of the length along the axis and the radius by
        /// cushionProportion of the tight radius. Null when there is nothing to enclose.
        /// </summary>
        public static CylinderWorkpiece Create(ICollection<INominalBody> bodies, ICollection<INominalFace> faces, CylinderWorkpieceCushion cushion,
            double cushionProportion, ILine axis, IProgressTrackerTask progressTask = null)
        {
            IFrame frame = new Frame(axis.Origin, axis.Direction);
            List<Point3D> points = WorkpieceExtents.GetLocalPoints(bodies, faces, Matrix.CreateTransformToFrame(frame).Inverse, progressTask);
            if (points.Count == 0)
                return null;

            double low = double.MaxValue, high = double.MinValue, radius = 0;
            foreach (Point3D point in points)
            {
                low = Math.Min(low, point.Z);
                high = Math.Max(high, point.Z);
                radius = Math.Max(radius, Math.Sqrt(point.X * point.X + point.Y * point.Y));
            }
            if (cushion == null)
                cushion = new CylinderWorkpieceCushion(cushionProportion * (high - low), cushionProportion * (high - low), cushionProportion * radius);
            return new CylinderWorkpiece(frame, low, high, radius, cushion);
        }

        /// <summary>The frame of the axis (its Z direction along the axis).</summary>
        public IFrame Frame
        {
            get { return frame; }
        }

        /// <summary>The cushion at the ends and around the radius.</summary>
        public CylinderWorkpieceCushion CylinderCushion { get; set; }

        /// <summary>A cylinder.</summary>
        public WorkpieceType Type
        {
            get { return WorkpieceType.Cylinder; }
        }

        /// <summary>The cylinder cushion.</summary>
        public IWorkpieceCushion Cushion
        {
            get { return CylinderCushion; }
        }

        /// <summary>The radius of the cylinder just around the bodies or faces.</summary>
        public double TightRadius
        {
            get { return tightRadius; }
        }

        /// <summary>The radius of the workpiece cylinder.</summary>
        public double Radius
        {
            get { return tightRadius + CylinderCushion.Radius; }
        }

        /// <summary>The axis of the workpiece cylinder, from end to end.</summary>
        public ITrimmedCurve Axis
        {
            get
            {
                var line = new Line(frame.Origin, frame.DirZ);
                return TrimmedCurve.Create(line, new Interval(tightLow - CylinderCushion.Axis.Low, tightHigh + CylinderCushion.Axis.High));
            }
        }

        /// <summary>
        /// The line from the middle of the cylinder's end face, along the axis outward.
        /// </summary>
        public ILine GetAxisNormalLine(End end)
        {
            ITrimmedCurve axis = Axis;
            return end == End.Max
                ? new Line(axis.EndPoint, frame.DirZ)
                : new Line(axis.StartPoint, -frame.DirZ);
        }

        public ISolidBody CreateBody(IProgressTrackerTask progressTask = null)
        {
            ITrimmedCurve axis = Axis;
            return ModelerHelper.CreateSolidCylinder(new Cylinder(frame.Origin, frame.DirZ, Radius), axis.EndPoint, axis.StartPoint);
        }
    }
}
