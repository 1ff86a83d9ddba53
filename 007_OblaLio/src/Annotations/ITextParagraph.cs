/*
 * Declares one paragraph of an IText: its origin, size and scale, its runs, properties and lines,
 * plus bidirectional characters and line break positions.
 */
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	public interface ITextParagraph : IRowTextBaseChild, IDebugPrint, IDebugToString
	{
		IText Parent { get; }

		Point3D Origin { get; set; }

		double Width { get; }

		double Height { get; }

		double Scale { get; set; }

		IList<ITextRun> Runs { get; }

		ITextParagraphProperties Properties { get; }

		IList<IParagraphLine> Lines { get; }

		bool HasRightToLeftCharacters { get; }

		BidiChar[] BidiText { get; }

		int[] LineBreaks { get; }

	}
}
