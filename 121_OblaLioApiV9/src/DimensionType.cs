/*
 * The last member, Count, has the value 4, which is the number of kinds declared before it.
 */
namespace OblaLio.Api.V9
{
  public enum DimensionType
  {
    Linear,	
    Angular,	
    Diametric,	
    Radial,
    Count,
  }
}
