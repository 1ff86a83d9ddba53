using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Api.V19;
using OblaLio;
using OblaLio.Numeric;


namespace OblaLio.Api.V19
{
    /// <summary>
    /// Represents a callout in a note or text shape.
    /// </summary>
    /// <remarks>A callout is usually a reference to a oblalio object, such as a body or a section. However, it may also be
    /// a blot of plain text.</remarks>
    public abstract class Callout : RemoteObject, ITextFormattingAttributes
    {
		private readonly TextEditor editor;
		private readonly IRegularTextRun textRun;
		private readonly bool startOfLine;

		internal Callout(TextEditor editor, IRegularTextRun textRun, bool startOfLine)
		{
			this.editor = editor;
			this.textRun = textRun;
			this.startOfLine = startOfLine;
		}

		private void SetFontProperties(FontProperties props)
		{
			editor.SetFontProperties(props, textRun);
		}

		/// <summary>
		/// Walks every paragraph and run in document order and returns only runs that Wrap turns
		/// into a callout, so the result can be empty but never holds nulls.
		/// </summary>
		internal static IList<Callout> GetCallouts(IEvaluation eval, TextEditor editor)
		{
			List<Callout> list = new List<Callout>();
			// Starts true so the first callout in the text counts as a line start; it is set back
			// to true only by a permanent line break and cleared once a callout is added.
			bool atLineStart = true;
			foreach (ITextParagraph textParagraph in editor.Text.Paragraphs)
			{
				foreach (ITextRun textRun in textParagraph.Runs)
				{
					ILineBreakTextRun lineBreakTextRun = textRun as ILineBreakTextRun;
					if (lineBreakTextRun != null)
					{
						// Non-permanent breaks leave the flag alone, so a callout after one of
						// them is not treated as starting a line.
						if (lineBreakTextRun.Permanent)
						{
							atLineStart = true;
						}
					}
					else
					{
						IRegularTextRun regularTextRun = textRun as IRegularTextRun;
						if (regularTextRun != null)
						{
							Callout callout = Callout.Wrap(eval, editor, regularTextRun, atLineStart);
							// Reference runs of an unrecognised kind give null and are skipped;
							// the flag stays as it was, so the next callout can still start the
							// line.
							if (callout != null)
							{
								list.Add(callout);
								atLineStart = false;
							}
						}
					}
				}
			}
			// Copies into an array so callers get a snapshot that later edits to the text do not
			// change.
			return list.ToArray();
		}

		/// <summary>
		/// The order of checks matters: a pattern count reference is matched before its Reference
		/// is read, and a plain run with no reference always becomes a TextCallout.
		/// </summary>
		private static Callout Wrap(IEvaluation eval, TextEditor editor, IRegularTextRun textRun, bool startOfLine)
		{
			IReferenceTextRun referenceTextRun = textRun as IReferenceTextRun;
			if (referenceTextRun == null)
			{
				return new TextCallout(editor, textRun, startOfLine);
			}
			ITextReference textReference = referenceTextRun.TextReference;
			PatternCountTextReference patternCountTextReference = textReference as PatternCountTextReference;
			if (patternCountTextReference != null)
			{
				return new CountCallout(patternCountTextReference, editor, textRun, startOfLine);
			}
			IEvaluation reference = textReference.Reference;
			IDimension dimension = reference as IDimension;
			if (dimension != null)
            {
				return new DimensionCallout(dimension, editor, textRun, startOfLine);
			}
			IDatumSymbolPresentation datumSymbolPresentation = reference as IDatumSymbolPresentation;
			if (datumSymbolPresentation != null)
			{
				// Datum feature presentation
				return new DatumFeatureCallout(datumSymbolPresentation, editor, textRun, startOfLine);
			}
			IGeometricTolerancePresentation geometricTolerancePresentation = reference as IGeometricTolerancePresentation;
			if (geometricTolerancePresentation != null)
			{
				// Only geometric tolerance callouts need the document units, so they are looked up
				// just for this branch.
				IUnits documentCurrentUnits = DocumentUnitHelper.GetUnits(eval);
				// Geometric tolerance presentation
				return new GeometricToleranceCallout(geometricTolerancePresentation, editor, textRun, startOfLine, documentCurrentUnits);
			}
			return null;
		}

		internal IRegularTextRun TextRun
		{
			get
			{
				return this.textRun;
			}
		}

		internal OblaLio.Annotations.INote Note
		{
			get
			{
				// Callouts from an editor other than a NoteEditor have no note, and this returns
				// null for them.
				NoteEditor noteEditor = this.editor as NoteEditor;
				if (noteEditor == null)
				{
					return null;
				}
				return noteEditor.Note;
			}
		}

		/// <summary>
		/// Returns true if the callout is at the start of a line.
		/// </summary>
		/// <remarks>Example:  In the shape "First Field: <field1> Second Field: <field2>   Line 2:
		/// <field3>", the second and third fields are at the start of a line, but the first field is
		/// not.</remarks>
		public bool IsStartOfLine
		{
			get
			{
				return this.startOfLine;
			}
		}

		/// <summary>
		/// Returns the text corresponding to the callout.
		/// </summary>
		public string Text
		{
			get
			{
				// Reference runs report their local text string rather than the run's own text.
				IReferenceTextRun referenceTextRun = this.textRun as IReferenceTextRun;
				if (referenceTextRun == null)
				{
					return this.textRun.Text;
				}
				return referenceTextRun.LocalTextString;
			}
		}

		/// <summary>
		/// Specifies or retrieves the color of the callout.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.textRun.Properties.Color;
			}
			set
			{
				// Each setter builds a FontProperties with only one member set and applies it to
				// this run alone on the main thread; getters read the run's properties directly.
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
                {
            	    FontProperties props = new FontProperties { Color = value };
            	    SetFontProperties(props);
                }));
			}
		}

		/// <summary>
		/// Specifies or retrieves the font name used to display the callout.
		/// </summary>
		public string FontName
		{
			get
			{
				return this.textRun.Properties.FontName;
			}
			set
			{
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => 
                {
            	    FontProperties props = new FontProperties { FontName = value };
            	    SetFontProperties(props);
                }));
			}
		}

		/// <summary>
		/// Specifies or retrieves the font size of the callout. The size is specified in DocUnits. Note:
		/// this size indepedent from the note scale of the callout.
		/// </summary>
		public double FontSize
		{
			get
			{
				return this.textRun.Properties.FontSize;
			}
			set
			{
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() => 
				{
					FontProperties props = new FontProperties { FontSize = value };
					SetFontProperties(props);
				}));
			}
		}

		/// <summary>
		/// Toggles bold on or off.
		/// </summary>
		public bool Bold
		{
			get
			{
				return this.textRun.Properties.Bold;
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
				{
					FontProperties props = new FontProperties { Bold = value };
					SetFontProperties(props);
				}));
			}
		}

		/// <summary>
		/// Toggles italics on or off.
		/// </summary>
		public bool Italic
		{
			get
			{
				return this.textRun.Properties.Italic;
			}
			set
			{
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
				{
					FontProperties props = new FontProperties { Italic = value };
					SetFontProperties(props);
				}));
			}
		}

		/// <summary>
		/// Toggles underline on or off.
		/// </summary>
		public bool Underline
		{
			get
			{
				return this.textRun.Properties.Underline;
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
				{
					FontProperties props = new FontProperties { Underline = value };
					SetFontProperties(props);
				}));
			}
		}

		/// <summary>
		/// Toggles strikethrough on or off.
		/// </summary>
		public bool Strikethrough
		{
			get
			{
				return this.textRun.Properties.Strikethrough;
			}
			set
			{
				RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Main, new Task(() =>
				{
					FontProperties props = new FontProperties { Strikethrough = value };
					SetFontProperties(props);
				}));
			}
		}
	}
}
