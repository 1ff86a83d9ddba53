using Melmedex.Toolkit.Common.Extensions.Parsers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ConstrainedExecution;

namespace Melmedex.Toolkit.Common.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Expands a String that has been Camel Cased via conventional .Net naming standards,
        /// and expands it into a String that can be presented in a UI
        /// </summary>
        /// <param name="camelCase">String to be "Un-CamelCased"</param>
        /// <returns>A duplicate of the input with whitespace inserted before each capital Letter</returns>
        public static string ExpandCamelCase(this string camelCase)
        {
            // A null input throws NullReferenceException at the Length check below.
            string expandedString = camelCase;
            List<int> expandedStringIndices = new List<int>();

            for (int index = 0; index < camelCase.Length; index++)
            {
                char letter = camelCase[index];

                // Input that already contains whitespace is rejected rather than expanded again.
                if (char.IsWhiteSpace(letter))
                {
                    throw new InvalidOperationException("String is not Camel Cased");
                }

                // Capitol Letter means insert some whitespace
                if (char.IsUpper(letter))
                {
                    // Ignore first letter
                    if (index > 0)
                    {
                        // Ignore letter if it is in Uppercase and the i-1 letter is also in Uppercase like (ID)
                        if (!char.IsUpper(camelCase[index - 1]))
                        {
                            // Only a capital following a non-capital starts a word. "UserID"
                            // becomes "User ID", and "IDValue" stays unchanged.
                            expandedStringIndices.Add(index);
                        }
                    }
                }
            }

            // Reversing the list to maintain the count of letters count while inserting whitespaces
            expandedStringIndices.Reverse();

            foreach (int i in expandedStringIndices)
            {
                expandedString = expandedString.Insert(i, " ");
            }

            return expandedString;
        }

        public static string ToHtmlColor(this string color)
        {
            // Null or empty colours map to null without attempting a parse.
            if (string.IsNullOrEmpty(color))
            {
                return null;
            }

            return SimpleColor.FromString(color).ToHtmlString();
        }
    }
}
