using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A sphere workpiece: the sphere around the bodies, grown in radius by the sphere cushion.
    /// </summary>
    public class SphereWorkpiece : IWorkpiece
    {
        private readonly Point3D origin;
        private readonly double tightRadius;

        private SphereWorkpiece(Point3D origin, double tightRadius, SphereWorkpieceCushion cushion)
        {
            this.origin = origin;
            this.tightRadius = tightRadius;
            SphereCushion = cushion;
        }

        /// <summary>
        /// The sphere workpiece of the bodies, about the center of their box. Without a cushion the
        /// radius is grown by cushionProportion of the tight radius. Null when there is nothing to
        /// enclose.
        /// </summary>
        public static SphereWorkpiece Create(ICollection<INominalBody> bodies, SphereWorkpieceCushion cushion,
            double cushionProportion, IProgressTrackerTask progressTask = null)
        {
            List<Point3D> points = WorkpieceExtents.GetLocalPoints(bodies, null, Matrix.Identity, progressTask);
            if (points.Count == 0)
                return null;

            Point3D center = new Box(points).Center;
            double radius = 0;
            foreach (Point3D point in points)
                radius = Math.Max(radius, (point - center).Magnitude);
            if (cushion == null)
                cushion = new SphereWorkpieceCushion(cushionProportion * radius);
            return new SphereWorkpiece(center, radius, cushion);
        }

        /// <summary>The cushion around the radius.</summary>
        public SphereWorkpieceCushion SphereCushion { get; set; }

        /// <summary>A sphere.</summary>
        public WorkpieceType Type
        {
            get { return WorkpieceType.Sphere; }
        }

        /// <summary>A sphere is placed by its origin only: no frame.</summary>
        public IFrame Frame
        {
            get { return null; }
        }

        /// <summary>The sphere cushion.</summary>
        public IWorkpieceCushion Cushion
        {
            get { return SphereCushion; }
        }

        /// <summary>The center of the sphere.</summary>
        public Point3D Origin
        {
            get { return origin; }
        }

        /// <summary>The radius of the sphere just around the bodies.</summary>
        public double TightRadius
        {
            get { return tightRadius; }
        }

        /// <summary>The radius of the workpiece sphere.</summary>
        public double Radius
        {
            get { return tightRadius + SphereCushion.Radius; }
        }

        /// <summary>
        /// The solid sphere: a half disc in the XZ plane of the center revolved a full turn about
        /// the Z axis.
        /// </summary>
        public ISolidBody CreateBody(IProgressTrackerTask progressTask = null)
        {
            double radius = Radius;
            Point3D bottom = origin - radius * Direction.DirZ;
            var halfCircle = TrimmedCurve.Create(new Circle(origin, Direction.DirX, Direction.DirZ, radius), new Interval(-Math.PI / 2, Math.PI / 2));
            var diameter = TrimmedCurve.Create(new Line(bottom, Direction.DirZ), new Interval(0, 2 * radius));
            return DefaultModeler.Modeler.RevolveProfileCurves(CollectionHelper.Create<ITrimmedCurve>(halfCircle, diameter), origin, Direction.DirZ, 360) as ISolidBody;
        }
    }
}
