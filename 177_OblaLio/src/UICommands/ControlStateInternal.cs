using System;
using System.Globalization;

namespace OblaLio.UICommands
{
    /// <summary>
    /// The state of a command bound to a value control (combo box, spin box, slider, gallery). The state is kept in
    /// the command's Text as a string: ToString writes it and FromString reads it back. A Text that is no state, the
    /// plain caption of a button, reads as null.
    /// </summary>
    public abstract class ControlStateInternal
    {
        const string Prefix = "ControlState:";
        const char Separator = ';';

        /// <summary>
        /// The text the control shows for this state.
        /// </summary>
        public string Text
        {
            get { return GetText(); }
        }

        protected abstract string GetText();

        /// <summary>
        /// The kind written after the prefix, such as "ComboBox".
        /// </summary>
        internal abstract string Kind { get; }

        /// <summary>
        /// The fields after the kind, in the order the kind's Parse reads them.
        /// </summary>
        internal abstract string[] GetFields();

        public override string ToString()
        {
            string[] fields = GetFields();
            string[] escaped = new string[fields.Length + 1];
            escaped[0] = Kind;
            for (int ii = 0; ii < fields.Length; ii++)
            {
                escaped[ii + 1] = Uri.EscapeDataString(fields[ii] ?? string.Empty);
            }
            return Prefix + string.Join(Separator.ToString(), escaped);
        }

        /// <summary>
        /// Reads a state written by ToString. Null, plain text and a state that does not parse give null.
        /// </summary>
        public static ControlStateInternal FromString(string text)
        {
            if (string.IsNullOrEmpty(text) || !text.StartsWith(Prefix, StringComparison.Ordinal))
            {
                return null;
            }

            string[] parts = text.Substring(Prefix.Length).Split(Separator);
            string[] fields = new string[parts.Length - 1];
            for (int ii = 1; ii < parts.Length; ii++)
            {
                fields[ii - 1] = Uri.UnescapeDataString(parts[ii]);
            }

            try
            {
                switch (parts[0])
                {
                    case ComboBoxStateInternal.KindName:
                        return ComboBoxStateInternal.Parse(fields);
                    case SpinBoxStateInternal.KindName:
                        return SpinBoxStateInternal.Parse(fields);
                    case SliderStateInternal.KindName:
                        return SliderStateInternal.Parse(fields);
                    case GalleryStateInternal.KindName:
                        return GalleryStateInternal.Parse(fields);
                    default:
                        return null;
                }
            }
            catch (FormatException)
            {
                return null;
            }
            catch (IndexOutOfRangeException)
            {
                return null;
            }
            catch (OverflowException)
            {
                return null;
            }
        }

        internal static string Format(double value)
        {
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        internal static string Format(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        internal static double ParseDouble(string field)
        {
            return double.Parse(field, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        internal static int ParseInt(string field)
        {
            return int.Parse(field, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
