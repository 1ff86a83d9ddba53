/*
 * Looks up resource strings through the base ResourceManager and passes each result to
 * MockResourceReplacer. Depending on the mock type chosen at construction, MockResourceReplacer
 * returns the text as it is, dashes the inner letters of each word, or reverses the text and maps
 * its characters. Values wrapped in angle brackets, values starting with a hex colour, and any
 * lookup for the invariant culture come back unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;

namespace OblaLio
{
    internal class ExtendedResourceManager : ResourceManager
    {
        /// <summary>
        /// Set once in the constructor and applied to every string this manager returns. Values
        /// other than Dashed and Flipped leave the text untouched.
        /// </summary>
        private DebugMockResourcesType mockResourcesType;

        public ExtendedResourceManager(string baseName, Assembly assembly, DebugMockResourcesType mockResourcesType)
            : base(baseName, assembly)
        {
            this.mockResourcesType = mockResourcesType;
        }

        public override string GetString(string name)
        {
            // A null culture makes the base lookup use the current UI culture. Unlike the culture
            // overload, this path always applies the mock replacement.
            return MockResourceReplacer.Replace(base.GetString(name, null), this.mockResourcesType);
        }

        public override string GetString(string name, CultureInfo culture)
        {
            var value = base.GetString(name, culture);
            // A lookup for the invariant culture skips the replacement and returns the raw
            // resource value.
            if (culture == CultureInfo.InvariantCulture)
            {
                return value;
            }
            return MockResourceReplacer.Replace(value, this.mockResourcesType);
        }
    }

    internal static class MockResourceReplacer
    {
        /// <summary>
        /// Anchored only at the start, so "#FF8800" and "#FF8800 bold" both match and both are
        /// returned untouched.
        /// </summary>
        private static Regex regexColor = new Regex(@"^#[0-9a-fA-F]{6}");
        /// <summary>
        /// Anchored at both ends and tested per space-separated token, so only a token that is
        /// nothing but a braced number matches, such as "{0}" or "{12}".
        /// </summary>
        private static Regex regexParam = new Regex(@"^{[0-9]+}$");

        public static string Replace(string text, DebugMockResourcesType mockResourcesType)
        {
            // A missing resource stays null rather than becoming an empty string.
            if (text == null)
                return null;

            // The checks run on the trimmed text, but every return hands back or transforms the
            // original, so surrounding whitespace is kept.
            string trimmed = text.Trim();
            if (trimmed.StartsWith("<") && trimmed.EndsWith(">"))
                return text;

            if (regexColor.IsMatch(trimmed))
                return text;

            // Any mock type other than Dashed or Flipped returns the text as it came in.
            switch (mockResourcesType)
            {
                case DebugMockResourcesType.Dashed:
                    return ReplaceWithDashes(text);
                case DebugMockResourcesType.Flipped:
                    return ReplaceWithFlippedText(text);
                default:
                    return text;
            }
        }

        /// <summary>
        /// Each token is rebuilt with the same number of characters, so the output has the input's
        /// length. For example, "Hello {0} (world)" becomes "H---o {0} (-----)". The brackets are
        /// the first and last characters of "(world)", so every letter inside is dashed.
        /// </summary>
        private static string ReplaceWithDashes(string text)
        {
            StringBuilder sb = new StringBuilder(text.Length);
            // Splitting on single spaces yields empty tokens for runs of spaces, and rejoining
            // with one space per gap restores the original spacing.
            string[] split = text.Split(' ');
            for (int i = 0; i < split.Length; i++)
            {
                if (i > 0)
                {
                    sb.Append(' ');
                }
                if (regexParam.IsMatch(split[i]))
                {//do not touch parameter like {0}
                    sb.Append(split[i]);
                }
                else
                {
                    //replace all characters in text (except for the first and the last) with dashes
                    char[] chars = split[i].ToCharArray();
                    char[] newChars = new char[chars.Length];
                    int length = chars.Length;
                    for (int j = 0; j < length; j++)
                    {
                        // First and last are judged by index within the token, so a word of one or
                        // two characters is left as it is.
                        if (j == 0 || j == length - 1 || !Char.IsLetter(chars[j]))
                        {//we want to keep the first and the last chars
                         //and non-letter chars (like $ or (
                            newChars[j] = chars[j];
                        }
                        else
                        {
                            newChars[j] = '-';
                        }
                    }
                    sb.Append(new string(newChars));
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reverses the text and maps each character one for one, so the length is unchanged.
        /// Brackets and braces are swapped so that pairs still open before they close after
        /// reversal. For example, "{0}" comes back as "{0}", and "f(x)" becomes "(", the mapped x,
        /// ")", then the mapped f.
        /// </summary>
        private static string ReplaceWithFlippedText(string text)
        {
            char[] array = text.ToCharArray();
            char[] flippedArray = new char[text.Length];
            int length = array.Length;
            for (int i = (array.Length - 1); i >= 0; i--)
            {
                char c = text[i];
                char flipped;
                switch (c)
                {
                    case '(':
                        flipped = ')';
                        break;
                    case ')':
                        flipped = '(';
                        break;
                    case '{':
                        flipped = '}';
                        break;
                    case '}':
                        flipped = '{';
                        break;
                    default:
                        flipped = Flip(c);
                        break;
                }
                // The character i places from the end lands at index length - i - 1, so the output
                // fills from its start.
                flippedArray[length - i - 1] = flipped;
            }
            return new string(flippedArray);
        }

        private static bool Ignore(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                if ((int)text[i] > 255)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// A lowercase letter is looked up by its offset from 'a' (char code 97) in the first
        /// string, and an uppercase letter by its offset from 'A' (65) in the second. Digits,
        /// punctuation and any character whose lookup throws are returned unchanged; a lowercase
        /// letter outside a–z is one such character.
        /// </summary>
        private static char Flip(char ch)
        {
            string flippablea = "ɐqɔpǝɟƃɥıɾʞןɯuodbɹsʇnʌʍxʎz";
            string flippableA = "";

            try
            {
                if (Char.IsLower(ch))
                {
                    return flippablea[ch - 97];
                }

                if (Char.IsUpper(ch))
                {
                    return flippableA[ch - 65];
                }
            }
            catch (Exception)
            {
                return ch;
            }

            return ch;
        }
    }
}
