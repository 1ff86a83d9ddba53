/*
 * Snapshots a note's text origin, text length, flag-note type, colour and layer name for
 * validation, and compares two snapshots. The live-note constructor reads the text data from the
 * note's text object and the name from its layer. Compare ranks text and placement changes as
 * primary differences and colour or layer changes as secondary ones.
 */
using System;
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	[Serializable]
	public class NoteValidationWrapper : ValidationWrapper
	{
		private Point3D origin;

		private int textLength;

		private FlagnoteType flagnoteType;

		private System.Drawing.Color color;

		private string layerName;

		[ValidationProperty]
		public string Origin
		{
			get
			{
				return StringHelper.ConvertToInvariantString(origin);
			}
			set
			{
				origin = value.ConvertFromInvariantStringTo<Point3D>();
			}
		}

		public int TextLength
		{
			get
			{
				return textLength;
			}
			set
			{
				textLength = value;
			}
		}

		public FlagnoteType FlagnoteType
		{
			get
			{
				return flagnoteType;
			}
			set
			{
				flagnoteType = value;
			}
		}

		[ValidationProperty]
		public string Color
		{
			get
			{
				return StringHelper.ConvertToInvariantString(color);
			}
			set
			{
				color = value.ConvertFromInvariantStringTo<System.Drawing.Color>();
			}
		}

		[ValidationProperty]
		public string LayerName
		{
			get
			{
				return layerName;
			}
			set
			{
				layerName = value;
			}
		}

		public NoteValidationWrapper()
		{
		}

		public NoteValidationWrapper(INote note)
			: base(note)
		{
			// All text values come from NoteText, so the note must have one before a snapshot is
			// taken.
			origin = note.NoteText.Origin;
			textLength = note.NoteText.TextLength;
			flagnoteType = note.FlagnoteType;
			color = note.GetColor();
			// Layer is dereferenced directly, so the note needs a layer to be wrapped.
			layerName = note.Layer.Name;
		}

		public override string Label
		{
			get
			{
				return Resources.ValidationNoteLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationNotesLabel;
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			NoteValidationWrapper wrapper = otherWrapper as NoteValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			// Text length is compared as an exact integer, with no tolerance.
			if (textLength != wrapper.textLength)
			{
				matchResult.AddDifference("TextLength", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(origin, wrapper.origin))
			{
				matchResult.AddDifference("Origin", PropertyDifference.Type.Primary);
			}
			if (flagnoteType != wrapper.flagnoteType)
			{
				matchResult.AddDifference("FlagnoteType", PropertyDifference.Type.Primary);
			}
			if (!EqualColors(color, wrapper.color))
			{
				matchResult.AddDifference("Color", PropertyDifference.Type.Secondary);
			}
			// Layer names use string equality, which is ordinal and case-sensitive; two null names
			// count as equal.
			if (layerName != wrapper.layerName)
			{
				matchResult.AddDifference("LayerName", PropertyDifference.Type.Secondary);
			}
			return matchResult;
		}
	}
}
