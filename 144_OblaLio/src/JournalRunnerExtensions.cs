/*
 * Timing helpers: format a TimeSpan compactly, parse short time strings, and append a pass/fail
 * performance line to a log file.
 */
using System;
using System.Globalization;
using System.IO;

namespace OblaLio
{
    public static class JournalRunnerExtensions
    {
        public static string ToTrimmedString(this TimeSpan timeSpan)
        {
            // Trimming leading zeros and colons shortens the text, e.g. 00:01:05.2 becomes
            // "1:05.2". For 0.5 s, "00:00:00.5" is cut all the way down to ".5".
            string text = timeSpan.ToString(@"hh\:mm\:ss\.FFF").TrimStart('0', ':');
            // A value under one second loses its whole integer part and needs "0" put back, so
            // ".5" becomes "0.5" and zero becomes "0.".
            if (string.IsNullOrEmpty(text) || text[0] == '.')
                text = "0" + text;

            // The literal dot is printed even when FFF gives no digits, e.g. one second gives
            // "1.", so the dot is dropped here.
            text = text.TrimEnd('.');
            // Only durations under a minute get a unit: 1 s gives "1 sec" and 0.5 s gives "0.5
            // secs", while 1:05.2 stays unitless.
            if (timeSpan.Hours == 0 && timeSpan.Minutes == 0)
                text += text == "1" ? " sec" : " secs";

            return text;
        }

        public static bool TryParseToTimeSpan(this string str, out TimeSpan timeSpan)
        {
            string[] formats = { @"h\:m\:s", @"m\:s", "%s", @"s\.%f", @"s\.ff", @"s\.fff" };
            // Accepts h:m:s, m:s, bare seconds, or seconds with one to three fraction digits,
            // using the invariant culture; any other text returns false.
            return TimeSpan.TryParseExact(str, formats, CultureInfo.InvariantCulture, out timeSpan);
        }

        public static bool TryLogPerformance(this string fileName, string label, TimeSpan limitTime, TimeSpan actualTime, out string errorMessage)
        {
            errorMessage = string.Empty;
            // A null file name counts as success and nothing is written.
            if (fileName == null)
                return true;

            // The columns are local time, label, limit, actual, and verdict; the verdict is "fail"
            // only when actual is strictly above the limit, so equal times pass.
            string line = string.Join(", ",
                DateTime.Now.ToString(),
                label,
                limitTime.ToString(@"hh\:mm\:ss\.ffff"),
                actualTime.ToString(@"hh\:mm\:ss\.ffff"),
                limitTime < actualTime ? "fail" : "pass");

            try
            {
                File.AppendAllLines(fileName, new[] { line });
            }
            catch (Exception ex)
            {
                // Write errors come back as a message and false instead of an exception.
                errorMessage = ex.Message;
                return false;
            }

            return true;
        }
    }
}
