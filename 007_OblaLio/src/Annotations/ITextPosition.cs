using System.Diagnostics.CodeAnalysis;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// Suppresses a naming-style analyzer warning for this interface.
	/// </summary>
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	public interface ITextPosition
	{
		void Clear();

		/// <summary>
		/// Check this before using ParagraphIndex, LineIndex, Paragraph or Line. Clear resets the
		/// position.
		/// </summary>
		bool IsValid { get; }

		int ParagraphIndex { get; }

		int LineIndex { get; }

		/// <summary>
		/// Gets or sets the position.
		/// </summary>
		/// <value>The position.</value>
		int Position { get; set; }

		ITextParagraph Paragraph { get; }

		IParagraphLine Line { get; }

		/// <summary>
		/// Gets the coord.
		/// </summary>
		/// <value>The coord.</value>
		Point3D Coord { get; }

		/// <summary>
		/// Moves to line start.
		/// </summary>
		/// <param name="paragraphInText">The paragraph in text.</param>
		/// <param name="lineInParagraph">The line in paragraph.</param>
		void MoveToLineStart(int paragraphInText, int lineInParagraph);

		/// <summary>
		/// Moves to line start.
		/// </summary>
		/// <param name="lineInParagraph">The line in paragraph.</param>
		void MoveToLineStart(int lineInParagraph);

		/// <summary>
		/// Moves to line start.
		/// </summary>
		void MoveToLineStart();

		/// <summary>
		/// Maps the position to a regular run and an offset inside that run. It returns false when
		/// no run can be found.
		/// </summary>
		bool GetRunInfo(out IRegularTextRun runOut, out int posInRun);

		void Increment();

		/// <summary>
		/// When word is true, the position moves by a whole word rather than by one step.
		/// </summary>
		void Increment(bool word);

		void Decrement();

		/// <summary>
		/// When word is true, the position moves back by a whole word.
		/// </summary>
		void Decrement(bool word);
	}
}
