/*
 * Implements the text-note annotation: static helpers that find notes whose evaluated frame
 * depends on a given evaluation, factory methods that build a NoteDef in a parent's context, and
 * the evaluated Note, which forwards most state to its INoteDef. A note can follow a frame-master
 * note; SetFrame and the Frame getter keep Definition.TransformFromFrameMaster in step with that
 * master. Lazily built caches (attachment curves, GDT standard) are cleared in Update so they are
 * rebuilt from fresh state. RecordUpdateState lists every evaluation the note depends on,
 * including those referenced from its text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Fonts;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	/// Annotation type for containing text notes.
	/// </summary>
	public class Note : Annotation, INote
	{
		/// <summary>
		/// Lazily built edge segments of the plane box; null means not yet built, and Update resets
		/// it to null.
		/// </summary>
		private IList<ITrimmedCurve> attachmentCurves;
		/// <summary>
		/// Cached result of GetGdtStandard; null until first read after an update.
		/// </summary>
		private GdtStandard? cachedGdtStandard;

		/// <summary>
		/// X is the midpoint of the text's left and right edges. Y averages the bottom edge with
		/// the last paragraph's line space plus the last line's descent, and Z is always 0. For
		/// example, a right-bottom Y of -10, line space 2 and descent 1 gives Y = (-10 + 2 + 1) / 2
		/// = -3.5. Last() throws if the text has no paragraphs or the last paragraph has no lines.
		/// </summary>
		public static Point3D GetTextCenter(INote note)
		{
			IText text = note.NoteText;
			ITextParagraph lastParagraph = text.Paragraphs.Last();
			IParagraphLine lastLine = lastParagraph.Lines.Last();
			Point3D topPoint = text.LeftTopPoint;
			Point3D rightBottomPoint = text.RightBottomPoint;
			return new Point3D((rightBottomPoint.X + topPoint.X) / 2.0,
				(rightBottomPoint.Y + lastParagraph.Properties.LineSpace + lastLine.Descent) / 2.0, 0);
		}

		/// <summary>
		/// Returns a collection of notes within the specified parent note which reference
		/// the specified evaluation.
		/// </summary>
		/// <param name="eval">The evaluation to get the notes referencing.</param>
		/// <param name="notesParent">The object in which to scan for the note references.</param>
		/// <returns>A collection of notes referencing the evaluation, empty if none are found.</returns>
		public static ICollection<INote> GetNotesReferencingThis(IEvaluation eval, IEvaluation notesParent)
		{
			if (eval == null || notesParent == null)
				return EmptyCollection<INote>.Default;

			// A Set is used, so each matching note is returned once.
			Set<INote> references = new Set<INote>();
			foreach (INote note in notesParent.GetChildren<INote>())
			{
				IEvaluatedAnnotationFrame frame = note.EvaluatedFrame;
				if (frame != null)
				{
					// Determinants are asked of the frame with the note passed in, so the same
					// frame object can answer differently for different notes.
					ICollection<IEvaluation> determinants = frame.Determinants(note);
					if ((determinants != null) && (determinants.Contains(eval)))
						references.Add(note);
				}
			}

			return references;
		}

		/// <summary>
		/// Returns the determinants of an evaluated frame that are of a given type and within a given note.
		/// </summary>
		/// <typeparam name="TEvaluatedFrame">The type of the EvaluatedFrame that the determinant applies to.</typeparam>
		/// <typeparam name="TDeterminantType">The type of determinant to look for.</typeparam>
		/// <param name="note">The note to work against.</param>
		/// <returns>A collection of the determinants that are of the correct type and for the correct note.
		/// If this note does not have an evaluated frame, or it is not of the right type, then
		/// the method will return an empty collection.</returns>
		public static ICollection<TDeterminantType> GetNoteEvaluatedFrameDeterminants<TEvaluatedFrame,
			TDeterminantType>(INote note)
			where TEvaluatedFrame : class, IEvaluatedAnnotationFrame
			where TDeterminantType : class, IEvaluation
		{
			IEvaluatedAnnotationFrame frame = note.EvaluatedFrame;
			if (frame == null)
				return EmptyCollection<TDeterminantType>.Default;
			// The frame's runtime type must match TEvaluatedFrame; any other frame kind yields an
			// empty result rather than an exception.
			if ((frame as TEvaluatedFrame) == null)
				return EmptyCollection<TDeterminantType>.Default;
			ICollection<IEvaluation> allDeterminants = frame.Determinants(note);
			if (allDeterminants == null || allDeterminants.Count == 0)
				return EmptyCollection<TDeterminantType>.Default;
			Set<TDeterminantType> determinants = new Set<TDeterminantType>();
			foreach (IEvaluation eval in allDeterminants)
			{
				// Determinants of other types are silently dropped by the as-cast; with a Set,
				// duplicates collapse to one entry.
				TDeterminantType desiredDeterminant = eval as TDeterminantType;
				if (desiredDeterminant != null)
					determinants.Add(desiredDeterminant);
			}
			return determinants;
		}

		/// <summary>
		/// Returns whether the specified evaluation is a determinant in the specified note's EvaluatedFrame
		/// </summary>
		/// <typeparam name="TEvaluatedFrame">The type of the EvaluatedFrame</typeparam>
		/// <param name="note">The note to determine against</param>
		/// <param name="reference">The evaluation that is a determinant, as far as note is concerned</param>
		/// <returns>True if reference is a determinant.  False if not</returns>
		public static bool EvaluatedFrameDeterminedBy<TEvaluatedFrame>(INote note, IEvaluation reference)
			where TEvaluatedFrame : class, IEvaluatedAnnotationFrame
		{
			if (note == null)
				return false;

			IEvaluatedAnnotationFrame frame = note.EvaluatedFrame;
			if (frame == null)
				return false;

			// Only the type of the frame is checked here; the determinant list itself is the
			// frame's general Determinants(note).
			if ((frame as TEvaluatedFrame) != null)
			{
				ICollection<IEvaluation> determinants = frame.Determinants(note);
				if ((determinants != null) && (determinants.Contains(reference)))
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns a collection of notes within the specified parent note which contain the evaluated frame, and who
		/// reference the specified evaluation.
		/// </summary>
		/// <typeparam name="TEvaluatedFrame">The type of the evaluated frame to look for (such as EvaluatedLinearDimensionFrame).</typeparam>
		/// <param name="reference">The evaluation to get the notes referencing.</param>
		/// <param name="notesParent">The object in which to scan for the note references.</param>
		/// <returns>A collection of notes referencing the evaluation, empty if none are found.</returns>
		public static ICollection<INote> GetNotesWithEvaluatedFrameAndReference<TEvaluatedFrame>(IEvaluation reference,
			IEvaluation notesParent)
			where TEvaluatedFrame : class, IEvaluatedAnnotationFrame
		{
			if ((reference == null) || (notesParent == null))
				return EmptyCollection<INote>.Default;

			Set<INote> references = new Set<INote>();
			foreach (INote note in notesParent.GetChildren<INote>())
			{
				// Each child note is tested by EvaluatedFrameDeterminedBy, which already returns
				// false for notes without a frame or with a frame of another type.
				if (EvaluatedFrameDeterminedBy<TEvaluatedFrame>(note, reference))
					references.Add(note);
			}

			return references;
		}

		/// <summary>
		/// Returns whether a note can have note childen.
		/// </summary>
		/// <param name="possibleParent">The potential parent note.</param>
		/// <returns>True if notes can have note childen, false if not.</returns>
		public static bool CanHaveNotes(IEvaluation possibleParent)
		{
			// Note children are allowed exactly when annotation children are allowed; no
			// note-specific rule is added.
			if (!AnnotationBaseHelper.CanHaveAnnotationChildren(possibleParent))
				return false;

			return true;
		}

		/// <summary>
		/// Retrun the first TextRun of the given IText
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static TTextRun GetFirstTextRun<TTextRun>(IText text) where TTextRun:class, ITextRun
		{
			if (text == null)
			{
				return null;
			}
			// Returns null, not an exception, when the text has no run of type TTextRun.
			return CollectionHelper.GetMemberByIndexOrNull(text.WalkTextRuns<TTextRun>(), 0);
		}

		/// <summary>
		/// Retun the first TextRunProperties of the given IText
		/// </summary>
		/// <param name="text"></param>
		/// <returns></returns>
		public static ITextRunProperties GetFirstTextRunProperties(IText text)
		{
			// Only regular text runs are considered, so a text that starts with a reference run
			// returns the properties of the first regular run after it, or null if there is none.
			IRegularTextRun textRun = GetFirstTextRun<IRegularTextRun>(text);
			return textRun == null ? null : textRun.Properties;
		}

		/// <summary>
		/// Yields all distinct evaluation determinants referenced in a given text.
		/// </summary>
		/// <param name="text">The text to search for dims</param>
		public static IEnumerable<IEvaluation> WalkTextDeterminants(IText text)
		{
			if (text == null)
			{
				yield break;
			}
			foreach (IReferenceTextRun textRun in text.WalkTextRuns<IReferenceTextRun>())
			{				
				ITextReference textReference = textRun.TextReference;
				IFieldTextReference fieldReference = textRun.TextReference as IFieldTextReference;
				// Runs with no reference are skipped, as are embedded references unless they are
				// also field references.
				if (textReference == null || (textRun.TextReference is EmbeddedTextReference && fieldReference == null))
				{
					continue;
				}
				ICollection<IEvaluation> determinants = textReference.Determinants;
				if (determinants != null)
				{
					foreach (IEvaluation dimension in determinants)
					{
						// Null and deleted determinants are filtered out; the same evaluation can
						// still be yielded more than once if several runs reference it.
						if (dimension != null && !dimension.IsDeleted)
						{
							yield return dimension;
						}
					}
				}
			}
		}

		/// <summary>
		/// Appends the text string on a given StringFormat.
		/// </summary>
		/// <param name="noteText">text.</param>
		/// <param name="sf">string format.</param>
		internal static void AppendNoteTextString(IText noteText, StringFormat sf)
		{
			// Any exception while building the string is swallowed, so a failing text leaves the
			// format unchanged.
			try
			{
				if (noteText == null || sf == null)
					return;

				string s = noteText.SimpleString;
				if (s.Length > 1)
				{
					// Search for end of line.
					var n = s.IndexOf(Environment.NewLine, 1);
					if (n > 0)
					{
						s = s.Remove(n) + "...";
					}
				}

				sf.AddStatement(StringHelper.Quote(s));
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Collects the update states this text depends on so the note is reevaluated when any of
		/// them change.
		/// </summary>
		public static void RecordTextUpdateState(INote note, IText text, IUpdateState state)
		{
			foreach (IEvaluation dimension in WalkTextDeterminants(text))
			{
				// The note itself is skipped so it is never recorded as its own dependency.
				if(dimension != note)
					state.AddState(dimension.UpdateState);
			}

			// The effective document units are added because unit changes alter how referenced
			// values are shown.
			IObjectUnits units = DocumentUnitHelper.GetEffectiveUnitsEval(note);
			if (units != null)
				state.AddState(units.UpdateState);
		}

		/// <summary>
		/// Runs once per type initialization and registers the default-name provider with the
		/// caption manager before any note is used.
		/// </summary>
		static Note()
		{
			CaptionHelper.Manager.AddExtension(new NoteDefaultName());
		}

		public static INote Create(IEvaluation parent)
		{
			// Places a free frame at (0, 0) and applies default properties.
			return Create(parent, 0, 0, true);
		}

        [Obsolete("Use alternate Create method that takes in an ITextParagraphProperties parameter.")]
		public static INote Create(IEvaluation parent, ITextParagraphProperties properties)
		{
		    // A null properties argument falls back to the default-properties overload.
		    return properties != null ? Create(parent, 0, 0, properties) : Create(parent);
		}

		/// <summary>
		/// Default properties are applied to notes built on an existing frame.
		/// </summary>
		public static INote Create(IEvaluation parent, IEvaluatedAnnotationFrame frame)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("frame", frame);

			return Create(parent, frame, true);
		}

        [Obsolete("Use alternate Create method with a defaultProperties parameter.")]
		public static INote Create(IEvaluation parent, double x, double y)
		{
			// This overload passes false, so the note takes its properties from the detail
			// settings instead of the defaults.
			return Create(parent, x, y, false);
		}

		public static INote Create(IEvaluation parent, double u, double v, bool setDefaultProperties)
		{
			Argument.IsNotNull("parent", parent);

			// A free frame is built at the given plane coordinates and the frame-based overload
			// finishes construction.
			IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(parent, u, v);
			return Create(parent, frame, setDefaultProperties);
		}
		[Obsolete("Use alternate Create method with just a setDefaultProperties parameter.")]
		public static INote Create(IEvaluation parent, double u, double v, ITextParagraphProperties properties)
		{
			Argument.IsNotNull("parent", parent);

            var ssDimPresentation = parent as ISSDimensionPresentation;
            // Parents that are ISSDimensionPresentation get an SSNote instead of a plain Note.
            if (ssDimPresentation != null)
                return SSNote.Create(parent, u, v, properties);

		    if (parent == null)
		    {
		        return null;
		    }

			IEvaluatedAnnotationFrame frame = AnnotationFrameFactory.CreateFreeFrame(parent, u, v);
			// The definition is created under the parent's definition and then evaluated in the
			// parent's context, which yields the INote returned to the caller.
			var note = new NoteDef(parent.Definition, frame, properties).GetEvaluation(parent.Context);
            // Post-processing applies the creation color, so every note made here starts with the
            // configured annotation color.
            PostProcessCreatedNote(note);
		    return note;
		}

		[Obsolete("Use alternate Create method with just a setDefaultProperties parameter.")]
		public static INote Create(IEvaluation parent, IEvaluatedAnnotationFrame noteFrame,
			ITextParagraphProperties properties)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("noteFrame", noteFrame);

		    var ssDimPresentation = parent as ISSDimensionPresentation;
            if (ssDimPresentation != null)
                return SSNote.Create(parent, noteFrame, properties);

            if (parent == null)
            {
                return null;
            }

            // Same path as the coordinate overload, but the caller supplies the frame.
            var note = new NoteDef(parent.Definition, noteFrame, properties).GetEvaluation(parent.Context);
            PostProcessCreatedNote(note);
		    return note;
		}

		/// <summary>
		/// Creates an evaluated note.
		/// </summary>
		/// <param name="parent">parent of the Note</param>
		/// <param name="noteFrame"> frame in which the Note is created</param>
		/// <param name="setDefaultProperties">if true Note will use default properties otherwise note
		/// will copy properties from UserDetailSettings - Dims/Notes - NoteProperties section</param>
		/// <returns></returns>
		public static INote Create(IEvaluation parent, IEvaluatedAnnotationFrame noteFrame,
			bool setDefaultProperties)
		{
			Argument.IsNotNull("parent", parent);
			Argument.IsNotNull("noteFrame", noteFrame);

		    var ssDimPresentation = parent as ISSDimensionPresentation;
            if (ssDimPresentation != null)
                return SSNote.Create(parent, noteFrame, setDefaultProperties);

            if (parent == null)
            {
                return null;
            }

            // Same construction path as the overloads above; setDefaultProperties is passed
            // through to NoteDef.
            var note = new NoteDef(parent.Definition, noteFrame, setDefaultProperties).GetEvaluation(parent.Context);
            PostProcessCreatedNote(note);
		    return note;
		}

        /// <summary>
        /// Sets MasterOverrideColor from the detail settings' AnnotationCreationColor; the cast
        /// requires the note to be a Note or a subclass.
        /// </summary>
        protected static void PostProcessCreatedNote(INote note)
        {
            IDetailSettings settings = DetailSettingsHelper.GetSettings(note);
            ((Note)note).MasterOverrideColor = settings.AnnotationCreationColor;
	    }

		public static INote CreateCopy(INote oldNote, IEvaluation newParent, IEvaluatedAnnotationFrame frame)
		{
			// Keeps single-line text single-line by default.
			return CreateCopy(oldNote, newParent, frame, true);
		}

		public static INote CreateCopy(INote oldNote, IEvaluation newParent, IEvaluatedAnnotationFrame frame,
			bool preserveSingleLine)
		{
			// The copy starts with default properties; text, layer and other values are then
			// copied from the old note.
			INote copy = Create(newParent, frame);
			// The text is rebuilt with the copy's definition as owner, so the copy does not share
			// the old note's text object.
			copy.NoteText = new Text(oldNote.NoteText as Text, copy.Definition as NoteDef, preserveSingleLine);
			copy.Layer = oldNote.Layer;
			// Cosmetic space and anchor position are copied only when the new parent is not a
			// block.
			if (!(newParent is IBlock))
			{
				copy.CosmeticSpace = oldNote.CosmeticSpace;
				// A default anchor position on the old note is not copied, leaving the new
				// definition's own value in place.
				if (oldNote.AnchorPosition != default)
				{
					copy.Definition.AnchorPosition = oldNote.AnchorPosition;
				}
			}

			// Each custom attribute copies itself onto the new note.
			foreach (ICustomAttribute attribute in oldNote.GetChildren<ICustomAttribute>())
			{
				attribute.Copy(copy);
			}

			return copy;
		}

		/// <summary>
		/// Handle boxes for the note and its two shoulders are held in weak-reference holders and
		/// handed to AnnotationHelper.GetNoteChildren.
		/// </summary>
		private WeakReference<INoteHandleBox> noteHandleBoxCache = new WeakReference<INoteHandleBox>();
		private WeakReference<IGeneralNoteShoulderHandleBox> leftShoulderCache =
			new WeakReference<IGeneralNoteShoulderHandleBox>();
		private WeakReference<IGeneralNoteShoulderHandleBox> rightShoulderCache =
			new WeakReference<IGeneralNoteShoulderHandleBox>();
		/// <summary>
		/// The handle-box caches are filled at construction, one note box plus a left and a right
		/// shoulder box.
		/// </summary>
		protected internal Note(IEvalContext context, INoteDef def) : base(context, def, false)
		{
			//build the handleBox
			noteHandleBoxCache.Target = new NoteHandleBox(this);
			leftShoulderCache.Target = new GeneralNoteShoulderHandleBox(this, DimensionShoulderPosition.Left);
			rightShoulderCache.Target = new GeneralNoteShoulderHandleBox(this, DimensionShoulderPosition.Right);
		}

		/// <summary>
		/// When the note follows a frame master, the move from the current frame to the new one is
		/// folded into TransformFromFrameMaster. Both frames are taken through the master's
		/// TransformFromModel, and the change is premultiplied onto the stored transform. This must
		/// run before base.SetFrame, because Frame still has to return the old frame here.
		/// </summary>
		public override void SetFrame(IFrame frame, double? selectionEps)
		{
			INote frameMaster = Definition.FrameMaster;
			if (frameMaster != null)
			{
				Matrix frameMasterToMasterFrame = Matrix.CreateTransformFromFrameToFrame(Frame.CreateTransformedCopy(frameMaster.TransformFromModel),
					frame.CreateTransformedCopy(frameMaster.TransformFromModel));
				Definition.TransformFromFrameMaster = frameMasterToMasterFrame * Definition.TransformFromFrameMaster;
			}

			base.SetFrame(frame, selectionEps);
		}

		/// <summary>
		/// Reading the frame suspends update checks for the call and restores them in the finally
		/// block, even on early return or exception.
		/// </summary>
		public override IFrame Frame
		{
			get
			{
				bool flag = CheckUpdateAndSuspend();
				try
				{
					if (cachedFrame == null)
					{
						INote frameMaster = this.Definition.FrameMaster;
						if (frameMaster != null)
						{
							// With a frame master, the frame is rebuilt from World: the
							// world-to-master-frame transform, the master's model scale, and this
							// note's TransformFromFrameMaster, applied in that order of
							// multiplication.
							Matrix transfFromWorldToFrameMasterFrame = Matrix.CreateTransformFromFrameToFrame(Geometry.Frame.World, frameMaster.Frame);
							cachedFrame = Geometry.Frame.World.CreateTransformedCopy(transfFromWorldToFrameMasterFrame * frameMaster.TransformToModel.ScaleElement *
								this.Definition.TransformFromFrameMaster);

							// need to modify the def non recorded despite there being the set TransformFromFrameMaster
							Definition.SetEvaluatedFrameWithoutBackup(
								Definition.EvaluatedFrame.CopyAndSetForm(cachedFrame, this));
						}
						else
						{
							// Without a frame master the base frame is used and cachedFrame is
							// left unset here.
							return base.Frame;
						}

					}
					return cachedFrame;
				}
				finally
				{
					this.RestoreCheckUpdate(flag);
				}

			}
			set { base.Frame = value; }
		}
		/// <summary>
		/// Text width in text space scaled to model space; a text width of 20 at scale 0.5 gives
		/// 10.
		/// </summary>
		public override double Width { get { return NoteText.Width * TransformToModelScale; } }
		public override double Height { get { return NoteText.Height * TransformToModelScale; } }

		public ICollection<ITrimmedCurve> TrimmedCurves
		{
			get
			{
				// A note with no flagnote has no trimmed curves.
				if (FlagnoteType == FlagnoteType.None)
				{
					return EmptyCollection<ITrimmedCurve>.Default;
				}
				IFlagnote flagnote = NoteText.Properties.Flagnote;
				Matrix matrix = TransformToModel;
				// The flagnote's curves are built around the text and placed in model space with
				// the note's current transform.
				return flagnote.TrimmedCurves(NoteText, matrix);
			}
		}
		
		/// <summary>
		/// Always succeeds; the whole-text font properties are returned.
		/// </summary>
		public bool TryGetFontProperties(out IFontProperties fontProperties)
		{
			fontProperties = NoteText.WholeTextIFontProperties;
			return true;
		}
		public void SetFontProperties(IFontProperties fontProperties)
		{
			NoteText.SetFontProperties(fontProperties);
		}
		/// <summary>
		/// Always succeeds; the whole-text paragraph properties are returned.
		/// </summary>
		public bool TryGetParagraphProperties(out IParagraphProperties paragraphProperties)
		{
			paragraphProperties = NoteText.WholeTextIParagraphProperties;
			return true;
		}
		public void SetParagraphProperties(IParagraphProperties paragraphProperties)
		{
			NoteText.SetParagraphProperties(paragraphProperties);
		}
		public void IncrementWidthFactor(double increment)
		{
			NoteText.IncrementWidthFactor(increment);
		}
		public IMoniker<INote> GetTargetMoniker(IEvalContext sourceContext)
		{
			return this.GetMoniker<INote>(sourceContext);
		}
		public IMoniker<INote> Moniker
		{
			get { return this.GetMoniker<INote>(this.Context); }
		}
		public INoteDef Definition
		{
			get { return (INoteDef)base.Definition; }
		}
		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new NoteOcc((ITransformInstance)instance, this);
		}
		/// <summary>
		/// A parent that implements IDeleteParent may handle the deletion itself; base.Delete runs
		/// only when there is no such parent or it returns false.
		/// </summary>
		public override void Delete()
		{
			IDeleteParent parent = Parent as IDeleteParent;
			if (! (parent != null && parent.HandleChildDeletion(this)))
				base.Delete();
		}
		/// <summary>
		/// Appends the note text, cut at its first line break, to the base string format.
		/// </summary>
		protected override StringFormat StringFormat
		{
			get
			{
				StringFormat sf = base.StringFormat;
				try
				{
					if (!IsDeleted)
					{
                        // Layout updates are disabled while the text string is read so that
                        // reading it does not trigger a relayout.
                        using (TextHelper.DisabledLayoutUpdate(Definition.NoteText))
						{
							AppendNoteTextString(this.Definition.NoteText, sf);
						}
					}
				}
				catch (Exception)
				{
				}

				return sf;
			}
		}

		/// <summary>
		/// Null prefix and label are treated as empty; each property line is indented two spaces
		/// deeper than the header line.
		/// </summary>
		public void DebugDump(StringBuilder sb, string label, string prefix)
		{
			if (prefix == null)
				prefix = string.Empty;
			if (label == null)
				label = string.Empty;

			sb.Append(prefix);
			if (!string.IsNullOrEmpty(label))
				sb.Append(label);
			sb.Append(ToString());
			sb.Append(": ");
			// one more level to scary indent
			prefix += "  ";

			sb.AppendLine();

			sb.Append(prefix);
			sb.Append("IsBalloon=");
			sb.Append(IsBalloon);
			sb.AppendLine();
			
			sb.Append(prefix);
			sb.Append("IsDatumSymbol=");
			sb.Append(IsDatumSymbol);
			sb.AppendLine();
			
			sb.Append(prefix);
			sb.Append("FlagnoteType=");
			sb.Append(FlagnoteType);
			sb.AppendLine();
			sb.Append(prefix);

            sb.Append("OverrideColor=");
            sb.Append(this.MasterOverrideColor.ToString());
		    sb.AppendLine();
			// The text dump uses the deeper prefix so its lines nest under this note.
			Definition.NoteText.DebugDump(sb, "NoteText: ", prefix);
		}

		public string DebugToString()
		{
			StringBuilder sb = new StringBuilder();
			DebugDump(sb, string.Empty, string.Empty);
			return sb.ToString();
		}

		public void DebugWrite()
		{
		}

		public IList<ITrimmedCurve> AttachmentCurves
		{
			get
			{
				// Built once from the plane box corners in the note frame's XY plane and kept
				// until the next Update.
				if (attachmentCurves == null)
				{
					Plane plane = new Plane(Frame.Origin, Frame.DirX, Frame.DirY);
					BoxUV planeBox = PlaneBox;
					var vertices = new[]
					{
						plane.Evaluate(planeBox[0.0, 0.0]).Point,
						plane.Evaluate(planeBox[1.0, 0.0]).Point,
						plane.Evaluate(planeBox[1.0, 1.0]).Point,
						plane.Evaluate(planeBox[0.0, 1.0]).Point
					};
					attachmentCurves = new List<ITrimmedCurve>();
					// Edges between coinciding corners are skipped. A box with zero height gives
					// two overlapping segments, bottom and top, and a box collapsed to a point
					// gives none.
					if (vertices[0] != vertices[1])
					{
						attachmentCurves.Add(new LineSegment(vertices[0], vertices[1]));
					}
					if (vertices[1] != vertices[2])
					{
						attachmentCurves.Add(new LineSegment(vertices[1], vertices[2]));
					}
					if (vertices[2] != vertices[3])
					{
						attachmentCurves.Add(new LineSegment(vertices[2], vertices[3]));
					}
					if (vertices[3] != vertices[0])
					{
						attachmentCurves.Add(new LineSegment(vertices[3], vertices[0]));
					}
				}
				return attachmentCurves;
			}
		}

		/// <summary>
		/// Declared with new, so a call made through the base class type runs only the base
		/// version.
		/// </summary>
		public new void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			// A parent dimension presentation is a dependency, so the note updates when that
			// dimension changes.
			IDimensionPresentation parentConstructionLineDimension = Parent as IDimensionPresentation;
			if (parentConstructionLineDimension != null)
			{
				state.AddState(parentConstructionLineDimension.UpdateState);
			}
			IText text = this.Definition.NoteText;
			RecordTextUpdateState(this, text, state);			
            // A frame-master note is a dependency because the Frame getter derives this note's
            // frame from it.
            INote frameMasterNote = Definition.FrameMaster;
            if (frameMasterNote != null)
            {
                state.AddState(frameMasterNote.UpdateState);
            }

		}


		/// <summary>
		/// Caches are cleared before base.Update so nothing read during the update sees stale
		/// attachment curves or GDT standard.
		/// </summary>
		public new void Update()
		{
			cachedGdtStandard = null;
			attachmentCurves = null;
			base.Update();
			// Text layout is refreshed after the base update, and only then is the evaluated frame
			// told the annotation changed, so it sees the new layout.
			Definition.NoteText.UpdateLayout();
			IEvaluatedAnnotationFrame frame = EvaluatedFrame;
			if (frame != null)
				frame.OnAnnotationUpdated(this);
		}

		public bool ReferenceEditingOnly
		{
			get
			{
				IDimensionPresentation parent = Parent as IDimensionPresentation;
				// True only when the parent is a live dimension presentation whose live dimension
				// can have a user string.
				return parent.IsAlive() && parent.Dimension.IsAlive() && parent.Dimension.CanHaveUserString;
			}
		}

		public FlagnoteType FlagnoteType
		{
			get { return Definition.FlagnoteType; }
			set { Definition.FlagnoteType = value; }
		}

		public MinimumFlagnoteWidth MinimumFlagnoteWidth
		{
			get { return Definition.MinimumFlagnoteWidth; }
			set { Definition.MinimumFlagnoteWidth = value; }
		}

		/// <summary>
		/// Get the note before this one in the tab order.
		/// </summary>
		public INote PreviousNoteInTabOrder
		{
			get { return null; }
		}

		/// <summary>
		/// Get the note after this one in the tab order.
		/// </summary>
		public INote NextNoteInTabOrder
		{
			get { return null; }
		}

		public GdtStandard GdtStandard
		{
			get
			{
				// CheckUpdate runs before the cache is read, so a pending update, which clears the
				// cache, happens first.
				CheckUpdate();
				if (! cachedGdtStandard.HasValue)
				{
					cachedGdtStandard = GetGdtStandard(this);
				}
				return cachedGdtStandard.Value;
			}
		}

		public CircularTextType CircularTextType
		{
			get { return Definition.CircularTextType; }
			set { Definition.CircularTextType = value; }
		}

		public double CircularTextRadius
		{
			get { return Definition.CircularTextRadius; }
			set { Definition.CircularTextRadius = value; }
		}

		public bool Stacked
		{
			get { return Definition.Stacked; }
			set { Definition.Stacked = value; }
		}
        
		public IText NoteText
		{
			get
			{
				// Reading the text triggers any pending update first; setting it writes straight
				// to the definition.
				CheckUpdate();
				return Definition.NoteText;
			}
			set { Definition.NoteText = value; }
		}

		public void Backup()
		{
			Definition.Backup();
		}

		/// <summary>
		/// The balloon, datum symbol and geometric tolerance flags are all read from the note text.
		/// </summary>
		public bool IsDatumSymbol
		{
			get { return this.NoteText.IsDatumSymbol; }
		}

		public bool IsBalloon
		{
			get { return this.NoteText.IsBalloon; }
		}

		public bool IsGeometricTolerance
		{
			get { return this.NoteText.IsGeometricTolerance; }
		}

		public void MoveAndSetSize(Vector translation, TextControlHandle textControlHandle, double width, double height)
		{
			AnnotationHelper.MoveAndSetSize(this, translation, textControlHandle, width, height);
		}

		public override IEnumerable<IAnnotationConnectPointTag> ConnectPointTags
		{
			get
			{
				// Connect points are those of the note text, yielded lazily each time the sequence
				// is enumerated.
				foreach (IAnnotationConnectPointTag tag in NoteText.ConnectPointTags)
				{
					yield return tag;
				}
			}
		}

		public override bool TryEvaluateOuterPoint(IAnnotationConnectPointTag tag, out Point3D point)
		{
			return AnnotationHelper.TryEvaluateOuterPoint(this, tag, out point);
		}

		public override bool TryEvaluateInnerPoint(IAnnotationConnectPointTag tag, out Point3D point)
		{
			return AnnotationHelper.TryEvaluateInnerPoint(this, tag, out point);
		}

		public override bool TryEvaluateNormal(IAnnotationConnectPointTag tag, out Direction direction)
		{
			return AnnotationHelper.TryEvaluateNormal(this, tag, out direction);
		}

		public override IList<TChild> GetChildren<TChild>()
		{
			// Adds the cached handle boxes to the base children; the result depends on TChild and
			// AnnotationHelper.
			return AnnotationHelper.GetNoteChildren(this, noteHandleBoxCache, leftShoulderCache, rightShoulderCache, base.GetChildren<TChild>());
		}

		public override bool TryGetDisambiguationTag(IAnnotationConnectPointTag tag,
			out IAnnotationConnectPointTag disambiguationTag)
		{
			return LeaderHelper.TryGetNoteDisambiguityTag(tag, out disambiguationTag);
		}
		
		public override Color? MasterOverrideColor
		{
			get
			{
				return base.MasterOverrideColor;
			}

			// With a text selection, only the selected text gets the color as a font property, a
			// null value becomes Color.Empty, and the note's own override color is unchanged.
			// Without a selection, per-run font colors are cleared to Color.Empty across the whole
			// text and the value becomes the note's override color.
			set
			{
				if (NoteText.HasSelection)
				{
					FontProperties properties = new FontProperties();
					properties.Color = value;
					if (!properties.Color.HasValue)
					{
						properties.Color = System.Drawing.Color.Empty;
					}

					NoteText.ChangeSelectionFontProperties(properties);
				}
				else
				{
					var fontProperties = new FontProperties();
					fontProperties.Color = System.Drawing.Color.Empty;
					SetFontProperties(fontProperties);
					base.MasterOverrideColor = value;
				}
			}
		}

		public override BoxUV PlaneBox
		{
			get
			{
				// A plane box stored in the definition takes priority over the one computed from
				// the text.
				if(Definition.OverridePlaneBox != null)
				{
					return Definition.OverridePlaneBox.Value;
				}
				return AnnotationHelper.GetPlaneBox(this);
			}
		}

		public override ParamUV PlaneLocation
		{
			get { return AnnotationHelper.GetPlaneLocation(this); }
			set { AnnotationHelper.SetPlaneLocation(this, value); }
		}

		public override Box GetBoundingBox(Matrix transf, double extension)
		{
			return AnnotationHelper.GetBoundingBox(this, transf, extension);
		}

		public override Box GetBoundingBox(Matrix transf)
		{
			return this.GetBoundingBox(transf, 0);
		}
		

		public override Box GetSceneBox(Matrix transf)
		{
			try
			{
				// Starts from the note's own bounding box with no extension.
				Box sceneBox = this.GetBoundingBox(transf, 0);

				// include leaders in scene box
				var childIds = Definition.ChildIds;
				// Leaders are searched only when the definition lists child ids, which avoids the
				// child lookup for notes without children.
				if (childIds != null && childIds.Count > 0)
				{
					foreach (ILeader leader in GetChildren<ILeader>())
					{
						sceneBox = Box.Unite(sceneBox, leader.GetSceneBox(transf));
					}
				}

				return sceneBox;
			}
			catch (Exception)
			{
				// Any failure while building the box yields an empty box instead of an exception.
				return Box.Empty;
			}
		}

		public override void ScaleViewSpaceValues(double scale, bool force)
		{
			AnnotationHelper.ScaleViewSpaceValues(this, scale, force);
		}		

		public static string DefaultName
		{
			get
			{
				// The resource chosen depends on the IncubatorOptions flag.
				return IncubatorOptions.ValdanoMark
				?Properties.Resources.ValdanoNoteDefaultName
				:Properties.Resources.NoteDefaultName;
			}
		}

		/// <summary>
		/// Sets and Gets if the note has been changed by the user. 
		/// 
		/// This is used to help the mtext editor know if annotation notes
		/// have been meaningfully edited by the user.
		/// </summary>
		public bool HasBeenChangedInEditor { get; set; }
	}
}
