using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using OblaLio.Collections;
using OblaLio.Numeric;


namespace OblaLio.Annotations
{
	/// <summary>
	/// Entry to store/retrieve text reference.
	/// </summary>
	[System.Serializable]
	public class StandardFieldTextReference : FieldTextReference, IStandardFieldTextReference
	{
		#region Fields

		private ExtensibleEnum<StandardFieldName> fieldName;
		#endregion

		#region Constructor/Destructor

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public StandardFieldTextReference()
			: base()
		{
		}

		/// <summary>
		/// Construct a field for the specified standard field name.
		/// </summary>
		public StandardFieldTextReference(StandardFieldName fieldName)
		{
			this.fieldName = fieldName;
		}

		/// <summary>
		/// Construct an object field within an existing field.
		/// </summary>
		public StandardFieldTextReference(IStandardFieldTextReference owner)
			: base(owner)
		{
			this.fieldName = owner.FieldName;
		}

		/// <summary>
		/// Copy constructor.  Used by CreateCopy.
		/// </summary>
		/// <param name="other">The object reference to copy.</param>
		/// <param name="parent">New parent.</param>
		protected StandardFieldTextReference(StandardFieldTextReference other, IReferenceTextRun parent)
			: base(other, parent)
		{
			this.fieldName = other.fieldName;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Indicate whether the user can elibit an edit mode that would allow they to override the
		/// value of the field.
		/// </summary>
		public override bool EditTextEnabled { get { return false; } }
		#endregion

		#region IFieldTextReference
		/// <summary>
		/// Gets the Field Name for this property
		/// </summary>
		public StandardFieldName FieldName
		{
			get
			{
				// An unrecognised stored value reads back as the enum default.
				return this.fieldName.HasUnknownValue ? default(StandardFieldName) : (StandardFieldName)this.fieldName;
			}
			set
			{
				this.fieldName = value;
			}
		}

		private bool GetRawValueAndReference(out IEvaluation reference, out Object rawValue)
		{
			IEvaluation eval = this.ParentEvaluation;
			string strValue;
			var result = StandardFieldNameHelper.GetRawValueAndReference(eval, this.fieldName, out reference, out strValue);
			// The helper's value is always exposed as a string.
			rawValue = strValue;
			return result;
		}

		/// <summary>
		/// Gets the raw value of the field not formatted
		/// to user's display preferences
		/// </summary>
		public override object RawValue
		{
			get
			{
				IEvaluation reference;
				Object rawValue;
				GetRawValueAndReference(out reference, out rawValue);
				return rawValue;
			}
			set
			{
			}
		}

		/// <summary>
		/// Create a copy of this text reference.
		/// </summary>
		public override ITextReference CreateCopy(IReferenceTextRun parent)
		{
			return new StandardFieldTextReference(this, parent);
		}

		/// <summary>
		/// Compare this field with <paramref name="other"/>.
		/// </summary>
		public override bool Compare(IFieldTextReference other)
		{
			if (!base.Compare(other))
				return false;

			var o = other as StandardFieldTextReference;
			if (o == null)
				return false;

			return o.fieldName == fieldName;
		}

		#region TextReference overrides
		/// <summary>
		/// Get a list of all Evaluations that are determinants of this reference.
		/// </summary>
		public override ICollection<IEvaluation> Determinants
		{
			get
			{
				IEvaluation reference;
				object rawValue;
				// A failed lookup or a value with no source object leaves the field with no
				// dependencies.
				if (!GetRawValueAndReference(out reference, out rawValue) || reference == null)
					return EmptyCollection<IEvaluation>.Default;
				return CollectionHelper.Collection<IEvaluation>(reference);
			}
		}
		#endregion
		#endregion

		#region Debugging

		/// <summary>
		/// Debug info for this instance.
		/// </summary>
		public override void DebugDump(StringBuilder sb, string label, string prefix)
		{
			base.DebugDump(sb, label, prefix);

			sb.Append(", fieldName=");
			sb.Append(this.fieldName);
		}
		#endregion
	}
}
