/*
 * Run offset units; Relative and Percent are aliases of RunSize.
 */
namespace OblaLio.Annotations
{
    public enum RunOffsetUnits
    {
      RunSize,
      Meters,
      Relative = RunSize,
      Percent = RunSize,
    }

}
