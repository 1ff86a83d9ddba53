using System;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23 {
  /// <summary>
  /// These are immutable values copied out of the section at construction.
  /// </summary>
  [Serializable]
  public class SectionProperties {
    readonly double area;
    readonly double ixx;
    readonly double iyy;
    readonly double ixy;
    readonly double warpingConstant;
    readonly double torsionConstant;
    readonly PointUV centroid;
    readonly PointUV shearCenter;
    readonly bool hasOverriddenValues;

    /// <summary>
    /// Here the overridden flag comes from the aspect's HasCustomBeamProperties.
    /// </summary>
    internal SectionProperties(BeamProperties props, bool hasOverriddenValues) {
      area = props.Area;
      ixx = props.Ixx;
      iyy = props.Iyy;
      ixy = props.Ixy;
      warpingConstant = props.WarpingConstant;
      // Internally this value is called TorsionalConstant.
      torsionConstant = props.TorsionalConstant;
      centroid = PointUV.Create(props.CentroidX, props.CentroidY);
      shearCenter = PointUV.Create(props.ShearCenterX, props.ShearCenterY);
      this.hasOverriddenValues = hasOverriddenValues;
    }

    /// <summary>
    /// Values supplied by a caller always count as overridden.
    /// </summary>
    public SectionProperties(double area, double ixx, double iyy, double ixy, double warpingConstant, double torsionConstant, PointUV centroid, PointUV shearCenter) {
      this.area = area;
      this.ixx = ixx;
      this.iyy = iyy;
      this.ixy = ixy;
      this.warpingConstant = warpingConstant;
      this.torsionConstant = torsionConstant;
      this.centroid = centroid;
      this.shearCenter = shearCenter;
      hasOverriddenValues = true;
    }

    public bool HasOverriddenValues { get { return hasOverriddenValues; } }

    public double Area { get { return area; } }

    public double Ixx { get { return ixx; } }

    public double Iyy { get { return iyy; } }

    public double Ixy { get { return ixy; } }

    public double WarpingConstant { get { return warpingConstant; } }

    public double TorsionConstant { get { return torsionConstant; } }

    public PointUV Centroid { get { return centroid; } }

    public PointUV ShearCenter { get { return shearCenter; } }
  }
}
