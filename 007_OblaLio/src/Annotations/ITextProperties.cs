using System.Drawing;
using OblaLio.Fonts;

namespace OblaLio.Annotations
{
	/// <summary>
	/// Text-wide settings, separate from the per-paragraph and per-run properties.
	/// </summary>
	public interface ITextProperties : IRowTextBaseChild
	{
		IText Parent { get; }

		double SpaceBefore { get; set; }

		double SpaceAfter { get; set; }

		double LeftMargin { get; set; }

		double RightMargin { get; set; }

		/// <summary>
		/// Null means no border line color is set.
		/// </summary>
		Color? BorderLineColor { get; set; }

		IFlagnote Flagnote { get; set; }

		/// <summary>
		/// Read-only here. InsertReference takes singleLine and uniformFontSize as arguments.
		/// </summary>
		bool SingleLine { get; }

		bool UniformFontSize { get; }

		ICircularTextProperties CircularTextProperties { get; set; }

		bool Stacked { get; set; }

		string Hyperlink { get; set; }

		/// <summary>
		/// The text's form (its layout flags) as a label, for the debug trace.
		/// </summary>
		string FormLabel { get; }
	}
}
