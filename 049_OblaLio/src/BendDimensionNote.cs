/*
 * Shows another note inside a drawing view without storing that note's content: it keeps only the
 * original note's moniker and resolves the note through the parent's enclosing drawing view each
 * time it is needed. Text, layer and color come from the resolved note. The frame is the note's
 * frame turned to match the fixed top projection, and the plane box is computed from the text.
 * Frame and plane box are cached and cleared by Update, and RecordUpdateState adds the parent's,
 * the original note's and the text's update states. The note's identity is a
 * BendDimensionNoteMoniker made from the parent and the note moniker.
 */
using OblaLio.Collections;
using OblaLio.Annotations;
using OblaLio.Display;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.SessionCore;
using OblaLio.UserInterface;



namespace OblaLio
{
	/// <summary>
	/// Implicit child of an annotation container; most of its properties are read from the resolved
	/// original note rather than from stored state.
	/// </summary>
	internal class BendDimensionNote : ImplicitChildNote<IBendDimensionNote, IImplicitAnnotationContainer>, IBendDimensionNote, INote, IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, IBounded, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, ISelectionHitComparable
	{
		
		/// <summary>
		/// Keeps only the moniker; the note itself is looked up later through OriginalNote.
		/// </summary>
		public BendDimensionNote(IImplicitAnnotationContainer parent, IMoniker<INote> fieldType) : base(parent)
		{
			this.fieldType = fieldType;
		}

		
		/// <summary>
		/// Stores the note's moniker, not the note, so the note is resolved again on each access.
		/// </summary>
		public BendDimensionNote(IImplicitAnnotationContainer parent, INote fieldType) : base(parent)
		{
			this.fieldType = fieldType.Moniker;
		}

		/// <summary>
		/// Identity is the parent container plus the original note's moniker, so two instances for
		/// the same note in the same container give equal monikers.
		/// </summary>
		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			return new BendDimensionNoteMoniker<TEvaluation>(this.Parent, this.fieldType);
		}

		public INote OriginalNote
		{
			get
			{
				// The note is resolved in the context of the drawing view that encloses the
				// parent; the result is null when there is no such view or the view is deleted.
				IDrawingView drawingView = ((IEvaluation)this.Parent).GetParent<IDrawingView>();
				if (drawingView != null && !((IDeleteStateProvider)drawingView).IsDeleted)
				{
					return this.fieldType.Resolve(((IEvaluation)drawingView).Context);
				}
				return null;
			}
		}
		
		public new IImplicitAnnotationContainer Parent
		{
			get
			{
				return base.Parent;
			}
		}

		/// <summary>
		/// BendDimensionNoteMoniker.ResolvesTo compares this value with its stored note moniker.
		/// </summary>
		public IMoniker<INote> ImplicitEvalIndex
		{
			get
			{
				return this.fieldType;
			}
		}

		/// <summary>
		/// Null when the original note is missing or deleted; assigning has no effect.
		/// </summary>
		public override IText NoteText
		{
			get
			{
				INote originalNote = this.OriginalNote;
				IText result = null;
				if (originalNote != null && !((IDeleteStateProvider)originalNote).IsDeleted)
				{
					result = originalNote.NoteText;
				}
				return result;
			}
			set
			{
			}
		}
		
		public override INote PreviousNoteInTabOrder
		{
			get
			{
				return null;
			}
		}
		
		public override INote NextNoteInTabOrder
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Inverse of the frame-based transform below, so each read repeats the frame lookup.
		/// </summary>
		public override Matrix TransformFromModel
		{
			get
			{
				return this.TransformToModel.Inverse;
			}
		}
		
		public override Matrix TransformToModel
		{
			get
			{
				return Annotation.CreateTransformToModel(this.TransformToModelScale, this.Frame);
			}
		}

		/// <summary>
		/// The scale follows the parent annotation, and TransformToModelScale is its reciprocal: a
		/// parent scale of 0.5 gives 2.0, and a zero parent scale gives infinity.
		/// </summary>
		public override double TransformFromModelScale
		{
			get
			{
				return ((IAnnotation)this.Parent).TransformFromModelScale;
			}
		}
		
		public override double TransformToModelScale
		{
			get
			{
				return 1.0 / this.TransformFromModelScale;
			}
		}
		
		protected void CheckUpdate()
		{
			this.cachedDataState.CheckUpdate(this);
		}
		
		/// <summary>
		/// Also records the parent's and the original note's update states, so this note's cached
		/// data depends on both; a null or deleted parent is skipped.
		/// </summary>
		public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			if (this.Parent != null && !((IDeleteStateProvider)this.Parent).IsDeleted)
			{
				state.AddState(((IEvaluation)this.Parent).UpdateState);
			}
			INote originalNote = this.OriginalNote;
			if (originalNote != null)
			{
				state.AddState(((IEvaluation)originalNote).UpdateState);
			}
			Note.RecordTextUpdateState(this, this.NoteText, state);
		}
		
		/// <summary>
		/// Clears the frame and plane-box caches, so the next reads recompute them from the
		/// original note.
		/// </summary>
		public void Update()
		{
			base.Update();
			this.cachedFrame = null;
			this.cachedPlaneBox = null;
		}
		
		public override IFrame Frame
		{
			get
			{
				this.CheckUpdate();
				if (this.cachedFrame == null)
				{
					INote originalNote = this.OriginalNote;
					if (originalNote != null && !((IDeleteStateProvider)originalNote).IsDeleted)
					{
						IFrame frame = ((IAnnotation)originalNote).Frame;
						if (frame == null)
						{
							// Nothing is cached here, so the lookup is repeated on the next read.
							return null;
						}
						Plane plane = new Plane(((IHasOrigin)frame).Origin, ((IHasFrame)frame).DirX, ((IHasFrame)frame).DirY);
						if (plane == null)
						{
							return null;
						}
						// Gets the note's plane oriented against the fixed top projection; other
						// is the relative transform between the note's frame and that plane's
						// frame.
						IPlane plane2 = Annotation.TryGetOrientedPlane(plane, ViewProjection.FixedInstance.Top, false);
						Matrix matrix = Matrix.CreateTransformToFrame(frame);
						Matrix other = Matrix.CreateTransformToFrame(((IHasOrigin)plane2).Origin, ((IHasFrame)plane2).DirX, ((IHasFrame)plane2).DirY) * matrix.Inverse;
						// An identity transform means the note already has the required
						// orientation, so its own frame is cached unchanged.
						if (other.IsIdentity)
						{
							this.cachedFrame = frame;
						}
						else
						{
							// Turning the frame moves the text, so the text center is mapped
							// through both frames and the difference is applied as a translation.
							// For example, a center at (10,5,0) under the old frame and at (8,5,0)
							// under the new one shifts the copy by (2,0,0).
							IFrame iframe = frame.CreateTransformedCopy(other);
							Point3D textCenter = Note.GetTextCenter(originalNote);
							Point3D a = Annotation.CreateTransformToModel(1.0, frame) * textCenter;
							Point3D b = Annotation.CreateTransformToModel(1.0, iframe) * textCenter;
							if (a != b)
							{
								Matrix m = Matrix.CreateTranslation(a - b);
								this.cachedFrame = iframe.CreateTransformedCopy(m);
							}
							else
							{
								this.cachedFrame = iframe;
							}
						}
					}
				}
				return this.cachedFrame;
			}
			set
			{
				// Delegates to SetFrame, which ignores the value, so the frame always stays
				// derived from the original note.
				this.SetFrame(value, null);
			}
		}
		
		/// <summary>
		/// Visibility is inherited from the parent, and there is no special visibility parent.
		/// </summary>
		VisibilityLinkageType IHasLinkedVisibility.LinkedVisibilityType
		{
			get
			{
				return VisibilityLinkageType.InheritFromParent;
			}
		}

		bool IHasLinkedVisibility.HasSpecialVisibilityParent
		{
			get
			{
				return false;
			}
		}
		IHasVisibility IHasLinkedVisibility.SpecialVisibilityParent
		{
			get
			{
				return null;
			}
		}
		
		/// <summary>
		/// Color is taken from the original note, which is null when the note cannot be resolved.
		/// </summary>
		public override IHasColor ColorDeterminant
		{
			get
			{
				return this.OriginalNote;
			}
		}

		public override bool SetColorOnDeterminant
		{
			get
			{
				return false;
			}
		}
		
		public override ILayer Layer
		{
			get
			{
				// No deleted check is made here; when no note resolves, the base layer is used.
				// Assignments are ignored.
				INote originalNote = this.OriginalNote;
				if (originalNote != null)
				{
					return originalNote.Layer;
				}
				return base.Layer;
			}
			set
			{
			}
		}
		
		public override void Backup()
		{
			// Backs up the definition of the original note's master, not this note's own data;
			// nothing happens when there is no master or it is deleted.
			INote note = Occurrence.GetMaster<INote>(this.OriginalNote);
			if (note != null && !((IDeleteStateProvider)note).IsDeleted)
			{
				((IAnnotationDef)note.Definition).Backup();
			}
		}

		public override BoxUV PlaneBox
		{
			get
			{
				this.CheckUpdate();
				if (this.cachedPlaneBox == null)
				{
					IText noteText = this.NoteText;
					// Empty text still gets a square box one text height on each side, placed
					// against the text origin according to the first paragraph's alignment.
					if(noteText != null && noteText.TextLength == 0)
                    {
						double transformToModelScale = this.TransformToModelScale;
						double cenX = transformToModelScale * noteText.Origin.X;
						double cenY = transformToModelScale * noteText.Origin.Y;
						// The default height is 0.0035 scaled to model units; a whole-text font
						// size replaces it when one is set.
						double height = transformToModelScale * 0.0035;
						IFontProperties wholeTextIFontProperties = noteText.WholeTextIFontProperties;
						if (wholeTextIFontProperties != null)
						{
							if(wholeTextIFontProperties.FontSize != null)
                            {
								height = transformToModelScale * ((double)wholeTextIFontProperties.FontSize);
							}
						}
						// For example, with scale 1, origin (0.1, 0.2) and height 0.005, right
						// alignment gives u in [0.095, 0.1], center gives [0.0975, 0.1025] and
						// left gives [0.1, 0.105]; v is [0.2, 0.205] in all three cases.
						if (noteText.Paragraphs[0].Properties.TextAlign == TextAlignType.Right)
						{
							this.cachedPlaneBox = new BoxUV(new Interval(cenX - height, cenX), new Interval(cenY, cenY + height));
						}
						else if (noteText.Paragraphs[0].Properties.TextAlign == TextAlignType.Center)
						{
							this.cachedPlaneBox = new BoxUV(new Interval(cenX - height / 2.0, cenX + height / 2.0), new Interval(cenY, cenY + height));
						}
						else
						{
							this.cachedPlaneBox = new BoxUV(new Interval(cenX, cenX + height), new Interval(cenY, cenY + height));
						}
						return this.cachedPlaneBox.Value;
                    }
					else if (noteText == null)
					{
						// Null text, meaning the original note is missing or deleted, caches an
						// empty box.
						this.cachedPlaneBox = new BoxUV?(BoxUV.Empty);
						return this.cachedPlaneBox.Value;
					}
					// Non-empty text uses the text's own width and height.
					this.cachedPlaneBox = new BoxUV?(BendDimensionNote.GetPlaneBox(this));
				}
				return this.cachedPlaneBox.Value;
			}
		}

		/// <summary>
		/// Scales the text origin and size by the note's to-model scale; note.NoteText is
		/// dereferenced, so it must not be null.
		/// </summary>
		public static BoxUV GetPlaneBox(INote note)
		{
			double transformToModelScale = ((IAnnotation)note).TransformToModelScale;
			IText noteText = note.NoteText;
			double x = transformToModelScale * noteText.Origin.X;
			double y = transformToModelScale * noteText.Origin.Y;
			double width = transformToModelScale * noteText.Width;
			double height = transformToModelScale * noteText.Height;
			return new BoxUV(new Interval(x, x + width), new Interval(y, y + height));
		}
		
		/// <summary>
		/// Ordering applies only against another bend dimension note, compared by the types and ids
		/// of the two original notes. The distances are not used, and 0 is returned for other
		/// targets or for unresolved notes.
		/// </summary>
		public int CompareTo(double myDistanceAway, double myDistanceAlong, SelectionHit other)
		{
			IBendDimensionNote bendDimensionNote = other.TargetEvaluation as IBendDimensionNote;
			if (bendDimensionNote != null)
			{
				INote originalNote = this.OriginalNote;
				if (originalNote != null)
				{
					INote originalNote2 = bendDimensionNote.OriginalNote;
					if (originalNote2 != null)
					{
						return SelectionHit.CompareTypesAndIds(originalNote, originalNote2);
					}
				}
			}
			return 0;
		}

		public override void SetFrame(IFrame frame, double? selectionEps)
		{
		}

		public override bool CanBeRotated
		{
			get
			{
				return false;
			}
		}

		protected IBendDimensionNote IBendDimensionNote
		{
			get
			{
				return this;
			}
		}
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return null;
		}

		/// <summary>
		/// Moniker of the shown note; it is set at construction and used both to resolve the note
		/// and as this note's index.
		/// </summary>
		private readonly IMoniker<INote> fieldType;

		private CachedDataState cachedDataState;

		/// <summary>
		/// Cached frame, cleared by Update; null means not yet computed or not computable.
		/// </summary>
		private IFrame cachedFrame;

		/// <summary>
		/// Cached plane box, cleared by Update; no value means it has not been computed yet.
		/// </summary>
		private BoxUV? cachedPlaneBox;
	}
}
