#pragma warning disable 1591 // do not require xml doc comments
namespace OblaLio.Api.V18
{
  using OblaLio.Scripting;
  static class DimensionTypeHelper
  {
    /// <summary>
    /// Any option type without a case here, such as one added later, reads as Unitless instead of
    /// throwing.
    /// </summary>
    public static DimensionType GetExternal(this OptionValueType type)
    {
      switch (type)
      {
        case OptionValueType.Angular:
          return DimensionType.Angular;
        case OptionValueType.Area:
          return DimensionType.Area;
        case OptionValueType.Arc:
          return DimensionType.Arc;
        case OptionValueType.Linear:
          return DimensionType.Linear;
      }
      return DimensionType.Unitless;
    }
  }
}
