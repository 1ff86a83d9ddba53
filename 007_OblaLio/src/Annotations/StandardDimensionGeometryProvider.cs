/*
 * Stateless shared provider that returns the dimension's own calculated geometry, or
 * InvalidDimensionData.Instance when no dimension is given.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Collections;
using OblaLio.Annotations;
using Math = System.Math;

namespace OblaLio.Annotations
{
  public class StandardDimensionGeometryProvider : IDimensionGeometryProvider
  {
    /// <summary>
    /// Private constructor; the single instance comes from Singleton via Instance.
    /// </summary>
    private StandardDimensionGeometryProvider() { }

    public static StandardDimensionGeometryProvider Instance { get { return Singleton<StandardDimensionGeometryProvider>.Instance; } }

    #region IDimensionGeometryProvider Members

    public IDimensionGeometryData CalculateGeometry(IDimension dim)
    {
      return dim == null ? InvalidDimensionData.Instance : dim.CalculateGeometry();
    }

    #endregion
  }
}
