/*
 * Snapshots a custom object as its type string plus an array of typed fields built from the
 * object's ValidationData, and compares two such snapshots. FieldFactory turns each key/value pair
 * into a field and drops the pairs for which it returns null. The XmlArrayItem attributes give
 * each field class its own XML element, so the mixed array can be written and read back. Compare
 * visits the field names of both wrappers, grades each field mismatch Secondary, and may ask a
 * field to validate itself against its counterpart using a live Subject. PropertyNames and
 * TryGetPropertyValue expose each field as an extra named property.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace OblaLio.Commands
{
	#region CustomObjectValidationWrapper

	[Serializable]
	public class CustomObjectValidationWrapper : ValidationWrapper
	{
		private string type;
		private CustomObjectField[] fields;

		/// <summary>
		/// Exposed as "Name" for validation and XML, but Compare reports a mismatch of this value
		/// as "Type".
		/// </summary>
		[ValidationProperty]
		public string Name
		{
			get { return type; }
			set { type = value; }
		}

		/// <summary>
		/// XmlSerializer picks the element name from the runtime class of each array entry. A field
		/// whose class is not listed here cannot be written.
		/// </summary>
		[XmlArrayItem(ElementName = "Array", Type = typeof(CustomObjectArrayField))]
		[XmlArrayItem(ElementName = "Object", Type = typeof(CustomObjectFieldFallback))]
		[XmlArrayItem(ElementName = "Point", Type = typeof(CustomObjectField<Geometry.Point3D>))]
		[XmlArrayItem(ElementName = "Color", Type = typeof(CustomObjectField<Color>))]
		[XmlArrayItem(ElementName = "Double", Type = typeof(CustomObjectField<double>))]
		[XmlArrayItem(ElementName = "Int", Type = typeof(CustomObjectField<int>))]
		[XmlArrayItem(ElementName = "String", Type = typeof(CustomObjectField<string>))]
		public CustomObjectField[] Fields
		{
			get { return fields; }
			set { fields = value; }
		}

		public CustomObjectValidationWrapper()
		{
		}

		public CustomObjectValidationWrapper(ICustomObject customObject)
			: base(customObject)
		{
			type = customObject.Type;

			List<CustomObjectField> tempFields = new List<CustomObjectField>();

			foreach (KeyValuePair<string, object> validationDataPair in customObject.ValidationData)
			{
				// The factory may return null for a pair; such pairs are skipped. The kept fields
				// follow the enumeration order of ValidationData.
				CustomObjectField field = FieldFactory.Create(validationDataPair.Key, validationDataPair.Value);
				if (field != null)
				{
					tempFields.Add(field);
				}
			}

			fields = tempFields.ToArray();
		}

		public override string Label
		{
			get { return Properties.Resources.ValidationCustomObjectLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationCustomObjectsLabel; }
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			CustomObjectValidationWrapper otherCustomObjectWrapper = otherWrapper as CustomObjectValidationWrapper;
			if (otherCustomObjectWrapper == null)
			{
				throw new NotPossibleException();
			}

			MatchResult result = new MatchResult();

			if (type != otherCustomObjectWrapper.type)
			{
				result.AddDifference("Type", PropertyDifference.Type.Primary);
			}

			// Gathers names from both wrappers, so a field that exists on only one side is still
			// visited below.
			Collections.Set<string> allFieldNames = new Collections.Set<string>();
			foreach (CustomObjectValidationWrapper wrapper in Collections.Walk.Over(this, otherCustomObjectWrapper))
			{
				foreach (CustomObjectField field in wrapper.fields)
				{
					allFieldNames.Add(field.Name);
				}
			}

			// Null when the other Subject is not an ICustomObject.
			ICustomObject otherObject = otherCustomObjectWrapper.Subject as ICustomObject;

			foreach (string fieldName in allFieldNames)
			{
				CustomObjectField thisField = GetField(fieldName);
				CustomObjectField otherField = otherCustomObjectWrapper.GetField(fieldName);

				if (thisField != null && otherField != null)
				{
					// A field with the same name but a different class, for example an "Int" field
					// against a "Double" field, is reported without comparing its values.
					if (thisField.GetType() != otherField.GetType())
					{
						result.AddDifference(thisField.Name, PropertyDifference.Type.Secondary);
						continue;
					}
					ICustomObject thisObject = Subject as ICustomObject;
					// Validation runs on this side's field when this Subject is set, or else on
					// the other side's field when only the other Subject is set. When neither
					// wrapper has a Subject, matching field pairs add no difference.
					if(Subject != null)
					{
						if (!thisField.Validate(thisObject, otherField))
						{
							result.AddDifference(thisField.Name, PropertyDifference.Type.Secondary);
						}
					}
					else if(otherCustomObjectWrapper.Subject != null)
					{
						if (!otherField.Validate(otherObject, thisField))
						{
							result.AddDifference(thisField.Name, PropertyDifference.Type.Secondary);
						}
					}
					continue;
				}
				else if (thisField != null)
				{
					// A field present only on this side counts as a Secondary difference. A field
					// present only on the other side reaches neither branch and adds nothing.
					result.AddDifference(thisField.Name, PropertyDifference.Type.Secondary);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the base property names followed by each field name in array order. Duplicate
		/// names are not filtered.
		/// </summary>
		public override ICollection<string> PropertyNames
		{
			get 
			{
				List<string> all = new List<string>(base.PropertyNames);

				foreach (CustomObjectField @field in fields)
				{
					all.Add(@field.Name);
				}

				return all; 
			}
		}

		/// <summary>
		/// Fields are searched first, so a field whose name matches a real property hides that
		/// property. A match returns the field's DisplayValue.
		/// </summary>
		public override bool TryGetPropertyValue(string propertyName, out object value)
		{
			foreach (CustomObjectField field in fields)
			{
				if (field.Name == propertyName)
				{
					value = field.DisplayValue;
					return true;
				}
			}

			// When no field matches, the lookup falls back to TypeHelper, and then reports failure
			// through TryGetHelper.
			if (TypeHelper.TryGetPropertyValue(this, propertyName, out value))
			{
				return true;
			}
			return TryGetHelper.Failed(out value);
		}

		/// <summary>
		/// Returns the first field with the given name, or null when there is none. It reads
		/// Fields, so the array must not be null.
		/// </summary>
		private CustomObjectField GetField(string name)
		{
			return this.Fields.FirstOrDefault(field => field.Name == name);
		}
	}

	#endregion
}
