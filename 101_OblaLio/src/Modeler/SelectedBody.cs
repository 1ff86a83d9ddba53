/*
 * Records a body selection as the body plus a point, exposed through explicit ISelectedBody and
 * ISelectedGeometry members, where Target returns the same body.
 */
namespace OblaLio.Modeler
{
  using System;
  using OblaLio.Geometry;
  using OblaLio.Modeler;

  public class SelectedBody : ISelectedBody, ISelectedGeometry
  {
    IBody Body;
    Point3D point;

    public SelectedBody(IBody Body, Point3D point)
    {
      // A null body is rejected here, so the getters never return a null body.
      if (Body == null) throw new NullReferenceException("IBody Body");
      this.Body = Body;
      this.point = point;
    }

    public SelectedBody(IBody Body, ParamUV param) : this(Body, Point3D.Origin)
    {
      throw new NotImplementedException();
    }

    IBody ISelectedBody.Body
    {
      get
      {
        return this.Body;
      }
    }

    object ISelectedGeometry.Target
    {
      get
      {
        return this.Body;
      }
    }

    Point3D ISelectedGeometry.Point
    {
      get
      {
        return this.point;
      }
    }
  }
}
