namespace OblaLio.Api.V13
{
    static class NameHelper
    {
        public static string GetName(global::OblaLio.IEvaluation subject)
        {
            string name;
            // An object with no readable name gets an empty string, never null.
            if (OblaLio.CaptionHelper.TryGetName(subject, out name))
            {
                return name;
            }
            else
            {
                return string.Empty;
            }
        }

        public static void SetName(global::OblaLio.IEvaluation subject, string value)
        {
            // A name must be non-empty and have no leading or trailing white space.
            Argument.StringIsNotEmpty("value", value);
            Argument.StringIsNotTrimmable("value", value);

            OblaLio.CaptionHelper.SetName(subject, value, false, true);
        }
    }
}
