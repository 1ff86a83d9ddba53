using System;
using System.Text;
using OblaLio.Pmi;

/// <summary>
/// Helpers the PDF markup conversion shares: native text, font sizes and leader direction.
/// </summary>
static class TranslatorModule
{
    /// <summary>
    /// A leader runs from its anchor (point 0) to the dimension line (point 1); it needs reversing
    /// when its point 0 lies nearer the dimension's text origin than its point 1.
    /// </summary>
    public static bool NeedReverseLeader(PmiAnnotationDimension dimension, PmiLeader leader)
    {
        double[] origin = dimension.Origin;
        if (origin == null || leader.Count < 2)
        {
            return false;
        }

        return SquaredDistance(leader[0], origin) < SquaredDistance(leader[1], origin);
    }

    static double SquaredDistance(double[] point, double[] origin)
    {
        double sum = 0.0;
        int count = Math.Min(point.Length, origin.Length);
        for (int i = 0; i < count; i++)
        {
            double d = point[i] - origin[i];
            sum += d * d;
        }
        return sum;
    }

    /// <summary>
    /// A size in millimetres as whole points (1/72 inch), rounded.
    /// </summary>
    public static int ConvertMillimetersToIntPoints(int millimeters)
    {
        return (int)Math.Round(millimeters * 72.0 / 25.4, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// A native zero-terminated UTF-8 text as a string; a null pointer gives an empty string.
    /// </summary>
    public static unsafe string ToManagedString(sbyte* text)
    {
        if (text == null)
        {
            return string.Empty;
        }

        int length = 0;
        while (text[length] != 0)
        {
            length++;
        }
        return new string(text, 0, length, Encoding.UTF8);
    }
}
