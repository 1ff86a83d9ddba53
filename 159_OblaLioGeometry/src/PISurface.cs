/*
 * Packs any of five analytic surfaces into one flat value type and unpacks it again. Each
 * constructor records a SurfaceType tag, the origin, the two axis directions as transfer objects
 * and up to two shape numbers. The matching To method rebuilds the surface from those fields, so a
 * value must be read back with the method that fits its tag.
 */
using OblaLio.Geometry;

public struct PISurface {

    public SurfaceType type;

    public Point3D origin;

    public PIDirection dirX;
    public PIDirection dirY;

    /// <summary>
    /// The meaning of param1 and param2 depends on type: for a plane both are 0; for a sphere or
    /// cylinder they are the radius and 0; for a cone, the radius and half angle; for a torus, the
    /// major and minor radius.
    /// </summary>
    public double param1;
    public double param2;

    public PISurface(OblaLio.Geometry.Plane plane) {
        this.type = SurfaceType.Plane;
        this.origin = plane.Origin;
        this.dirX = plane.DirX.GetTransferObject();
        this.dirY = plane.DirY.GetTransferObject();
        this.param1 = 0.0;
        this.param2 = 0.0;
    }

    public PISurface(OblaLio.Geometry.Sphere sphere) {
        this.type = SurfaceType.Sphere;
        this.origin = sphere.Origin;
        this.dirX = sphere.DirX.GetTransferObject();
        this.dirY = sphere.DirY.GetTransferObject();
        this.param1 = sphere.Radius;
        this.param2 = 0.0;
    }

    public PISurface(OblaLio.Geometry.Cylinder cylinder) {
        this.type = SurfaceType.Cylinder;
        this.origin = cylinder.Origin;
        this.dirX = cylinder.DirX.GetTransferObject();
        this.dirY = cylinder.DirY.GetTransferObject();
        this.param1 = cylinder.Radius;
        this.param2 = 0.0;
    }

    public PISurface(OblaLio.Geometry.Cone cone) {
        this.type = SurfaceType.Cone;
        this.origin = cone.Origin;
        this.dirX = cone.DirX.GetTransferObject();
        this.dirY = cone.DirY.GetTransferObject();
        this.param1 = cone.Radius;
        // The cone is the only surface with a single radius that also fills param2.
        this.param2 = cone.HalfAngle;
    }

    public PISurface(OblaLio.Geometry.Torus torus) {
        this.type = SurfaceType.Torus;
        this.origin = torus.Origin;
        this.dirX = torus.DirX.GetTransferObject();
        this.dirY = torus.DirY.GetTransferObject();
        this.param1 = torus.MajorRadius;
        this.param2 = torus.MinorRadius;
    }

    /// <summary>
    /// Each To method checks the tag first and returns null for any other type, so calling ToSphere
    /// on a value built from a plane gives null rather than a sphere.
    /// </summary>
    public OblaLio.Geometry.Plane ToPlane() {
        if (this.type == SurfaceType.Plane)
            return new OblaLio.Geometry.Plane(this.origin, this.dirX.ToDirection(), this.dirY.ToDirection());
        return null;
    }

    public OblaLio.Geometry.Sphere ToSphere() {
        if (this.type == SurfaceType.Sphere)
            return new OblaLio.Geometry.Sphere(this.origin, this.dirX.ToDirection(), this.dirY.ToDirection(), this.param1);
        return null;
    }

    public OblaLio.Geometry.Cylinder ToCylinder() {
        if (this.type == SurfaceType.Cylinder)
            return new OblaLio.Geometry.Cylinder(this.origin, this.dirX.ToDirection(), this.dirY.ToDirection(), this.param1);
        return null;
    }

    public OblaLio.Geometry.Cone ToCone() {
        if (this.type == SurfaceType.Cone)
            return new OblaLio.Geometry.Cone(this.origin, this.dirX.ToDirection(), this.dirY.ToDirection(), this.param1, this.param2);
        return null;
    }

    public OblaLio.Geometry.Torus ToTorus() {
        if (this.type == SurfaceType.Torus)
            return new OblaLio.Geometry.Torus(this.origin, this.dirX.ToDirection(), this.dirY.ToDirection(), this.param1, this.param2);
        return null;
    }
}
