using System.Linq;

namespace OblaLio
{
  public static class SpecialResultsCalculationNameHelper
  {
    public static string GetUniqueNameCalculatorName(ISpecialResultsSolution solution, string name)
    {
      if (solution == null)
      {
        return name;
      }

      // Names are matched by prefix, but only exact matches count as taken.
      var calcs = solution.GetChildren<ISpecialResultsCalculation>()
        .Where(c => c.Name.StartsWith(name)).ToList();

      // If there are any with the same name
      if (calcs.Any())
      {
        var nameSingle = name;
        // The counter is pre-incremented, so the first suffix tried is " (2)", e.g. "Probe"
        // becomes "Probe (2)", then "Probe (3)".
        uint i = 1;

        // While the name is already taken
        while (calcs.Select(c => c.Name).Contains(name))
        {
          // Change the name
          name = nameSingle + " (" + ++i + ")";
        }
      }
      return name;
    }
  }
}
