using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Read only point-wise structure to describe a collection of polylines.
  /// 一个不能添加删除操作的二维数据数组
  /// </summary>
  public interface IObjectPolylineData : ICollection<ICollection<Point3D[]>>
  {
    // Summmary:
    //     Gets an center point if the object is a multi-line pre-defined circle
    Nullable<Point3D> Center
    {
      get;
    }

    // Summary:
    //     Gets the polyline from the current position of the enumerator.
    Point3D[] Polyline
    {
      get;
    }

    bool IsConstruction
    {
      get;
    }

    bool IsBeam
    {
      get;
    }

    // Summary:
    //     get IsPoint
    bool IsPoint
    {
      get;
    }

    // Summary:
    //     Check if the center of the circle exists
    bool HasCenter
    {
      get;
    }
  }
}
