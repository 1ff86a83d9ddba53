/*
 * Definition of a named surface finish template with parallel arrays of field names and field
 * positions. Serialization zips the two arrays into key/value pairs, and SetObjectData unzips them
 * into arrays of equal length. When merging into another document, GetMergedTemplateId looks in
 * that document's settings for a template with the same name. It reuses that template when fields
 * and positions match; otherwise it appends underscores until a name is free or matches.
 * ShouldMerge and PrepareForMerge use it so that only unmatched templates merge, under the free
 * name found.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class SurfaceFinishTemplateDef : Definition, ISurfaceFinishTemplateDef, ISerializable
	{
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("name", name);
			// Pairs are built per index of fieldNames, so fieldValues needs at least as many
			// entries.
			KeyValuePair<String, SurfaceFinishFieldPosition>[] fields = new KeyValuePair<string, SurfaceFinishFieldPosition>[fieldNames.Length];
			for (int i = 0; i < fieldNames.Length; i++)
			{
				fields[i] = new KeyValuePair<string, SurfaceFinishFieldPosition>(fieldNames[i], fieldValues[i]);
			}
			info.AddValue("fields", fields);
			DeserializationProxy.SetType(info, typeof(SurfaceFinishTemplateDef_v1));
		}

		internal void SetObjectData(SurfaceFinishTemplateDef_v1 data)
		{
			name = data.name;
			// Both arrays are sized from the stored pairs, so after loading they always have equal
			// length.
			fieldNames = new string[data.fields.Length];
			fieldValues = new SurfaceFinishFieldPosition[data.fields.Length];
			for (int i = 0; i < data.fields.Length; i++)
			{
				fieldNames[i] = data.fields[i].Key;
				fieldValues[i] = data.fields[i].Value;
			}
		}

		protected internal SurfaceFinishTemplateDef(IDeserializationProxy proxy) : base(proxy)
		{ }

		string name;
		string[] fieldNames;
		SurfaceFinishFieldPosition[] fieldValues;
		#region Constructors
		public SurfaceFinishTemplateDef(SurfaceFinishTemplateDef other)
			: base(other)
		{
			name = other.name;
			fieldNames = (string[])ArrayHelper.Copy(other.fieldNames);
			fieldValues = (SurfaceFinishFieldPosition[])ArrayHelper.Copy(other.fieldValues);
		}

		public SurfaceFinishTemplateDef(IDocumentSettingsDef parent, string name, string[] fields, SurfaceFinishFieldPosition[] positions)
			: base(parent)
		{
			this.name = name;
			fieldNames = (string[])ArrayHelper.Copy(fields);
			fieldValues = (SurfaceFinishFieldPosition[])ArrayHelper.Copy(positions);
		}
		#endregion

		#region IMergeableDef Members
		protected internal override bool ShouldMerge(IDocument newDoc)
		{
			if (!base.ShouldMerge(newDoc))
				return false;

			string dummy;
			// Merging happens only when the base allows it and no equal template already exists in
			// newDoc, which is when the lookup returns this.
			return GetMergedTemplateId(newDoc, out dummy) == this;
		}

		protected internal override void PrepareForMerge(IDocument newDoc)
		{
			base.PrepareForMerge(newDoc);

			string newName;
			// For example, when "A" in newDoc has different fields and "A_" is free, this template
			// is renamed "A_" before merging.
			if (GetMergedTemplateId(newDoc, out newName) != this)
				return;

			name = newName;
		}
		#endregion

		/// <summary>
		/// Get the template object which should be used to represent this template in the new document.
		/// </summary>
		public ISurfaceFinishTemplateDef GetMergedTemplateId(IDocument newDoc, out string mergedLayerName)
		{
			// The search starts with this template's own name and returns this as soon as a name
			// is unused in newDoc.
			mergedLayerName = name;
			while (true)
			{
				ISurfaceFinishTemplateDef newTemplate = GetTemplate(newDoc, mergedLayerName);
				if (newTemplate == null)
					return this;

				// Names must match in order. Positions match when RightAlign and ForceTail are
				// equal and X and Y are equal lengths within Accuracy's tolerance.
				if (ListHelper.Equals(
					fieldNames, newTemplate.FieldNames) &&
					ListHelper.Equals(fieldValues, newTemplate.FieldValues,
						(a, b) => a.RightAlign == b.RightAlign && a.ForceTail == b.ForceTail && Accuracy.EqualLengths(a.X, b.X) && Accuracy.EqualLengths(a.Y, b.Y)))
					return newTemplate;
				// For example, with "Std" taken by a different template, the next name tried is
				// "Std_", then "Std__".
				mergedLayerName += "_";
			}
		}

		static ISurfaceFinishTemplateDef GetTemplate(IDocument doc, string name)
		{
			// Searches the children of the DocumentSettings.DocSection root and returns the first
			// whose name is exactly equal.
			foreach (ISurfaceFinishTemplateDef def in doc.GetRoot(DocumentSettings.DocSection).GetChildren<ISurfaceFinishTemplateDef>())
			{
				if (def.Name == name)
					return def;
			}
			return null;
		}

		#region ISurfaceFinishTemplateDef members
		/// <summary>
		/// The name of the surface finish template.
		/// </summary>
		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// The list of fields in this surface finish template.
		/// </summary>
		public IList<String> FieldNames
		{
			// The internal array is returned directly, so assigning an element through this list
			// changes the definition.
			get { return fieldNames; }
		}

		/// <summary>
		/// The positions of the fields in this surface finish template.
		/// </summary>
		public IList<SurfaceFinishFieldPosition> FieldValues
		{
			// The internal array is returned directly, so assigning an element through this list
			// changes the definition.
			get { return fieldValues; }
		}

		public new ISurfaceFinishTemplate GetEvaluation(IEvalContext context)
		{
			return (ISurfaceFinishTemplate)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SurfaceFinishTemplate(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new SurfaceFinishTemplateDef(this);
		}
		#endregion
	}
}
