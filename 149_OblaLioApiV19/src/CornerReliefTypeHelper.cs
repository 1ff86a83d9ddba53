/*
 * Translates corner relief kinds between the internal SheetMetalSettings.CornerReliefType
 * enumeration and the public CornerReliefType enumeration, in both directions, as extension
 * methods. Each of the twelve named kinds maps to the member of the same name. Because of this,
 * ToInternal(ToExternal(x)) returns x for every named kind, and only unnamed values lose their
 * identity.
 */
using System.Linq;

namespace OblaLio.Api.V19
{
  internal static class CornerReliefTypeHelper
  {
    /// <summary>
    /// Converts from a SheetMetalSettings.CornerReliefType to API CornerReliefType
    /// </summary>
    public static CornerReliefType ToExternal(this SheetMetalSettings.CornerReliefType reliefType)
    {
      // Each case maps by name. A member added to either enumeration therefore needs a case in
      // both methods here, or it turns into Default without any error.
      switch (reliefType)
      {
        case SheetMetalSettings.CornerReliefType.Default:
          return CornerReliefType.Default;
        case SheetMetalSettings.CornerReliefType.Filled:
          return CornerReliefType.Filled;
        case SheetMetalSettings.CornerReliefType.Smooth:
          return CornerReliefType.Smooth;
        case SheetMetalSettings.CornerReliefType.Square:
          return CornerReliefType.Square;
        case SheetMetalSettings.CornerReliefType.Circular:
          return CornerReliefType.Circular;
        case SheetMetalSettings.CornerReliefType.Triangular:
          return CornerReliefType.Triangular;
        case SheetMetalSettings.CornerReliefType.Rectangular:
          return CornerReliefType.Rectangular;
        case SheetMetalSettings.CornerReliefType.Oblong:
          return CornerReliefType.Oblong;
        case SheetMetalSettings.CornerReliefType.Diagonal:
          return CornerReliefType.Diagonal;
        case SheetMetalSettings.CornerReliefType.LaserEdge:
          return CornerReliefType.LaserEdge;
        case SheetMetalSettings.CornerReliefType.LaserSymmetric:
          return CornerReliefType.LaserSymmetric;
        case SheetMetalSettings.CornerReliefType.Watertight:
          return CornerReliefType.Watertight;
        // A value outside the named cases, such as an integer cast to the enum, yields Default
        // instead of throwing, so this conversion never fails.
        default:
          return CornerReliefType.Default;
      }
    }

    /// <summary>
    /// Converts from a CornerReliefType to SheetMetalSettings.CornerReliefType
    /// </summary>
    public static SheetMetalSettings.CornerReliefType ToInternal( this CornerReliefType reliefType )
    {
      switch ( reliefType )
      {
        case CornerReliefType.Default:
          return SheetMetalSettings.CornerReliefType.Default;
        case CornerReliefType.Filled:
          return SheetMetalSettings.CornerReliefType.Filled;
        case CornerReliefType.Smooth:
          return SheetMetalSettings.CornerReliefType.Smooth;
        case CornerReliefType.Square:
          return SheetMetalSettings.CornerReliefType.Square;
        case CornerReliefType.Circular:
          return SheetMetalSettings.CornerReliefType.Circular;
        case CornerReliefType.Triangular:
          return SheetMetalSettings.CornerReliefType.Triangular;
        case CornerReliefType.Rectangular:
          return SheetMetalSettings.CornerReliefType.Rectangular;
        case CornerReliefType.Oblong:
          return SheetMetalSettings.CornerReliefType.Oblong;
        case CornerReliefType.Diagonal:
          return SheetMetalSettings.CornerReliefType.Diagonal;
        case CornerReliefType.LaserEdge:
          return SheetMetalSettings.CornerReliefType.LaserEdge;
        case CornerReliefType.LaserSymmetric:
          return SheetMetalSettings.CornerReliefType.LaserSymmetric;
        case CornerReliefType.Watertight:
          return SheetMetalSettings.CornerReliefType.Watertight;
        // This mirrors the fallback in ToExternal. Unmatched values become the internal Default
        // kind, which DefaultCornerReliefSetting in SheetMetalOptions reads back as a null corner
        // relief.
        default:
          return SheetMetalSettings.CornerReliefType.Default;
      }
    }
  }
}
