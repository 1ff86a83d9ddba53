using System;
using System.Collections.Generic;

using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// 	<para>
	/// Provides an interface to operate on a row based text object. The text object can consist of multiple paragraphs and formatting runs.
	/// </para>
	/// </summary>
	public interface IText : IDebugPrint, IDebugToString
	{
		/// <summary>
		/// Called after the owning definition is deserialized. The version is nullable, so
		/// implementations must handle a missing version.
		/// </summary>
		void OnDefinitionDeserialization(IDefinition def, BuildVersion.MajorReleaseVersions? version);

		/// <summary>
		/// Gets or sets the origin.
		/// </summary>
		/// <value>The origin.</value>
		Point3D Origin { get; set; }

		/// <summary>
		/// Gets the left bottom point.
		/// </summary>
		/// <value>The left bottom point.</value>
		Point3D LeftBottomPoint { get; }

		/// <summary>
		/// Gets the left top point.
		/// </summary>
		/// <value>The left top point.</value>
		Point3D LeftTopPoint { get; }

		/// <summary>
		/// Gets the right bottom point.
		/// </summary>
		/// <value>The right bottom point.</value>
		Point3D RightBottomPoint { get; }

		/// <summary>
		/// Gets the right top point.
		/// </summary>
		/// <value>The right top point.</value>
		Point3D RightTopPoint { get; }

		/// <summary>
		/// Gets the width.
		/// </summary>
		/// <value>The width.</value>
		double Width { get; set; }

		/// <summary>
		/// Gets the height.
		/// </summary>
		/// <value>The height.</value>
		double Height { get; set; }

		/// <summary>
		/// Gets the width without margins.
		/// </summary>
		/// <value>The width without margins.</value>
		double WidthWithoutMargins { get; }

		/// <summary>
		/// Gets the height without margins.
		/// </summary>
		/// <value>The height without margins.</value>
		double HeightWithoutMargins { get; }

		/// <summary>
		/// Gets the intrinsic width.
		/// </summary>
		/// <value>The intrinsic width.</value>
		double IntrinsicWidth { get; }

		/// <summary>
		/// Gets the text to fit.
		/// </summary>
		/// <value>The text to fit.</value>
		BBoxLimits TextToFit { get; set; }

		/// <summary>
		/// Gets the paragraphs.
		/// </summary>
		/// <value>The paragraphs.</value>
		IList<ITextParagraph> Paragraphs { get; }

		/// <summary>
		/// Gets the properties.
		/// </summary>
		/// <value>The properties.</value>
		ITextProperties Properties { get; }

		/// <summary>
		/// Updates the layout.
		/// </summary>
		void UpdateLayout();

		/// <summary>
		/// Gets the update sequence count.
		/// </summary>
		/// <value>The update sequence count.</value>
		int UpdateSeqCount { get; }

		/// <summary>
		/// Clears the update sequence count.
		/// </summary>
		void ClearSeqCount();

		/// <summary>
		/// Gets a value indicating whether [update in progress].
		/// </summary>
		/// <value><c>true</c> if [update in progress]; otherwise, <c>false</c>.</value>
		bool UpdateInProgress { get; }

		/// <summary>
		/// Sets the selection.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool SetSelection(ITextPosition start, ITextPosition end);

		/// <summary>
		/// Sets the selection.
		/// </summary>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool SetSelection(int start, int end);

		/// <summary>
		/// Selects the whole text.
		/// </summary>
		void SelectAll();

		/// <summary>
		/// Deletes the selected.
		/// </summary>
		/// <returns>Number of characters deleted.</returns>
		int DeleteSelected();

		/// <summary>
		/// Deletes all text.
		/// </summary>
		void DeleteAll();

		/// <summary>
		/// Clears the selection.
		/// </summary>
		void ClearSelection();

		/// <summary>
		/// Gets a value indicating whether this instance has selection.
		/// </summary>
		/// <value>
		///   <c>true</c> if this instance has selection; otherwise, <c>false</c>.
		/// </value>
		bool HasSelection { get; }

		/// <summary>
		/// Gets the start selection.
		/// </summary>
		/// <value>The start selection.</value>
		ITextPosition StartSelection { get; }

		/// <summary>
		/// Gets the end selection.
		/// </summary>
		/// <value>The end selection.</value>
		ITextPosition EndSelection { get; }

		/// <summary>
		/// Gets the selection.
		/// </summary>
		/// <param name="startSelectionRun">The start selection run.</param>
		/// <param name="startSelectionPosInRun">The start selection position in run.</param>
		/// <param name="endSelectionRun">The end selection run.</param>
		/// <param name="endSelectionPosInRun">The end selection position in run.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool GetSelection(out IRegularTextRun startSelectionRun, out int startSelectionPosInRun, out IRegularTextRun endSelectionRun, out int endSelectionPosInRun);

		/// <summary>
		/// Gets the selection.
		/// </summary>
		/// <param name="startSelectionRun">The start selection run.</param>
		/// <param name="startSelectionPosInRun">The start selection position in run.</param>
		/// <param name="endSelectionRun">The end selection run.</param>
		/// <param name="endSelectionPosInRun">The end selection position in run.</param>
		/// <param name="text">The text.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool GetSelection(out IRegularTextRun startSelectionRun, out int startSelectionPosInRun, out IRegularTextRun endSelectionRun, out int endSelectionPosInRun, out string text);

		/// <summary>
		/// Gets the selection.
		/// </summary>
		/// <param name="startParagraphIndex">Index of the start paragraph.</param>
		/// <param name="startSelectionRunIndex">Index of the start selection run.</param>
		/// <param name="startSelectionPosInRun">The start selection position in run.</param>
		/// <param name="endParagraphIndex">Index of the end paragraph.</param>
		/// <param name="endSelectionRunIndex">Index of the end selection run.</param>
		/// <param name="endSelectionPosInRun">The end selection position in run.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool GetSelection(out int startParagraphIndex, out int startSelectionRunIndex, out int startSelectionPosInRun, out int endParagraphIndex, out int endSelectionRunIndex, out int endSelectionPosInRun);

		/// <summary>
		/// Gets the selection in RTF.
		/// </summary>
		/// <param name="startSelectionRun">The start selection run.</param>
		/// <param name="startSelectionPosInRun">The start selection position in run.</param>
		/// <param name="endSelectionRun">The end selection run.</param>
		/// <param name="endSelectionPosInRun">The end selection position in run.</param>
		/// <param name="rtf">The text in RTF format.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool GetSelectionInRtf(out IRegularTextRun startSelectionRun, out int startSelectionPosInRun, out IRegularTextRun endSelectionRun, out int endSelectionPosInRun, out string rtf);

		/// <summary>
		/// Changes the selection font properties.
		/// </summary>
		/// <param name="fontProperties">The font properties.</param>
		void ChangeSelectionFontProperties(IFontProperties fontProperties);

		/// <summary>
		/// Changes the selection font properties.
		/// </summary>
		/// <param name="textRunProperties"></param>
		void ChangeSelectionFontProperties(ITextRunProperties textRunProperties);

		/// <summary>
		/// Sets the font properties of the whole text.
		/// </summary>
		/// <param name="fontProperties">The font properties.</param>
		void SetFontProperties(IFontProperties fontProperties);

		/// <summary>
		/// Sets the paragraph properties.
		/// </summary>
		/// <param name="paragraphProperties">The paragraph properties.</param>
		void SetParagraphProperties(IParagraphProperties paragraphProperties);

		/// <summary>
		/// Returns the paragraph properties of whole text. (Properties common for every paragraph)
		/// </summary>
		/// <value>The paragraph settings.</value>
		IParagraphProperties WholeTextIParagraphProperties { get; }

		/// <summary>
		/// Returns the paragraph properties common in whole text, while also keeping the common ones already stored in the paragraphProperties parameter.
		/// </summary>
		/// <param name="paragraphProperties">Paragraph settings.</param>
		void MergeWholeTextIParagraphProperties(ref IParagraphProperties paragraphProperties);

		/// <summary>
		/// Returns the paragraph properties of whole text. (Properties common for every paragraph)
		/// </summary>
		/// <value>The text properties.</value>
		IFontProperties WholeTextIFontProperties { get; }

		/// <summary>
		/// Returns the text properties common in whole text, while also keeping the common ones already stored in the textProperties parameter.
		/// </summary>
		/// <param name="fontProperties">Text settings.</param>
		void MergeWholeTextIFontProperties(ref IFontProperties fontProperties);

		/// <summary>
		/// Scale text area height and width.
		/// </summary>
		/// <param name="increment">The increment.</param>
		void IncrementWidthFactor(double increment);

		/// <summary>
		/// Scale text area height and width in selection.
		/// </summary>
		/// <param name="increment">The increment.</param>
		void IncrementSelectionWidthFactor(double increment);

		/// <summary>
		/// Gets the length of the text.
		/// </summary>
		/// <value>The length of the text.</value>
		int TextLength { get; }

		/// <summary>
		/// Inserts the text.
		/// </summary>
		/// <param name="posInText">The position to insert the text.</param>
		/// <param name="textToInsert">The text to insert.</param>
		/// <returns>If the insertion was successful.</returns>
		bool InsertText(int posInText, string textToInsert);

		/// <summary>
		/// Inserts the <paramref name="textToInsert" /> at the selected <paramref name="posInText" /> and keep the text's indidividual runs (and therefore properties).
		/// </summary>
		/// <param name="posInText"></param>
		/// <param name="textToInsert"></param>
		/// <returns>If the insertion was successful.</returns>
		bool InsertText(int posInText, IText textToInsert);

		/// <summary>
		/// Inserts the rtf text.
		/// </summary>
		/// <param name="posInText">The position to insert the rtf text.</param>
		/// <param name="rtfToInsert">The rtf to insert.</param>
		/// <returns>If the insertion was successful.</returns>
		bool InsertTextInRtf(int posInText, string rtfToInsert);

		/// <summary>
		/// Inserts a fragment of an mtext
		/// </summary>
		/// <param name="posInText">The position in text to insert the fragment</param>
		/// <param name="mtext">The mtext to be inserted</param>
		/// <returns></returns>
		bool InsertMText(int posInText, string mtext);

		/// <summary>
		/// Like InsertMText, but inserts a fragment. The gdt flag marks the fragment as GD&amp;T
		/// content.
		/// </summary>
		bool InsertMTextFragment(int posInText, string fragment, bool gdt);

		/// <summary>
		/// Inserts the text for a dimension
		/// </summary>
		/// <param name="posInText">The position in text to insert the fragment</param>
		/// <param name="dtext">The dtext to be inserted</param>
		/// <returns></returns>
		bool InsertDText(int posInText, string dtext);

		/// <summary>
		/// Inserts the reference.
		/// </summary>
		/// <param name="posInText">The position in the text.</param>
		/// <param name="reference">The reference.</param>
		/// <returns>IReferenceTextRun.</returns>
		IReferenceTextRun InsertReference(int posInText, ITextReference reference);

		/// <summary>
		/// Inserts the reference.
		/// </summary>
		/// <param name="posInText">The position in the text.</param>
		/// <param name="reference">The reference.</param>
		/// <param name="singleLine">if set to <c>true</c> [single line].</param>
		/// <param name="uniformFontSize">if set to <c>true</c> [uniform font size].</param>
		/// <returns>IReferenceTextRun.</returns>
		IReferenceTextRun InsertReference(int posInText, ITextReference reference, bool singleLine, bool uniformFontSize);

		/// <summary>
		/// Tries to get the <see cref="T:OblaLio.IReferenceTextRun" /> within the HierarchicalText by its <paramref name="tag" />. If the <paramref name="deepSearch" /> parameter is true, the search will iterate over the filters chains settled by the modifiers.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="deepSearch">if set to <c>true</c> [deep search].</param>
		/// <returns>If found, an <see cref="T:OblaLio.IReferenceTextRun" /> or null otherwise.</returns>
		IReferenceTextRun TryGetReferenceTextRunByTag(string tag, bool deepSearch);

		/// <summary>
		/// Tries the get reference text run origin and size by tag.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="origin">The origin.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool TryGetReferenceTextRunOriginAndSizeByTag(string tag, out Point3D origin, out double width, out double height);

		/// <summary>
		/// Gets the position.
		/// </summary>
		/// <param name="coord">The coord.</param>
		/// <returns>ITextPosition.</returns>
		ITextPosition GetPosition(Point3D coord);

		/// <summary>
		/// Gets the position.
		/// </summary>
		/// <param name="pos">The pos.</param>
		/// <returns>ITextPosition.</returns>
		ITextPosition GetPosition(int pos);

		/// <summary>
		/// Tries the get run start end positions.
		/// </summary>
		/// <param name="run">The run.</param>
		/// <param name="start">The start.</param>
		/// <param name="end">The end.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool TryGetTextRunStartEndPositions(IRegularTextRun run, out int start, out int end);

		/// <summary>
		/// Gets the string.
		/// </summary>
		/// <value>The string.</value>
		string String { get; }

		/// <summary>
		/// A second plain-string form of the text, separate from String and TopLevelString.
		/// </summary>
		string SimpleString { get; }

		/// <summary>
		/// The string at the top level only. It differs from String when references or nested runs
		/// are present.
		/// </summary>
		string TopLevelString { get; }

		/// <summary>
		/// Gets the next text run.
		/// </summary>
		/// <param name="thisRun">The this run.</param>
		/// <returns>ITextRun.</returns>
		ITextRun GetNextTextRun(ITextRun thisRun);

		/// <summary>
		/// Gets the next regular text run.
		/// </summary>
		/// <param name="thisRun">The this run.</param>
		/// <returns>IRegularTextRun.</returns>
		IRegularTextRun GetNextRegularTextRun(IRegularTextRun thisRun);

		/// <summary>
		/// Walks the runs starting at thisRun and yields only those of type TTextRun. Because of
		/// the class constraint, any other run kind is skipped rather than cast.
		/// </summary>
		IEnumerable<TTextRun> WalkTextRuns<TTextRun>(ITextRun thisRun = null) where TTextRun : class, ITextRun;

		/// <summary>
		/// Resolves a moniker to an evaluation for references held in this text.
		/// </summary>
		IEvaluation ResolveReference(IMoniker moniker);

		/// <summary>
		/// Gets the parent <see cref="T:OblaLio.IEvaluation" />.
		/// </summary>
		/// <value>The parent <see cref="T:OblaLio.IEvaluation" />.</value>
		IEvaluation ParentEvaluation { get; }

		/// <summary>
		/// Tells whether the parent link has been set. Check it before relying on ParentEvaluation
		/// or ParentNote.
		/// </summary>
		bool ParentInitialized { get; }

		/// <summary>
		/// Gets the parent note.
		/// </summary>
		/// <value>The parent note.</value>
		INote ParentNote { get; }

		/// <summary>
		/// Gets a value indicating whether this instance has right to left characters e.g. Arabic, Hebrew.
		/// </summary>
		/// <value><c>true</c> if this instance has right to left characters; otherwise, <c>false</c>.</value>
		bool HasRightToLeftCharacters { get; }

		/// <summary>
		/// Gets the connect point tags.
		/// </summary>
		/// <value>The connect point tags.</value>
		IEnumerable<ITextConnectPointTag> ConnectPointTags { get; }

		/// <summary>
		/// Tries the evaluate outer point.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="point">The point.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool TryEvaluateOuterPoint(ITextConnectPointTag tag, out Point3D point);

		/// <summary>
		/// Tries the evaluate inner point.
		/// </summary>
		/// <param name="tag">The tag.</param>
		/// <param name="point">The point.</param>
		/// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
		bool TryEvaluateInnerPoint(ITextConnectPointTag tag, out Point3D point);

		/// <summary>
		/// Gets the gdt standard used to draw the text (ANSI, ISO).
		/// </summary>
		/// <value>The gdt standard.</value>
		GdtStandard GdtStandard { get; }

		/// <summary>
		/// Scales the text (DOES NOT CHANGE FONT SIZE)
		/// </summary>
		/// <param name="scale">The scale.</param>
		void ScaleText(double scale);

		/// <summary>
		/// Clones the text.
		/// </summary>
		/// <returns>IText.</returns>
		IText CloneText();

		/// <summary>
		/// Clones the text with no parent.
		/// </summary>
		/// <returns>IText.</returns>
		IText CloneTextWithNoParent();

		/// <summary>
		/// Finds the specified string.
		/// </summary>
		/// <param name="str">The string.</param>
		/// <param name="startPos">The start position.</param>
		/// <param name="endPos">The end position.</param>
		/// <returns><c>true</c> if found, <c>false</c> otherwise.</returns>
		bool Find(string str, out int startPos, out int endPos);

		/// <summary>
		/// Gets the nominal base line offset.
		/// </summary>
		/// <value>The nominal base line offset.</value>
		double NominalBaseLineOffset { get; }

		/// <summary>
		/// Gets the nominal top line offset.
		/// </summary>
		/// <value>The nominal top line offset.</value>
		double NominalTopLineOffset { get; }

		/// <summary>
		/// Gets the standard nominal text box.
		/// </summary>
		/// <param name="topLeft">The top left.</param>
		/// <param name="topRight">The top right.</param>
		/// <param name="bottomLeft">The bottom left.</param>
		/// <param name="bottomRight">The bottom right.</param>
		void GetStandardNominalTextBox(out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight);

		/// <summary>
		/// Gets the standard nominal text box.
		/// </summary>
		/// <param name="matrix">The matrix.</param>
		/// <param name="topLeft">The top left.</param>
		/// <param name="topRight">The top right.</param>
		/// <param name="bottomLeft">The bottom left.</param>
		/// <param name="bottomRight">The bottom right.</param>
		void GetStandardNominalTextBox(Matrix matrix, out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight);

		/// <summary>
		/// Gets the nominal text box.
		/// </summary>
		/// <param name="offsetFactor">The offset factor.</param>
		/// <param name="matrix">The matrix.</param>
		/// <param name="topLeft">The top left.</param>
		/// <param name="topRight">The top right.</param>
		/// <param name="bottomLeft">The bottom left.</param>
		/// <param name="bottomRight">The bottom right.</param>
		void GetNominalTextBox(double offsetFactor, Matrix matrix, out Point3D topLeft, out Point3D topRight, out Point3D bottomLeft, out Point3D bottomRight);

		/// <summary>
		/// Lets the highest layer know that it contains an editable (user can edit contents) reference(s).
		/// </summary>
		/// <returns>Is editable.</returns>
		bool HasEditableFields { get; }

		/// <summary>
		/// Gets a value indicating whether this instance is datum symbol.
		/// </summary>
		bool IsDatumSymbol { get; }

		/// <summary>
		/// Like IsDatumSymbol, this tells what kind of annotation the text belongs to.
		/// </summary>
		bool IsBalloon { get; }

		bool IsGeometricTolerance { get; }

		/// <summary>
		/// Returns false when the text cannot be detached. TryReAttachToReference undoes this.
		/// </summary>
		bool TryDetachFromReference();

		bool TryReAttachToReference();
	}
}
