using System;

namespace OblaLio
{
    /// <summary>
    /// Compares strings the way names are sorted for people: runs of digits by their numeric value ("Body2"
    /// before "Body10"), other characters without regard to case.
    /// </summary>
    public static class StringLogicalComparer
    {
        public static int Compare(string x, string y)
        {
            if (ReferenceEquals(x, y))
                return 0;
            if (x == null)
                return -1;
            if (y == null)
                return 1;

            int i = 0, j = 0;
            while (i < x.Length && j < y.Length)
            {
                if (Char.IsDigit(x[i]) && Char.IsDigit(y[j]))
                {
                    int startX = i, startY = j;
                    while (i < x.Length && Char.IsDigit(x[i]))
                        i++;
                    while (j < y.Length && Char.IsDigit(y[j]))
                        j++;
                    string digitsX = x.Substring(startX, i - startX).TrimStart('0');
                    string digitsY = y.Substring(startY, j - startY).TrimStart('0');
                    // Without leading zeros, the longer run is the larger number; equal lengths compare digit by digit.
                    int result = digitsX.Length.CompareTo(digitsY.Length);
                    if (result == 0)
                        result = String.CompareOrdinal(digitsX, digitsY);
                    if (result != 0)
                        return result;
                }
                else
                {
                    int result = String.Compare(x, i, y, j, 1, StringComparison.CurrentCultureIgnoreCase);
                    if (result != 0)
                        return result;
                    i++;
                    j++;
                }
            }
            return (x.Length - i).CompareTo(y.Length - j);
        }
    }
}
