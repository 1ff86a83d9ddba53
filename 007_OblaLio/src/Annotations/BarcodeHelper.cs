/*
 * Extension methods gather bounding extremes and sorted grid lines from barcode geometry. They
 * take either rectangular bars (a position plus width and height) or polylines whose Coords hold
 * interleaved x, y pairs. Each TryGet method seeds fresh outputs and delegates to the matching
 * TryAdd method, so calling TryAdd repeatedly can pile several arrays into the same extremes or
 * the same column and row lists. Grid lists stay sorted ascending and skip values that
 * Accuracy.EqualDoubles treats as equal to a neighbour. BarcodeHelper separately decides from the
 * barcode type whether human-readable text applies.
 */
using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.Annotations
{
    internal static class BarcodeBarExtensions
    {
        /// <summary>
        /// Seeds min with double.MaxValue and max with double.MinValue (the most negative double)
        /// so the first bar always replaces them; an empty array leaves these sentinels in place
        /// yet still returns true.
        /// </summary>
        internal static bool TryGetExtremes(this BarcodeBar[] bars, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = double.MaxValue;
            maxX = double.MinValue;
            minY = double.MaxValue;
            maxY = double.MinValue;
            return TryAddExtremes(bars, ref minX, ref minY, ref maxX, ref maxY);
        }

        /// <summary>
        /// Widens the running box with each bar's corner (X, Y) and its opposite corner (X + Width,
        /// Y + Height), so a bar at X=2, Y=1 with Width 0.5 and Height 4 offers 2 and 1 as minimums
        /// and 2.5 and 5 as maximums; returns false only for a null array.
        /// </summary>
        internal static bool TryAddExtremes(this BarcodeBar[] bars, ref double minX, ref double minY, ref double maxX, ref double maxY)
        {
            if (bars == null)
                return false;

            foreach (var bar in bars)
            {
                var x1 = bar.X;
                var y1 = bar.Y;

                if (minX > x1)
                    minX = x1;
                if (minY > y1)
                    minY = y1;

                var x2 = x1 + bar.Width;
                var y2 = y1 + bar.Height;

                if (maxX < x2)
                    maxX = x2;
                if (maxY < y2)
                    maxY = y2;
            }

            return true;
        }

        internal static bool TryGetGridColumns(this BarcodeBar[] bars, out List<double> columns)
        {
            columns = new List<double>();
            return TryAddGridColumns(bars, ref columns);
        }

        /// <summary>
        /// Merges each bar's edges X and X + Width into columns, which must already be sorted
        /// ascending because the lookup uses BinarySearch and each insertion keeps that order.
        /// Returns true only when at least one value was added; a null or empty bar array returns
        /// false and leaves the list as it was.
        /// </summary>
        internal static bool TryAddGridColumns(this BarcodeBar[] bars, ref List<double> columns)
        {
            var firstCount = columns.Count;

            if (bars == null || bars.Length == 0)
                return false;

            var values = new double[2];
            foreach (var bar in bars)
            {
                values[0] = bar.X;
                values[1] = values[0] + bar.Width;

                foreach (var value in values)
                {
                    // A non-negative result means an exact match, so the value is already present.
                    var index = columns.BinarySearch(value);
                    if (index >= 0)
                        continue;

                    // The complement gives the insertion point, and in a sorted list only the
                    // entries at that point and just before it can be near-equal. Example: columns
                    // [1, 3] and value 2 give index 1; neither 3 nor 1 matches, so 2 is inserted
                    // there, giving [1, 2, 3].
                    index = ~index;
                    if (index < columns.Count && Accuracy.EqualDoubles(columns[index], value))
                        continue;

                    if (index != 0 && Accuracy.EqualDoubles(columns[index - 1], value))
                        continue;

                    columns.Insert(index, value);
                }
            }

            return firstCount < columns.Count;
        }

        internal static bool TryGetGridRows(this BarcodeBar[] bars, out List<double> rows)
        {
            rows = new List<double>();
            return TryAddGridRows(bars, ref rows);
        }

        /// <summary>
        /// Same merge as TryAddGridColumns, but over each bar's Y and Y + Height.
        /// </summary>
        internal static bool TryAddGridRows(this BarcodeBar[] bars, ref List<double> rows)
        {
            var firstCount = rows.Count;

            if (bars == null || bars.Length == 0)
                return false;

            var values = new double[2];
            foreach (var bar in bars)
            {
                values[0] = bar.Y;
                values[1] = values[0] + bar.Height;

                foreach (var value in values)
                {
                    var index = rows.BinarySearch(value);
                    if (index >= 0)
                        continue;

                    index = ~index;
                    if (index < rows.Count && Accuracy.EqualDoubles(rows[index], value))
                        continue;

                    if (index != 0 && Accuracy.EqualDoubles(rows[index - 1], value))
                        continue;

                    rows.Insert(index, value);
                }
            }

            return firstCount < rows.Count;
        }
    }

    internal static class BarcodePolylineExtensions
    {
        internal static bool TryGetExtremes(this BarcodePolyline[] polylines, out double minX, out double minY, out double maxX, out double maxY)
        {
            minX = double.MaxValue;
            maxX = double.MinValue;
            minY = double.MaxValue;
            maxY = double.MinValue;
            return polylines.TryAddExtremes(ref minX, ref minY, ref maxX, ref maxY);
        }
        /// <summary>
        /// Coords alternates x and y, starting with x: isX flips before each test, so indices 0, 2,
        /// 4 update the X range and 1, 3, 5 the Y range. Returns false only for a null array.
        /// </summary>
        internal static bool TryAddExtremes(this BarcodePolyline[] polylines, ref double minX, ref double minY, ref double maxX, ref double maxY)
        {
            if (polylines == null)
                return false;

            foreach (var polyline in polylines)
            {
                var isX = false;
                foreach (var value in polyline.Coords)
                {
                    if (isX = !isX)
                    {
                        if (minX > value)
                            minX = value;
                        if (maxX < value)
                            maxX = value;
                    }
                    else
                    {
                        if (minY > value)
                            minY = value;
                        if (maxY < value)
                            maxY = value;
                    }
                }
            }

            return true;
        }

        internal static bool TryGetGridColumns(this BarcodePolyline[] polylines, out List<double> columns)
        {
            columns = new List<double>();
            return TryAddGridColumns(polylines, ref columns);
        }

        /// <summary>
        /// Takes only the x entries of Coords (even indices, because isX starts false and turns
        /// true on the first value) and merges them into the sorted list with the same
        /// near-equality checks as the bar version.
        /// </summary>
        internal static bool TryAddGridColumns(this BarcodePolyline[] polylines, ref List<double> columns)
        {
            var firstCount = columns.Count;

            if (polylines == null || polylines.Length == 0)
                return false;

            foreach (var item in polylines)
            {
                var isX = false;
                foreach (var value in item.Coords)
                {
                    if (!(isX = !isX))
                        continue;

                    var index = columns.BinarySearch(value);
                    if (index >= 0)
                        continue;

                    index = ~index;
                    if (index < columns.Count && Accuracy.EqualDoubles(columns[index], value))
                        continue;

                    if (index != 0 && Accuracy.EqualDoubles(columns[index - 1], value))
                        continue;

                    columns.Insert(index, value);
                }
            }

            return firstCount < columns.Count;
        }

        internal static bool TryGetGridRows(this BarcodePolyline[] polylines, out List<double> rows)
        {
            rows = new List<double>();
            return TryAddGridRows(polylines, ref rows);
        }

        internal static bool TryAddGridRows(this BarcodePolyline[] polylines, ref List<double> rows)
        {
            var firstCount = rows.Count;

            if (polylines == null || polylines.Length == 0)
                return false;

            foreach (var item in polylines)
            {
                // Starting at true makes the first toggle yield false, so the even-indexed x
                // entries are skipped and only the y entries at odd indices reach the merge.
                var isX = true;
                foreach (var value in item.Coords)
                {
                    if (!(isX = !isX))
                        continue;

                    var index = rows.BinarySearch(value);
                    if (index >= 0)
                        continue;

                    index = ~index;
                    if (index < rows.Count && Accuracy.EqualDoubles(rows[index], value))
                        continue;

                    if (index != 0 && Accuracy.EqualDoubles(rows[index - 1], value))
                        continue;

                    rows.Insert(index, value);
                }
            }

            return firstCount < rows.Count;
        }
    }

    public static class BarcodeHelper
    {
        /// <summary>
        /// Returns false for PDF417, QR Code, Data Matrix and Aztec and true for every other
        /// BarcodeType through the default branch.
        /// </summary>
        public static bool BarcodeHasText(IBarcode barcode)
        {
            switch (barcode.Type)
            {
                case BarcodeType.PDF417:
                case BarcodeType.QRCode:
                case BarcodeType.DataMatrix:
                case BarcodeType.Aztec:
                    return false;
                default:
                    return true;
            }
        }
    }
}
