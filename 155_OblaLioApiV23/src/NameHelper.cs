namespace OblaLio.Api.V23
{
  internal static class NameHelper
  {
    public static string GetName(IEvaluation subject)
    {
      string result;
      // An object with no name reads as an empty string, never null.
      if (CaptionHelper.TryGetName(subject, out result))
        return result;
      return string.Empty;
    }

    public static void SetName(IEvaluation subject, string value)
    {
      Argument.StringIsNotEmpty("value", value);
      Argument.StringIsNotTrimmable("value", value);
      // The two flags go straight to CaptionHelper; this helper passes nothing else through.
      CaptionHelper.SetName(subject, value, false, true);
    }
  }
}
