/*
 * Builds the display text for a reference to a datum target point and writes it into the first run
 * of the parent's local text. UpdateText first checks that updates are enabled, that a reference
 * and a parent exist, and that the reference is an IDatumTargetPoint, setting Broken and returning
 * early when any of those checks fails. The Tag then chooses the text: the upper tag gives the
 * target's size and the lower tag gives its name, which is also kept for LastDatumTargetName.
 */
using OblaLio.Annotations;
using OblaLio.Numeric;
using System;
using System.Collections.Generic;

namespace OblaLio
{
	[Serializable]
	public class DatumTargetPointTextReference : TextReference
	{
		/// <summary>
		/// Not serialized, so after deserialization or copying it is empty until UpdateText runs
		/// with the lower tag and a non-empty name.
		/// </summary>
		[NonSerialized] private string lastDatumTargetName = string.Empty;

		public DatumTargetPointTextReference()
		{
		}

		public DatumTargetPointTextReference(IDatumTargetPoint reference)
		: base(reference)
		{}

		public DatumTargetPointTextReference(IDatumTargetPoint reference, string tag)
			: base(reference, tag)
		{}

		public DatumTargetPointTextReference(TextReference other, IReferenceTextRun parent)
			: base(other, parent)
		{}

		/// <summary>
		/// The copy goes through the base copy constructor, so lastDatumTargetName starts empty in
		/// the new object.
		/// </summary>
		public override ITextReference CreateCopy(IReferenceTextRun parent)
		{
			return new DatumTargetPointTextReference(this, parent);
		}

		public override bool SingleLine
		{
			get { return true; }
		}

		public static readonly string MultiplierCharacter = "x";

		public override void UpdateText()
		{
			// When updates are disabled, both the run text and the Broken flag keep their previous
			// values.
			if(!UpdateEnabled)
				return;

			IEvaluation reference = base.Reference;
			if (reference == null)
			{
				Broken = true;
				return;
			}

			if (base.parent == null)
			{
				Broken = true;
				return;
			}

			IDatumTargetPoint datumTargetPoint = reference as IDatumTargetPoint;
			if(datumTargetPoint == null)
			{
				Broken = true;
				return;
			}

			// The text always goes into the first run of the first paragraph.
			IRegularTextRun run = base.parent.LocalText.Paragraphs[0].Runs[0] as IRegularTextRun;
			// The single space is the fallback for an unknown point type, an empty name under the
			// lower tag, or any other tag.
			string textToUpdateWith = " ";
			IUnits lengthUnits, angleUnits;
			DimensionTextHelper.GetDimensionDisplayUnits(null, ParentEvaluation, out lengthUnits, out angleUnits);

			if (Tag == DatumTargetTextReference.IdTagUpper)
			{
				// A circular target shows its diameter, so a radius of 5 is formatted as 10 after
				// the dimension prefix.
				if (datumTargetPoint.DatumTargetPointType == DatumTargetPointType.Circular)
				{                    
					textToUpdateWith = DimensionPrefixTextReference.DimensionString + Length.Format(datumTargetPoint.Radius * 2, lengthUnits, isLinear: true);
				}
				else if (datumTargetPoint.DatumTargetPointType == DatumTargetPointType.Rectangular)
				{
					// A rectangular target shows width, then the multiplier, then height: width 20
					// and height 10 give 20x10 in the display length units.
					textToUpdateWith = Length.Format(datumTargetPoint.Width, lengthUnits, isLinear: true) + MultiplierCharacter + Length.Format(datumTargetPoint.Height, lengthUnits, isLinear: true);
				}
			}
			else if (Tag == DatumTargetTextReference.IdTagLower && !string.IsNullOrEmpty(datumTargetPoint.Name))
			{
				// The chained assignment remembers the name only when it is actually shown.
				textToUpdateWith = lastDatumTargetName = datumTargetPoint.Name;
			}

			run.Text = textToUpdateWith;
			// Broken is cleared only after the run text has been written.
			Broken = false;

		}

		public override void OnUpdateEnabled(bool enabled)
		{
		}

		public override bool EditTextEnabled
		{
			get
			{
				return false;
			}
		}

		public override ICollection<IEvaluation> Determinants
		{
			get
			{
				return base.Determinants;
			}
		}

		public string LastDatumTargetName { get { return lastDatumTargetName; } }
	}
}
