/*
 * Records a weld's update state and the start point, start tangent and length of its first curve
 * as XML strings, and compares such records. Ordering uses the update state alone, while equality
 * also checks the geometry. The helpers turn arrays of update states, doubles and strings into one
 * invariant-culture string and back. Each value is joined with the invariant list separator, and
 * text is split on it again.
 */
using System;
using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using System.Linq;
using System.Xml.Serialization;
using Accuracy = OblaLio.Api.V23.Geometry.Accuracy;

namespace SyreNor.Processing.Timestamps
{
    [XmlType("Weld")]
    public class WeldTimestamp : IComparable<WeldTimestamp>, IEquatable<WeldTimestamp>
    {
        // 'UpdateState' - update state
        // 'Data' - start point, start direction, length

        private UpdateState updateState;
        private Point startPoint;
        private Direction startDir;
        private double length;

        protected WeldTimestamp() { }

        public WeldTimestamp(IWeld weld)
        {
            // The update state is read from the weld's master.
            updateState = weld.Master.UpdateState;
            // Only the first curve of the first geometry group is stamped; changes elsewhere in
            // the weld are not seen. An empty collection or group takes the shapeless branch.
            var shape = weld.Geometry.FirstOrDefault()?.FirstOrDefault();
            if (shape != null)
            {
                var eval = shape.Geometry.Evaluate(shape.Bounds.Start);
                startPoint = eval.Point;
                startDir = eval.Tangent;
                length = shape.Length;
            }
            else
            {
                length = 0.0;
                startPoint = Point.Origin;
                startDir = Direction.Zero;
            }
        }

        [XmlElement("State")]
        public string UpdateState
        {
            get { return updateState.ToString(); }
            set { updateState = OblaLio.Api.V23.UpdateState.FromString(value); }
        }

        [XmlElement("Data")]
        public string Data
        {
            get
            {
                // Seven values in a fixed order: point XYZ, direction XYZ, length. The setter
                // reads indices 0 to 6, so a shorter string throws IndexOutOfRangeException.
                return DoubleArray.ToString(startPoint.X, startPoint.Y, startPoint.Z, startDir.X, startDir.Y, startDir.Z, length);
            }
            set
            {
                var tmp = DoubleArray.FromString(value);
                startPoint = Point.Create(tmp[0], tmp[1], tmp[2]);
                startDir = Direction.Create(tmp[3], tmp[4], tmp[5]);
                length = tmp[6];
            }
        }

        #region IComparable<WeldTimestamp> Members
        /// <summary>
        /// As with beams, only the update state orders stamps, so differing geometry can still
        /// compare as 0. other must not be null.
        /// </summary>
        public int CompareTo(WeldTimestamp other)
        {
            if (this == other) return 0;

            int result;

            result = UpdateStateHelper.Compare(updateState, other.updateState);
            if (result != 0) return result;

            return 0;
        }

        #endregion

        #region IEquatable<WeldTimestamp> Members
        /// <summary>
        /// Unlike the beam stamp, there are no section values here. Point and direction use their
        /// types' == operator, and length uses Accuracy.
        /// </summary>
        public bool Equals(WeldTimestamp other)
        {
            return
                updateState == other.updateState &&
                startPoint == other.startPoint &&
                startDir == other.startDir &&
                Accuracy.EqualLengths(length, other.length);
        }
        #endregion
    }

    #region Helpers

    internal static class UpdateStateArray
    {
        public static string ToString(params UpdateState[] items)
        {
            // Each state is written with ToString and read back with UpdateState.FromString, so
            // the two forms must match.
            return StringArray.ToString(Array.ConvertAll(items, item => item.ToString()));
        }

        public static UpdateState[] FromString(string text)
        {
            return Array.ConvertAll(StringArray.FromString(text), piece => OblaLio.Api.V23.UpdateState.FromString(piece));
        }
    }

    internal static class DoubleArray
    {
        public static string ToString(params double[] items)
        {
            // The invariant culture keeps the decimal point as '.' whatever the machine's locale,
            // so the invariant list separator ',' cannot appear inside a number.
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            return StringArray.ToString(Array.ConvertAll(items, item => item.ToString(culture)));
        }

        public static double[] FromString(string text)
        {
            var culture = System.Globalization.CultureInfo.InvariantCulture;
            return Array.ConvertAll(StringArray.FromString(text), piece => double.Parse(piece, culture));
        }
    }

    internal static class StringArray
    {
        public static string ToString(params string[] items)
        {
            // A null array gives an empty string. An empty array gives one too, because the
            // builder is never created.
            if (items == null)
                return string.Empty;

            // The separator goes before every item except the first. For example, ("a", "b") gives
            // "a,b". An item that itself contains ',' would read back as several pieces.
            var listSeparator = System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator;
            System.Text.StringBuilder builder = null;

            foreach (var item in items)
            {
                if (builder == null)
                    builder = new System.Text.StringBuilder();
                else
                    builder.Append(listSeparator);

                builder.Append(item);
            }

            if (builder != null)
                return builder.ToString();

            return string.Empty;
        }

        public static string[] FromString(string text)
        {
            // Null or empty text gives an empty array. A single empty string written by ToString
            // therefore reads back as no items rather than one.
            if (string.IsNullOrEmpty(text))
                return OblaLio.Collections.EmptyArray<string>.Default;

            // StringSplitOptions.None keeps empty pieces, so "1,,2" gives three pieces, and
            // double.Parse then throws FormatException on the empty one.
            return text.Split(new[] { System.Globalization.CultureInfo.InvariantCulture.TextInfo.ListSeparator }, StringSplitOptions.None);
        }
    }

    #endregion
}
