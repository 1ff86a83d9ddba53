using System;

namespace OblaLio.Fonts
{
	/// <summary>
	/// Utility class that defined commonly used font-related codes and relationships.
	/// </summary>
	public static class Codes
	{
		/// <summary>
		/// Code for the Euro Sign (€) in stroke fonts. Euro Sign has no unicode position in the original stroke fonts, so we remap the
		/// glyph to code 128, which is used by the Windows extended character set (code-page cp1252) to store the euro sign. C# Char values
		/// representing the correct Euro character will thus end up being considered characters 128-135 only when working with the stroke
		/// fonts. This allows applications to display euro signs properly in stroke fonts given to DrawStrings() functions.
		/// </summary>
		public const int StrokeFontEuroSignCode = 128;
		/// <summary>
		/// Unicode for the Euro sign, so that it can later be converted to 128 if the application is working with stroke fonts, allowing
		/// applications to get proper output from DrawStrings() functions.
		/// </summary>
		public const int UnicodeEuroSignCode = 8364;
	}
}
