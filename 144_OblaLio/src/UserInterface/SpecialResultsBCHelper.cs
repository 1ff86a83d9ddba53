/*
 * Strips trailing unit text from a value string and evaluates the rest as a numeric expression.
 * TryParseValue returns false on any parser exception and traces its message; ShowDimAsVector is a
 * plain static flag.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;

namespace OblaLio.UserInterface
{
  internal static class SpecialResultsBCHelper
  {
    public static bool ShowDimAsVector
    {
      get;set;
    }

    public static string CleanDimensionString(string valueString)
    {
      // This matches the first non-digit that does not start a number or an exponent. In "12.5mm"
      // the "." is followed by "5" and is skipped, so the match is "m" at index 4 and the result
      // is "12.5". "2e3" stays whole.
      const string UnitAlphabets = @"(?![+-/*^]?\d*[\.\,]?\d+|[Ee][+-]?\d+)[^0-9]";
      Match m = Regex.Match(valueString, UnitAlphabets);
      if (!m.Success)
      {
        return valueString;
      }
      return valueString.Substring(0, m.Index);
    }

    public static bool TryParseValue(string valueString, out double valueOut)
    {
      // Remove any units from number.
      valueOut = 0.0;
      string cleanString = CleanDimensionString(valueString);

      Numeric.ExpressionParser npe = new Numeric.ExpressionParser();
      Numeric.Expression pex;
      try
      {
        pex = npe.Parse(cleanString);
        valueOut = pex.Value;
      }
      catch (Exception ex)
      {
        Trace.WriteLine(ex.Message);
        return false;
      }

      return true;
    }
  }
}
