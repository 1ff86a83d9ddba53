/*
 * Provides the single implicit note owned by a hole table and the moniker that finds it again. The
 * moniker stores the parent table's moniker and an index, but resolves by returning the parent's
 * Note whatever the index is, and the note always reports index 0. The note keeps its own text,
 * which can be locked against replacement. Its frame is derived from the text origin placed within
 * the table's model transforms.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	#region HoleTableNoteMoniker

	[Serializable]
	internal class HoleTableNoteMoniker<TEvaluation> :
		ImplicitEvalMonikerBase<IHoleTable, int, TEvaluation>
		where TEvaluation : class, IEvaluation
	{
		public HoleTableNoteMoniker()
		{
		}

		public HoleTableNoteMoniker(HoleTableNote note)
			: base(note)
		{
		}

		public HoleTableNoteMoniker(IMoniker<IHoleTable> parentMoniker, int index)
			: base(parentMoniker, index)
		{
		}

		/// <summary>
		/// The note exists whenever its table does, so resolvability is delegated entirely to the
		/// parent moniker.
		/// </summary>
		public override bool IsDirectlyResolvable(IDocument doc, IDefinition def)
		{
			return ParentMoniker.IsResolvable(doc, def);
		}

		/// <summary>
		/// Keeps the same parent and index, so only the evaluation type changes.
		/// </summary>
		public override IMoniker<TOtherEvaluation> ConvertToTypedMoniker<TOtherEvaluation>()
		{
			return new HoleTableNoteMoniker<TOtherEvaluation>(ParentMoniker, Index);
		}

		/// <summary>
		/// The index is ignored because a table has exactly one note.
		/// </summary>
		protected override IEvaluation GetObjectFromParent(IHoleTable parent, int index)
		{
			return parent.Note;
		}
	}

	#endregion

	#region HoleTableNote

	internal class HoleTableNote : ImplicitChildNote<IHoleTableNote, IHoleTable>, IHoleTableNote, IHasImplicitEvalIndex<int>, IHasImplicitEvalIndex
	{
		public HoleTableNote(IHoleTable parent)
			: base(parent) { }

		protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
		{
			return new HoleTableNoteMoniker<TEvaluation>(this);
		}

		#region IHoleTableNote Members

		protected IHoleTableNote IHoleTableNote
		{
			get { return this; }
		}

		public IHoleTable Parent
		{
			get { return base.Parent; }
		}

		public bool LockText
		{
			get
			{
				return lockText;
			}
			set
			{
				lockText = value;
			}
		}

		#endregion

		public int ImplicitEvalIndex
		{
			get
			{
				return 0;
			}
		}

		/// <summary>
		/// While LockText is true, assignments are silently discarded and the current text is kept.
		/// </summary>
		public override IText NoteText
		{
			get
			{
				return label;
			}
			set
			{
				if (lockText)
				{
					return;
				}
				label = value;
			}
		}

		/// <summary>
		/// The note is excluded from tab navigation in both directions.
		/// </summary>
		public override INote PreviousNoteInTabOrder
		{
			get { return null; }
		}

		public override INote NextNoteInTabOrder
		{
			get { return null; }
		}

		/// <summary>
		/// Does nothing, so assigning Frame has no effect and the frame stays derived from the text
		/// origin.
		/// </summary>
		public override void SetFrame(IFrame frame, double? selectionEps)
		{
		}

		public override IFrame Frame
		{
			get
			{
				// With no text there is no origin to place the note, so the world frame is
				// returned.
				if (label == null)
				{
					return OblaLio.Geometry.Frame.World;
				}
				IHoleTable holeTable = Parent;
				IFrame parentFrame = ((IAnnotation) holeTable).Frame;
				Point3D origin = label.Origin;
				// The translation by the text origin is sandwiched between the table's model
				// transforms, which places the note relative to the table.
				Matrix labelTransform = ((IAnnotation) holeTable).TransformFromModel * Matrix.CreateTranslation(new Vector(origin.X, origin.Y, origin.Z)) * ((IAnnotation) holeTable).TransformToModel;
				return new Frame(parentFrame, labelTransform);
			}
			set
			{
				SetFrame(value, null);
			}
		}

		public override bool CanBeRotated
		{
			get
			{
				return false;
			}
		}

		public AnchorPosition AnchorPosition
		{
			get { return AnchorPosition.Center; }
			// Assignments are ignored, so the anchor always stays Center.
			set {  }
		}

		/// <summary>
		/// Relays the text out first, then updates the parent table so it can react to the new text
		/// size; nothing happens when there is no text.
		/// </summary>
		public void Update()
		{
			if (NoteText != null)
			{
				NoteText.UpdateLayout();
				Parent.Update();
			}
		}

		/// <summary>
		/// The instance must be an ITransformInstance, otherwise the cast throws.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{
			return new HoleTableNoteOcc((ITransformInstance) instance, this);
		}

		#region Private stuff

		IComparable IHasImplicitEvalIndex.ImplicitEvalIndex
		{
			get { return ImplicitEvalIndex; }
		}

		private IText label;
		/// <summary>
		/// Starts false, so text can be set until LockText is turned on.
		/// </summary>
		private bool lockText;
		#endregion
	}

	#endregion
}
