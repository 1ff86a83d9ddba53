/*
 * Shared comparison symbols, link coloring and minimal escaping for the parameterized relation
 * names.
 */
using System;
using OblaLio.Collections;
namespace OblaLio.Inference {
	internal static class ParameterizedRelationHelper {
		public const string CharSmallerOrEqual   = "≤";
		public const string CharGreaterOrEqual   = "≥";
		public const string CharEqual = "=";
		public const string CharGreater = ">";
		public const string CharSmaller = "<";

		public static string HyperlinkColor {
			get { return License.Instance.SpecialResults ? "color=\"#FF7519\"" : string.Empty; }
		}

        public static string EncodeHtml(string encodedString) {
            // Escapes only angle brackets; for example > becomes &gt;, and every other character
            // passes through.
            return encodedString.Replace("<", "&lt;").Replace(">", "&gt;");
        }
	}
} // namespace
