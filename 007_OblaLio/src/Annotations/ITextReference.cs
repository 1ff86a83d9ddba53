using System.Collections.Generic;

using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
	/// <summary>
	/// When deserialization cannot resolve a concrete type, it falls back to TextReference.
	/// </summary>
	[XmlFallback(typeof(TextReference))]
	public interface ITextReference : IDebugPrint, IDebugToString
	{
		/// <summary>
		/// Gets the stored reference.
		/// </summary>
		/// <value>The stored reference, as a <see cref="T:OblaLio.IEvaluation" />.</value>
		IEvaluation Reference { get; }

		/// <summary>
		/// Gets the determinants.
		/// </summary>
		/// <value>The determinants.</value>
		ICollection<IEvaluation> Determinants { get; }

		/// <summary>
		/// Makes text from reference, by evaluating referred value and converting the value to string, then inserting it into the owner <see cref="T:OblaLio.IText" />.
		/// </summary>
		void MakeReferenceText();

		/// <summary>
		/// Updates the text.
		/// </summary>
		void UpdateText();

		/// <summary>
		/// Called when parent deleted.
		/// </summary>
		void OnParentDelete();

		/// <summary>
		/// Gets or sets a value indicating whether [update enabled]. False if updates should be paused paused.
		/// </summary>
		/// <value><c>true</c> if [update enabled]; otherwise, <c>false</c>.</value>
		bool UpdateEnabled { get; set; }

		/// <summary>
		/// Called when [update enabled] changes.
		/// </summary>
		/// <param name="enabled">if set to <c>true</c> [enabled].</param>
		void OnUpdateEnabled(bool enabled);

		/// <summary>
		/// Gets the tag.
		/// </summary>
		/// <value>The tag.</value>
		string Tag { get; }

		/// <summary>
		/// Gets a value indicating whether [single line].
		/// </summary>
		/// <value><c>true</c> if [single line]; otherwise, <c>false</c>.</value>
		bool SingleLine { get; }

		/// <summary>
		/// Gets a value indicating whether [edit text enabled].
		/// </summary>
		/// <value><c>true</c> if [edit text enabled]; otherwise, <c>false</c>.</value>
		bool EditTextEnabled { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="TextReference" /> is broken.
		/// </summary>
		/// <value><c>true</c> if broken; otherwise, <c>false</c>.</value>
		bool Broken { get; }

		/// <summary>
		/// Gets the <see cref="P:OblaLio.Annotations.ITextReference.ParentEvaluation" />.
		/// </summary>
		/// <value>The <see cref="P:OblaLio.Annotations.ITextReference.ParentEvaluation" />.</value>
		IEvaluation ParentEvaluation { get; }

		/// <summary>
		/// Walks the monikers, without applying refinements.
		/// Monikers collection is lazily evaluated.
		/// Should only be used for debug purposes.
		/// </summary>
		/// <value>The monikers.</value>
		IEnumerable<IMoniker> WalkMonikers { get; }

		/// <summary>
		/// Creates a copy of this textReference, with the supplied parent.
		/// </summary>
		/// <param name="parent">The parent.</param>
		/// <returns>ITextReference.</returns>
		ITextReference CreateCopy(IReferenceTextRun parent);
	}
}
