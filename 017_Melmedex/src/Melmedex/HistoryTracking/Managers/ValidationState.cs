/*
 * Three validation states with explicit values 0 to 2, where 0 (Uninitialized) is the default.
 */
namespace Melmedex.HistoryTracking.Managers
{
  public enum ValidationState
  {
    Uninitialized = 0,
    Start = 1,
    Scenario = 2,
  }
}
