/*
 * Presents a note as seen through a transformed instance. Most properties read and write straight
 * through to the master note. Tab-order neighbours are taken from the original note and wrapped as
 * occurrences in this one's context with GetOccurrence. Moves and sizes are converted by the
 * inverse of TransformFromMaster before reaching the master. Debug output prints this occurrence,
 * then the master indented by two more spaces.
 */
using System.Text;
using System.Collections.Generic;
using OblaLio;
using OblaLio.Geometry;


namespace OblaLio.Annotations
{
	public class NoteOcc : AnnotationOcc, INoteOcc, INote, IAnnotation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IAnnotation>, IHasLayer, IHasVisibility, IHasModifiableMasterVisibility, IHasMasterVisibility, IHasLinkedVisibility, IHasLocking, IHasLineWeight, IHasLinkedColor, IHasColor, IFramedEvaluation, IHasMoniker<IFramedEvaluation>, IHasScaledDetailSettings, IHasDetailSettings<IScaledDetailSettings>, IHasDetailSettings, IHasObjectDetailSettings, IHasDetailSettings<IObjectDetailSettings>, IAnnotationBase, IBounded, IHasMoniker<INote>, IDebugPrint, IDebugToString, IHasAttachmentCurves, IUniqueDatumAnnotation, IOccurrence<INote>, IOccurrence, IHasMoniker<IOccurrence>, IAnnotationOcc, IOccurrence<IAnnotationBase>, IOccurrence<IAnnotation>, ITransformOcc
	{
		public bool ReferenceEditingOnly
		{
			get
			{
				return Master.ReferenceEditingOnly;
			}
		}

		public FlagnoteType FlagnoteType
		{
			get
			{
				return Master.FlagnoteType;
			}
			set
			{
				Master.FlagnoteType = value;
			}
		}

		public MinimumFlagnoteWidth MinimumFlagnoteWidth
		{
			get
			{
				return Master.MinimumFlagnoteWidth;
			}
			set
			{
				Master.MinimumFlagnoteWidth = value;
			}
		}

		public INote PreviousNoteInTabOrder
		{
			get
			{
				// Tab order comes from Original, not Master. A null neighbour is returned as null
				// rather than being passed to GetOccurrence.
				INote previousNoteInTabOrder = Original.PreviousNoteInTabOrder;
				if (previousNoteInTabOrder == null)
				{
					return null;
				}
				return GetOccurrence<INote>(previousNoteInTabOrder);
			}
		}

		public INote NextNoteInTabOrder
		{
			get
			{
				// Mirrors PreviousNoteInTabOrder: a null neighbour stays null, and any other is
				// wrapped in this occurrence's context.
				INote nextNoteInTabOrder = Original.NextNoteInTabOrder;
				if (nextNoteInTabOrder == null)
				{
					return null;
				}
				return GetOccurrence<INote>(nextNoteInTabOrder);
			}
		}

		public Fonts.GdtStandard GdtStandard
		{
			get
			{
				return Master.GdtStandard;
			}
		}

		public CircularTextType CircularTextType
		{
			get
			{
				return Master.CircularTextType;
			}
			set
			{
				Master.CircularTextType = value;
			}
		}

		public double CircularTextRadius
		{
			get
			{
				return Master.CircularTextRadius;
			}
			set
			{
				Master.CircularTextRadius = value;
			}
		}

		public bool Stacked
		{
			get
			{
				return Master.Stacked;
			}
			set
			{
				Master.Stacked = value;
			}
		}

		public IText NoteText
		{
			get
			{
				return Master.NoteText;
			}
			set
			{
				Master.NoteText = value;
			}
		}

		public void MoveAndSetSize(Vector trans, TextControlHandle textControlHandle, double width, double height)
		{
			// The arguments are in this occurrence's space. The inverse of TransformFromMaster
			// carries the translation, width and height back into the master's space before the
			// master applies them.
			Matrix invTrans = base.TransformFromMaster.Inverse;
			Master.MoveAndSetSize(invTrans * trans, textControlHandle, invTrans * width, invTrans * height);
		}

		public bool IsDatumSymbol
		{
			get
			{
				return Master.IsDatumSymbol;
			}
		}

		public bool IsBalloon
		{
			get
			{
				return Master.IsBalloon;
			}
		}

		public bool IsGeometricTolerance
		{
			get
			{
				return Master.IsGeometricTolerance;
			}
		}

		public void DebugDump(StringBuilder sb, string label, string prefix)
		{
			if (prefix == null)
			{
				prefix = string.Empty;
			}
			// A null label is treated as empty.
			if (label == null)
			{
				label = string.Empty;
			}
			sb.Append(prefix);
			if (!string.IsNullOrEmpty(label))
			{
				sb.Append(label);
			}
			// The first line is prefix, label, ToString() and a colon. The master is then dumped
			// under the label "Master: " with two extra spaces of indent.
			sb.Append(this.ToString());
			sb.Append(": ");
			sb.AppendLine();
			((IDebugPrint)Master).DebugDump(sb, "Master: ", prefix + "  ");
		}

		public string DebugToString()
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Empty label and prefix give a dump whose first line has no indent.
			this.DebugDump(stringBuilder, string.Empty, string.Empty);
			return stringBuilder.ToString();
		}

		public void DebugWrite()
		{
		}

		public NoteOcc(ITransformInstance instance, INote original) : base(instance, original)
		{
		}

		public new INote Original
		{
			get
			{
				// The cast goes through object so it compiles whatever the base property's
				// declared type is. It throws if the value is not an INote.
				return (INote)(object)base.Original;
			}
		}

		public new INote Master
		{
			get
			{
				return (INote)(object)base.Master;
			}
		}

		public IMoniker<INote> GetTargetMoniker(IEvalContext sourceContext)
		{
			return GetMoniker<INote>(sourceContext);
		}

		/// <summary>
		/// Built for this occurrence's own context, whereas GetTargetMoniker uses the context the
		/// caller passes in.
		/// </summary>
		public IMoniker<INote> Moniker
		{
			get
			{
				return GetMoniker<INote>(base.Context);
			}
		}

		public new INoteDef Definition
		{
			get
			{
				return (INoteDef)(object)base.Definition;
			}
		}

		public override IOccurrence CreateOccurrence(IInstance instance)
		{
			// The new occurrence takes this occurrence, not its master, as its original note.
			return new NoteOcc((ITransformInstance)(object)instance, this);
		}

		public IList<ITrimmedCurve> AttachmentCurves
		{
			get
			{
				// Attachment curves come from the master as they are, with no transform applied
				// here.
				return ((IHasAttachmentCurves)Master).AttachmentCurves;
			}
		}
	}

}
