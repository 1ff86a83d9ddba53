using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using OblaLio.Collections;
using OblaLio.Numeric;


namespace OblaLio.Annotations
{
	/// <summary>
	/// Entry to store/retrieve text reference.
	/// </summary>
	[System.Serializable]
	public class FormulaFieldTextReference : FieldTextReference, IFormulaFieldTextReference
	{
		#region Fields

		private string formula;
		private IFieldTextReference[] embeddedFields;
		#endregion
		#region Constructor/Destructor

		/// <summary>
		/// Empty constructor.
		/// </summary>
		public FormulaFieldTextReference()
			: base()
		{

		}

		/// <summary>
		/// Construct a Formula field within an exisiting field
		/// </summary>
		public FormulaFieldTextReference(IFieldTextReference owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Copy constructor.  Used by CreateCopy.
		/// </summary>
		/// <param name="other">The object reference to copy.</param>
		/// <param name="parent">New parent.</param>
		protected FormulaFieldTextReference(FormulaFieldTextReference other, IReferenceTextRun parent)
			: base(other, parent)
		{
			this.formula = other.formula;
			if (other.embeddedFields != null)
			{
				var fields = other.embeddedFields.Create();
				foreach (var field in fields)
					field.Owner = this;
				this.embeddedFields = fields.ToArray();
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Indicate whether the user can elibit an edit mode that would allow they to override the
		/// value of the field.
		/// </summary>
		public override bool EditTextEnabled
		{
			get { return false; }
		}

		/// <summary>
		/// Gets the string representation of the raw value of the field.
		/// </summary>
		public string Formula
		{
			// Whitespace around the formula is ignored, so comparisons do not depend on the
			// trailing newline that each insert adds.
			get { return this.formula == null ? "" : this.formula.Trim(); }
		}

		/// <summary>
		/// Gets ReferenceFields referred to in the Formula
		/// </summary>
		public ICollection<IFieldTextReference> ReferenceFields
		{
			get
			{
				if (this.embeddedFields == null)
					return EmptyCollection<IFieldTextReference>.Default;
				for (int i = 0; i < embeddedFields.Length; i++)
				{
					// If the field reference could be out of date, refresh it's value
					this.embeddedFields[i].Owner = this;
				}
				return this.embeddedFields.Create();
			}
		}

		/// <summary>
		/// Inserts the specified string at the end of the formula.
		/// </summary>
		/// <param name="str">String to insert at end of the formula</param>
		public void InsertString(string str)
		{
			// Each part ends with a newline, the token separator used by GetEvaluatedValue.
			formula += str + "\n";
		}

		private void AddReference(IFieldTextReference reference)
		{
			var list = new List<IFieldTextReference>();
			if (embeddedFields != null)
				list.AddRange(embeddedFields);

			// A reference is stored only once; adding it again leaves the list as it is.
			if (list.Contains(reference))
				return;

			list.Add(reference);

			//Set Owner for the new FormulaReference to get the Context
			reference.Owner = this;

			this.embeddedFields = list.ToArray();
		}

		/// <summary>
		/// Inserts the fieldindex at the end of the formula.
		/// </summary>
		/// <param name = "field"> Field reference to insert </param>
		public void InsertField(IFieldTextReference field)
		{
			if (field == this)
				return;
			// The token number is the slot of an already stored reference, or else the current
			// array length, which is the slot AddReference will give a new reference.
			int index = this.embeddedFields == null ? -1 : Array.IndexOf(this.embeddedFields, field);
			if (index < 0)
				index = this.embeddedFields == null ? 0 : this.embeddedFields.Length;
			this.formula += @"<%field" + index + @"%>" + "\n";
			// Adding the field reference afterwards so that the adding of the field reference can be undone independently.
			AddReference(field);
		}

		/// <summary>
		/// Returns the calculated double vaue of the formula entry.
		/// </summary>
		public double GetEvaluatedValue()
		{
			var formulaString = this.formula ?? string.Empty;
			var splitter = new Regex(@"\n");
			var strRes = string.Empty;
			var quoteTokens = splitter.Split(formulaString);
			var fieldTokenRegex = new Regex(@"<%field([0-9]+)%>");

			for (int i = 0; i < quoteTokens.Length; i++)
			{
				// A line counts as a field token only when the whole line is one token; other text
				// is passed on unchanged.
				if (quoteTokens[i].StartsWith("<%field") && quoteTokens[i].EndsWith("%>"))
				{
					int index = int.Parse(fieldTokenRegex.Split(quoteTokens[i])[1]);
					var fieldText = string.Empty;
					// An index with no stored field adds empty text instead of throwing.
					if (embeddedFields != null && embeddedFields.Length > index)
					{
						embeddedFields[index].Owner = this;
						fieldText = embeddedFields[index].Value;
					}
					strRes += fieldText;
				}
				else
				{
					strRes += quoteTokens[i];
				}
			}
			// Field values are spliced in as text before parsing, so each field must give text the
			// expression parser can read.
			return new ExpressionParser().Parse(strRes).Value;
		}
		#endregion

		#region IFieldTextReference
		/// <summary>
		/// Get or set the raw value of the field not formatted to the user's display preferences.
		/// </summary>
		public override object RawValue
		{
			get
			{
				double value = 0;
				try
				{
					value = GetEvaluatedValue();
					if (Context != null)
					{
						IEvaluation eval = this.ParentEvaluation;
						var units = eval?.GetUnits() ?? DocumentUnitHelper.GetUnits(this.Context);
						value = Math.Round(value, units.LengthProperties.DecimalPlaces);
					}
				}
				catch (Exception)
				{ }
				return value;
			}
			set
			{
			}
		}

		#endregion
		/// <summary>
		/// Sets the the formula and uses the object fields in the list of objects
		/// to set the correct field in the formula
		/// </summary>
		public void MakeFromParts(ICollection<object> parts)
		{
			formula = string.Empty;
			// Clearing the references first keeps the token numbers starting from 0 and in step
			// with the array.
			embeddedFields = null;

			foreach (var p in parts)
			{
				string str = p as string;
				if (str != null)
					InsertString(str);

				var fieldRef = p as IFieldTextReference;
				if (fieldRef != null)
					InsertField(fieldRef);
			}
		}

		/// <summary>
		/// Create a copy of this text reference.
		/// </summary>
		public override ITextReference CreateCopy(IReferenceTextRun parent)
		{
			return new FormulaFieldTextReference(this, parent);
		}

		/// <summary>
		/// Compare this field with <paramref name="other"/>.
		/// </summary>
		public override bool Compare(IFieldTextReference other)
		{
			if (!base.Compare(other))
				return false;

			var o = other as IFormulaFieldTextReference;
			if (o.Formula != Formula)
				return false;
			if (this.embeddedFields == null && o.ReferenceFields.Count != 0)
				return false;
			if (this.embeddedFields == null && o.ReferenceFields.Count != 0 ||
				this.embeddedFields != null && o.ReferenceFields.Count != this.embeddedFields.Length)
				return false;
			var i = 0;
			foreach (var fieldRef in o.ReferenceFields)
			{
				// Fields are matched by position, since the token numbers in the formula refer to
				// positions.
				if (!fieldRef.Compare(this.embeddedFields[i++]))
					return false;
			}
			return true;
		}

		#region TextReference overrides
		/// <summary>
		/// Get a list of all Evaluations that are determinants of this reference.
		/// </summary>
		public override ICollection<IEvaluation> Determinants
		{
			get
			{
				if (embeddedFields == null)
					return EmptyCollection<IEvaluation>.Default;

				var evals = new List<IEvaluation>();
				var fields = embeddedFields.Create();
				foreach (var f in fields)
				{
					// The owner is set on copies so determinants are worked out through this
					// formula's context.
					f.Owner = this;
					evals.AddRange(f.Determinants);
				}
				return evals;
			}
		}
		#endregion

		#region Debugging

		/// <summary>
		/// Debug info for this instance.
		/// </summary>
		public override void DebugDump(StringBuilder sb, string label, string prefix)
		{
			base.DebugDump(sb, label, prefix);

			if (!string.IsNullOrEmpty(this.formula))
			{
				sb.Append(", formula=");
				sb.Append(this.formula);
			}
		}
		#endregion
	}
}
