/*
 * Declares the layout settings of one paragraph: line spacing, space before and after, tabs,
 * margins, indent, alignment and direction, with default run properties for its text.
 */
using System;
using System.Collections.Generic;

namespace OblaLio.Annotations
{
	public interface ITextParagraphProperties : IRowTextBaseChild, IEquatable<ITextParagraphProperties>
	{
		ITextParagraph Parent { get; }

		double LineSpace { get; set; }

		double LineSpacingScaleFactor { get; set; }

		double SpaceBefore { get; set; }

		double SpaceAfter { get; set; }

		double DefaultTabSize { get; set; }

		IList<double> TextTabStopList { get; set; }

		ITextRunProperties TextProperties { get; set; }

		double LeftMargin { get; set; }

		double RightMargin { get; set; }

		int TextIndentLevel { get; set; }

		double Indent { get; set; }

		TextAlignType TextAlign { get; set; }

		bool RightToLeft { get; set; }

		/// <summary>
		/// MakeSameAs overwrites this object from another one, whereas Copy returns a new object.
		/// </summary>
		void MakeSameAs(ITextParagraphProperties other);

		ITextParagraphProperties Copy();

		void SetParagraphProperties(IParagraphProperties paragraphProperties);
	}
}
