/*
 * Declares one run inside a paragraph, with its length and layout update.
 */
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	public interface ITextRun : IRowTextBaseChild, IDebugPrint, IDebugToString
	{
		ITextParagraph Parent { get; set; }

		int TextLength { get; }

		bool UpdateLayout();

		bool HasRightToLeftCharacters { get; }
	}
}
