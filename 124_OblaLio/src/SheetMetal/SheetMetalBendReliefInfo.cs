/*
 * Holds an optional bend relief type plus radius, width and depth, each null when unset. It can be
 * copied from another instance, built from explicit values, or read from an evaluated relief whose
 * parameter map supplies the numbers. ValidChange reports whether anything is set.
 */
using System;
using OblaLio.SheetMetal;

namespace OblaLio.SheetMetal
{
  public class SheetMetalBendReliefInfo
  {
    public SheetMetalBendReliefType? ReliefType { get; set; }
    public double? Radius { get; set; }
    public double? Width { get; set; }
    public double? Depth { get; set; }
    
    public SheetMetalBendReliefInfo(SheetMetalBendReliefInfo other)
    {
      ReliefType = other.ReliefType;
      Radius = other.Radius;
      Width = other.Width;
      Depth = other.Depth;
    }

    public SheetMetalBendReliefInfo(SheetMetalBendReliefType? reliefType, double? radius, double? width, double? depth)
    {
      ReliefType = reliefType;
      Radius = radius;
      Width = width;
      Depth = depth;
    }

    public SheetMetalBendReliefInfo(ISheetMetalBendRelief relief)
    {
      ReliefType = relief.Type;
      // Walks every parameter kind in the enum; a kind missing from the relief's map is skipped
      // and its property stays null.
      foreach (var paramType in (SheetMetalBendReliefParameterType[])Enum.GetValues(typeof(SheetMetalBendReliefParameterType)))
      {
        ISheetMetalObjectParameterValue param;
        if (!relief.Parameters.TryGetValue(paramType, out param))
          continue;
        // Every parameter present in the map must be numeric; any other value type makes this cast
        // throw.
        var numericParam = (ISheetMetalObjectNumericParameterValue)param;
        switch (paramType)
        {
          case SheetMetalBendReliefParameterType.Radius:
            Radius = numericParam.Value;
            break;
          case SheetMetalBendReliefParameterType.Width:
            Width = numericParam.Value;
            break;
          case SheetMetalBendReliefParameterType.Depth:
            Depth = numericParam.Value;
            break;
        }
      }
    }

    public static SheetMetalBendReliefInfo Create(SheetMetalBendReliefType? reliefType)
    {
      return new SheetMetalBendReliefInfo(reliefType, null, null, null);
    }

    public bool ValidChange()
    {
      // False only when all four values are null, as for a Create(null) result.
      return !(ReliefType == null && Radius == null && Width == null && Depth == null);
    }
  }
}
