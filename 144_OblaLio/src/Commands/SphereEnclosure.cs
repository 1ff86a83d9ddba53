using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// A sphere enclosure: the sphere around the bodies and meshes (about the middle of their
    /// box), grown in radius by the sphere cushion.
    /// </summary>
    public class SphereEnclosure : IEnclosure
    {
        private readonly Point3D origin;
        private readonly double tightRadius;

        private SphereEnclosure(Point3D origin, double tightRadius, SphereEnclosureCushion cushion)
        {
            this.origin = origin;
            this.tightRadius = tightRadius;
            SphereCushion = cushion;
        }

        /// <summary>
        /// The sphere enclosure of the bodies and meshes. Without a cushion the radius is grown by
        /// cushionProportion of the tight radius. Null when there is nothing to enclose.
        /// </summary>
        public static SphereEnclosure Create(ICollection<INominalBody> bodies, ICollection<IMesh> meshes, SphereEnclosureCushion cushion,
            double cushionProportion, IProgressTrackerTask progressTask = null)
        {
            List<Point3D> points = EnclosureExtents.GetLocalPoints(bodies, meshes, Matrix.Identity, progressTask);
            if (points.Count == 0)
                return null;

            Point3D center = new Box(points).Center;
            double radius = 0;
            foreach (Point3D point in points)
                radius = Math.Max(radius, (point - center).Magnitude);
            if (cushion == null)
                cushion = new SphereEnclosureCushion(cushionProportion * radius);
            return new SphereEnclosure(center, radius, cushion);
        }

        public EnclosureType EnclosureType
        {
            get { return EnclosureType.Sphere; }
        }

        public EnclosureType Type
        {
            get { return EnclosureType; }
        }

        public IFrame Frame
        {
            get { return new Frame(origin, Direction.DirZ); }
        }

        public IEnclosureCushion Cushion
        {
            get { return SphereCushion; }
        }

        public INominalBody CustomShape
        {
            get { return null; }
        }

        /// <summary>The cushion around the radius.</summary>
        public SphereEnclosureCushion SphereCushion { get; set; }

        /// <summary>The center of the sphere.</summary>
        public Point3D Origin
        {
            get { return origin; }
        }

        /// <summary>The radius of the sphere just around the bodies and meshes.</summary>
        public double TightRadius
        {
            get { return tightRadius; }
        }

        /// <summary>The radius of the enclosure sphere.</summary>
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
            Point3D top = origin + radius * Direction.DirZ;
            Point3D bottom = origin - radius * Direction.DirZ;
            var halfCircle = TrimmedCurve.Create(new Circle(origin, Direction.DirX, Direction.DirZ, radius), new Interval(-Math.PI / 2, Math.PI / 2));
            var diameter = TrimmedCurve.Create(new Line(bottom, Direction.DirZ), new Interval(0, 2 * radius));
            return DefaultModeler.Modeler.RevolveProfileCurves(CollectionHelper.Create<ITrimmedCurve>(halfCircle, diameter), origin, Direction.DirZ, 360) as ISolidBody;
        }
    }
}
