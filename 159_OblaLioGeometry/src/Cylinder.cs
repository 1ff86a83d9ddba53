/*
 * Models an infinite circular cylinder as a frame (origin, DirX, DirY, DirZ) plus a radius, with U
 * as the angle around the axis and V as the distance along DirZ. Evaluate, ProjectPoint and the
 * parameter curves all build on that frame and return CylinderEvaluation objects, which compute
 * points and derivatives on demand from the cylinder. Copies, offsets, transforms and mirrors
 * build new instances rather than changing this one, and the radius is readonly, so it stays fixed
 * after construction.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Geometry
{
  [Serializable]
  public sealed class Cylinder : FrameSurfaceBase, ICylinder, IPlaneOrCylinderSurface, ISurface, IGeometry, IHasGeometry, ISpatial, System.ICloneable, IHasSurface, IHasFrameGeometry, IHasOriginGeometry, IHasOrigin, IHasFrame, IHasDirectionGeometry, IHasDirection, IHasAxisGeometry, IHasAxis, IHasRadiusGeometry, IHasRadius
  {
    private readonly double radius;

    /// <summary>
    /// Matches the value Priority returns.
    /// </summary>
    public const int StandardPriority = (int)2;

    /// <summary>
    /// Leaves radius at 0; being private, only code inside this class can call it.
    /// </summary>
    private Cylinder()
    {
    }

    public Cylinder(Point3D origin, Direction dirX, Direction dirY, double radius)
      : base(origin, dirX, dirY)
    {
      this.radius = radius;
    }

    public Cylinder(Point3D origin, Direction dirZ, double radius)
      : base(origin, dirZ)
    {
      this.radius = radius;
    }

    /// <summary>
    /// Copies the frame from other through the IHasFrame base constructor and takes its radius;
    /// Clone relies on this to produce a separate instance.
    /// </summary>
    public Cylinder(ICylinder other)
      : base((IHasFrame)other)
    {
      this.radius = other.Radius;
    }

    public ICylinder Clone()
    {
      return (ICylinder)new Cylinder((ICylinder)this);
    }

    public ICylinder CreateOffsetSurface(double offset)
    {
      // Adds offset to the radius, so a positive offset grows the cylinder and a negative one
      // shrinks it; radius 5 with offset -2 gives 3, while offset -5 gives 0 and the method
      // returns null because Accuracy does not count that length as positive.
      double radius = this.Radius + offset;
      if (!Accuracy.LengthIsPositive(radius))
        return (ICylinder)null;
      else
        return (ICylinder)new Cylinder(this.Origin, this.DirX, this.DirY, radius);
    }

    public ICylinder CreateTransformedCopy(Matrix trans)
    {
      // Compares by reference, so only the shared Matrix.Identity instance takes this shortcut and
      // returns this same object rather than a copy; any other matrix goes through the rebuild
      // below.
      if ((object)trans == (object)Matrix.Identity)
        return (ICylinder)this;
      Direction direction1 = trans * this.DirX;
      // Rebuilds DirY as transformed DirZ crossed with transformed DirX, since Z × X = Y in a
      // right-handed frame, which keeps the new DirY perpendicular to the new DirX.
      Direction direction2 = Direction.Cross(trans * this.DirZ, direction1);
      return (ICylinder)new Cylinder(trans * this.Origin, direction1, direction2, trans * this.radius);
    }

    public ISurface SurfaceCreateTransformedCopy(Matrix trans)
    {
      return (ISurface)this.CreateTransformedCopy(trans);
    }

    public ICylinder Mirror(IPlane plane)
    {
      // A reflection reverses the frame's handedness, so the mirrored DirY is negated to keep
      // Cross(DirX, DirY) in a right-handed arrangement; the radius is unchanged.
      return (ICylinder)new Cylinder(this.Origin.Mirror(plane), this.DirX.Mirror(plane), -this.DirY.Mirror(plane), this.Radius);
    }

    public double Radius
    {
      get
      {
        return this.radius;
      }
    }

    public ICurve Intersect(IPlane other)
    {
      // Only a plane whose normal is parallel to the axis is handled, and any other plane yields
      // null. The circle is centred where the plane origin projects onto the axis and uses the
      // plane's DirX and DirY, so its zero angle follows the plane rather than the cylinder.
      if (!this.DirZ.IsParallelTo(other.DirZ))
        return (ICurve)null;
      else
        return (ICurve)new Circle(this.Axis.ProjectPoint(other.Origin).Point, other.DirX, other.DirY, this.Radius);
    }

    public ILine Axis
    {
      get
      {
        return (ILine)new Line(this.Origin, this.DirZ);
      }
    }

    public Direction Direction
    {
      get
      {
        return Direction.Cross(this.DirX, this.DirY);
      }
    }

    public int Priority
    {
      get
      {
        return (int)2;
      }
    }

    public SurfaceType SurfaceType
    {
      get
      {
        return SurfaceType.Cylinder;
      }
    }

    public bool IsAnalytic
    {
      get
      {
        return true;
      }
    }

    public UV<bool> IsRuled
    {
      get
      {
        // V curves are straight lines along the axis, while U curves are circles.
        return new UV<bool>(false, true);
      }
    }

    public UorV IsDevelopable
    {
      get
      {
        return UorV.U;
      }
    }

    public IParameterization ParameterizationU
    {
      get
      {
        return (IParameterization)Circle.CircleParameterization;
      }
    }

    public IParameterization ParameterizationV
    {
      get
      {
        return (IParameterization)Line.LineParameterization;
      }
    }

    public UV<IParameterization> Parameterization
    {
      get
      {
        return new UV<IParameterization>(this.ParameterizationU, this.ParameterizationV);
      }
    }

    public UV<Bounds<bool>> IsSingular
    {
      get
      {
        return new UV<Bounds<bool>>(new Bounds<bool>(false, false), new Bounds<bool>(false, false));
      }
    }

    public ITrimmedCurve GetUParamCurve(double v)
    {
      // The U curve at height v is the circle of this radius centred v units along DirZ from the
      // origin, lying in the plane of DirX and DirY.
      return (ITrimmedCurve)OblaLio.Geometry.TrimmedCurve.Create((ICurve)new Circle(this.Origin + this.DirZ * v, this.DirX, this.DirY, this.radius));
    }

    public ITrimmedCurve GetVParamCurve(double u)
    {
      // Starts at the point for angle u on the base circle, where v is 0, and runs along DirZ.
      return (ITrimmedCurve)OblaLio.Geometry.TrimmedCurve.Create((ICurve)new Line(this.Evaluate(new ParamUV(u, 0.0)).Point, this.DirZ));
    }

    ISurface ISurface.Clone()
    {
      return (ISurface)this.Clone();
    }

    ISurface ISurface.CreateOffsetSurface(double offset)
    {
      return (ISurface)this.CreateOffsetSurface(offset);
    }

    ISurface ISurface.CreateTransformedCopy(Matrix trans)
    {
      return (ISurface)this.CreateTransformedCopy(trans);
    }

    ISurface ISurface.Mirror(IPlane plane)
    {
      return (ISurface)this.Mirror(plane);
    }

    public ISurfaceEvaluation Evaluate(ParamUV param)
    {
      return (ISurfaceEvaluation)new CylinderEvaluation((ICylinder)this, param);
    }

    public ISurfaceMathEvaluation EvaluateMath(ParamUV param)
    {
      return (ISurfaceMathEvaluation)new CylinderEvaluation((ICylinder)this, param);
    }

    public ISurfaceEvaluation ProjectPoint(Point3D point)
    {
      // u comes from projecting onto the base circle and v from projecting onto the axis line, the
      // two handled separately because angle and height are independent on a cylinder; the pair is
      // then evaluated so the returned point lies on the surface.
      double u = ((IHasCurve)new Circle(this.Origin, this.DirX, this.DirY, this.radius)).ProjectPoint(point).Param;
      double v = ((IHasCurve)new Line(this.Origin, this.DirZ)).ProjectPoint(point).Param;
      return this.Evaluate(new ParamUV(u, v));
    }

    public ISurfaceEvaluation ProjectPointToSurface(Point3D point)
    {
      return this.ProjectPoint(point);
    }

    public GeometryComparison CompareTo(ICylinder other)
    {
      if (other == null)
        return GeometryComparison.DifferentType;
      // Radius is checked first, with a mismatch giving DifferentForm; equal radii leave the
      // result to the axis comparison, into which DirX and DirY are not passed.
      if (!Accuracy.EqualLengths(this.radius, other.Radius))
        return GeometryComparison.DifferentForm;
      else
        return this.Axis.CompareTo(other.Axis);
    }

    public sealed override GeometryComparison CompareGeometry(IHasGeometry otherGeom)
    {
      // The same reference short-circuits to Equal before any geometry is fetched.
      if ((IHasGeometry)this == otherGeom)
        return GeometryComparison.Equal;
      if (otherGeom == null)
        return GeometryComparison.DifferentType;
      else
        return this.CompareTo(otherGeom.GetGeometry<ICylinder>());
    }

    public sealed override GeometryComparison CompareTo(IGeometry otherGeom)
    {
      return this.CompareTo(otherGeom as ICylinder);
    }

    ISurface IHasSurface.Surface
    {
      get
      {
        return (ISurface)this;
      }
    }

    TSurface IHasSurface.GetSurface<TSurface>()
    {
      // Yields null when this cylinder cannot be cast to TSurface.
      return (object)this as TSurface;
    }

    public override string ToString()
    {
      return string.Format("Cylinder: Origin = {0}, Direction = {1}, Radius = {2}", (object)this.Origin, (object)this.Direction, (object)this.Radius);
    }

    public global::PISurface GetTransferObject()
    {
      return new global::PISurface(this);
    }
  }
}
