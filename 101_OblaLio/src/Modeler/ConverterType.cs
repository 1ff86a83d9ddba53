namespace OblaLio.Modeler
{
  /// <summary>
  /// Describes which ACIS converter was used to create a .sat file
  /// </summary>
  public enum ConverterType
  {
    /// <summary>The source cannot be determined</summary>
    Unknown = -1,

    /// <summary>The SC Documents Direct to ACIS converter was used</summary>
    ScdocStride = 0,

    /// <summary>The Inventor Part to ACIS convert was used</summary>
    ScdocIOP = 1,

    /// <summary>The cached B-rep exporter was used</summary>
    ExportedCachedBrep = 2,

    CGMKI = 3,

    PkInternal = 4,

    Netvlies = 5,
  }
}
