/*
 * Declares the formatting of one regular text run: color, font name, size and width factor, style
 * flags, vertical and horizontal offsets with their units, and character spacing.
 */
using System;
using OblaLio.Fonts;

namespace OblaLio.Annotations
{
	public interface ITextRunProperties : IEquatable<ITextRunProperties>
	{
		IRegularTextRun Parent { get; }

		System.Drawing.Color Color { get; set; }

		string FontName { get; set; }

		double FontSize { get; set; }

		double WidthFactor { get; set; }

		/// <summary>
		/// Font size can also be set or read in points, as a double or an int; the Try getters
		/// report through their bool whether a points value was produced.
		/// </summary>
		void SetFontSizeInPoints(double points);

		void SetFontSizeInIntPoints(int points);

		bool TryGetFontSizeInPoints(out double points);

		bool TryGetFontSizeInIntPoints(out int points);

		bool Bold { get; set; }

		bool Italic { get; set; }

		bool Underline { get; set; }

		bool Strikethrough { get; set; }

		RunOffsetUnits VerticalOffsetUnits { get; set; }

		RunOffsetUnits HorizontalOffsetUnits { get; set; }

		double VerticalOffset { get; set; }

		double HorizontalOffset { get; set; }

		double CharacterSpace { get; set; }

		IFontAndStyle Font { get; }

		void MakeSameAs(ITextRunProperties other);

		ITextRunProperties Copy();

		void SetFontProperties(IFontProperties fontProperties);
	}
}
