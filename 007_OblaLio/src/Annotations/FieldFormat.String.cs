/*
 * Applies a letter-case style to string values. Parsing returns the text unchanged, so casing is
 * applied only when formatting.
 */
using System;

namespace OblaLio.Annotations
{
    [Serializable]
    public class StringFieldFormat : FieldFormat, IStringFieldFormat
    {
        ExtensibleEnum<StringFormatStyle> style = StringFormatStyle.None;

        /// <summary>
        /// Upper and Lower convert the whole string by current-culture rules. First capitalizes
        /// only the first character and lowers the rest. Title also capitalizes each character that
        /// follows a space. For example, hELLO wORLD becomes Hello world with First and Hello World
        /// with Title. None, or an unknown style, returns the string unchanged.
        /// </summary>
        public static string Format(string str, StringFormatStyle style)
        {
            switch (style)
            {
                case StringFormatStyle.Upper:
                    return str.ToUpper();
                case StringFormatStyle.Lower:
                    return str.ToLower();
                case StringFormatStyle.First:
                    if (str.Length == 0) 
                        return str;
                    return str.ToUpper()[0] + str.ToLower().Substring(1);
                case StringFormatStyle.Title:
                {
                    if (str.Length == 0) return str;
                    string upper = str.ToUpper();
                    char[] arr = str.ToLower().ToCharArray();
                    arr[0] = upper[0];
                    
                    // Only a plain space marks the start of a word, so a letter after a tab or a
                    // hyphen stays lower case.
                    for (int i = 1; i < str.Length; i++)
                    {
                        if (str[i-1]  == ' ') arr[i] = upper[i];
                    }
                    
                    return new string(arr);
                }
                default:
                    return str;
            }
        }

        public override string FormatValue(object value)
        {
            if (value == null) return "";
            // Non-string values are shown with ToString and are not styled.
            if (!(value is string)) return value.ToString();
            return Format(value.ToString(), this.Style);
        }

        public override object Parse(string value)
        {
            return value;
        }
        public override bool Compare(IFieldFormat other)
        {
            if (!base.Compare(other)) return false;
            return this.Style == ((IStringFieldFormat)other).Style;
        }
        public StringFormatStyle Style
        {
            get
            {
                if (style.HasUnknownValue)
                    return StringFormatStyle.None;
                return (StringFormatStyle)style;
            }
            set { style = value; }
        }

    }
}
