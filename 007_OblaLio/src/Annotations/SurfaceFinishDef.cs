using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{
	/// <summary>
	///   Represents a definition of a surface finish annotation.
	///   Defines a dictionary of texts keyed by the field types of the surface finish template.
	/// </summary>
	[Serializable]
	public class SurfaceFinishDef : AnnotationDef, ISerializable, ISurfaceFinishDef
	{
		#region SETUP

		#region CONSTRUCTOR

		/// <summary>
		/// Internal constructor for serialization only
		/// </summary>
		protected internal SurfaceFinishDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		///   Writes the state of the object to the serialization stream.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		/// <exclude />
		public new void GetObjectData(
			SerializationInfo info,
			StreamingContext context)
		{
			//allow the inherited class of annotationdef carry out its serialization first
			base.GetObjectData(info, context);

			//add public properties
			info.AddValue("materialRemovalAllowance", this.materialRemovalAllowance);
			// Font size is written as it is stored, so a stored zero stays zero and the default is
			// only substituted by the FontSize getter after loading.
			info.AddValue("fontSize", this.fontSize);
			info.AddValue("allAroundSymbol", this.allAroundSymbol);

			//add protected properties
			info.AddValue("templateMoniker", this.templateMoniker);
			// The fields are saved as an array of key/value pairs rather than as the dictionary
			// itself, and SetObjectData adds them back one at a time.
			var arr = new KeyValuePair<string, Text>[this.fields.Count];
			((ICollection<KeyValuePair<string, Text>>)this.fields).CopyTo(arr, 0);
			info.AddValue("fields", arr);
			info.AddValue("lineWeight", this.lineWeight);

			//set the data type of the serialization
			DeserializationProxy.SetType(info, typeof(SurfaceFinishDef_v1));
		}

		/// <summary>
		/// Restores the state saved by GetObjectData. The fields are added to the current
		/// dictionary, so a key that is already present makes Dictionary.Add throw.
		/// </summary>
		internal void SetObjectData(SurfaceFinishDef_v1 data)
		{
			this.materialRemovalAllowance = data.materialRemovalAllowance;
			this.fontSize = data.fontSize;
			this.allAroundSymbol = data.allAroundSymbol;
			this.templateMoniker = data.templateMoniker;
			foreach (var kvp in data.fields)
			{
				this.fields.Add(kvp.Key, kvp.Value);
			}
			// Layout is not updated here. The justRetrieved flag makes the first FontSize read run
			// UpdateAnnotationLayout once.
			this.lineWeight = data.lineWeight;

			// We need to update the layout after setting up the fields.
			// However, we'll defer that until later since we are doing it upon
			// deserialization for performance purposes
			this.justRetrieved = true;
		}

		void SetTextParents()
		{
			foreach (var p in this.fields)
			{
				Text text = p.Value;
				text.SetParent(EvaluationProviderFactory.CreateProvider<INote>(this, GetParentNoteMoniker(p.Key)));
			}
		}

		/// <summary>
		/// When there is a document, text parents are set both before and after the base
		/// deserialization, so the texts have a parent while the base runs and are pointed at the
		/// current id again afterwards. The per-text pass below runs even without a document and
		/// receives a null release when no saved version is found.
		/// </summary>
		public override void OnDeserialization(object sender)
		{
			if (this.Document != null)
			{
				this.SetTextParents();
				base.OnDeserialization(sender);
				SetTextParents();
			}
			int savedVersion;
			BuildVersion.MajorReleaseVersions? savedRelease = null;
			if (OblaLio.Document.TryGetSavedVersion(Document, out savedVersion))
				savedRelease = (BuildVersion.MajorReleaseVersions)savedVersion;
			foreach (var p in this.fields)
			{
				Text text = p.Value;
				text.OnDefinitionDeserialization(this, savedRelease);
			}
		}

		/// <summary>
		///   Iterates through the texts included in the surface finish annotation. This attribute is unsettable, as the definer can
		///   not add or delete text directly.
		/// </summary>
		public IEnumerable<IText> Texts
		{
			get
			{
				// This is an iterator, so fields are read when the caller enumerates, not when
				// Texts is called.
				foreach (var text in this.GetFieldValues())
				{
					yield return text;
				}
			}
		}

		IMoniker<INote> GetParentNoteMoniker(string field)
		{
			return new SurfaceFinishNoteMoniker<INote>(new BasicMoniker<ISurfaceFinish>(this), field);
		}

		#endregion CONSTRUCTOR

		#region CLONE CONSTRUCTORS

		/// <summary>
		///   This constructor produces a copy of an existing surface finish definition. For internal use during history transfer
		///   only.
		/// </summary>
		/// <param name="other"></param>
		public SurfaceFinishDef(SurfaceFinishDef other)
			: base(other)
		{
			// Field texts are copied into new Text objects and the template moniker is shared, so
			// edits to this clone's texts leave the source's texts unchanged.
			this.templateMoniker = other.templateMoniker;
			this.fontSize = other.fontSize;
			this.allAroundSymbol = other.allAroundSymbol;
			this.materialRemovalAllowance = other.materialRemovalAllowance;
			foreach (var kvp in other.fields)
			{
				this.fields[kvp.Key] = new Text(kvp.Value);
			}
			this.lineWeight = other.lineWeight;
		}

		/// <summary>
		///   Used by the annotation creation factory to create an instance of this annotation. This array defines the contents of
		///   the annotation.
		/// </summary>
		/// <param name="parent">The definition place holder</param>
		/// <param name="frame">The annotation frame</param>
		/// <param name="template">The surface finish template</param>
		public SurfaceFinishDef(IDefinition parent, IEvaluatedAnnotationFrame frame, ISurfaceFinishTemplate template)
			: base(parent, frame)
		{
			// Only the template's definition is kept, through a moniker, and it is resolved again
			// against Context whenever Template is read.
			this.templateMoniker = new BasicMoniker<ISurfaceFinishTemplate>(template.Definition);
			foreach (string f in template.FieldNames)
			{
				this.AddField(f, template);
			}
		}


		#endregion CLONE CONSTRUCTORS

		#endregion SETUP

		#region PROPETIES

		BasicMoniker<ISurfaceFinishTemplate> templateMoniker;

		/// <summary>
		/// Define or edit a surface finish template layout. <seealso cref="Layout"/>
		/// </summary>
		public ISurfaceFinishTemplate Template
		{
			get { return this.templateMoniker.Resolve(this.Context); }
			set
			{
				// Setting the current template again does nothing, which avoids a backup entry and
				// a relayout.
				if (templateMoniker.ResolvesTo(value)) return;
				this.Backup();
				this.templateMoniker = new BasicMoniker<ISurfaceFinishTemplate>(value.Definition);
				// Fields are only added. AddField skips keys that already exist, and fields the
				// new template lacks stay in the dictionary but are not laid out, because
				// UpdateText returns early for keys the layout does not contain.
				foreach (string f in value.FieldNames)
					this.AddField(f, value);
				UpdateAnnotationLayout();
			}
		}

		readonly Dictionary<string, Text> fields = new Dictionary<string, Text>();

		/// <summary>Get a copy of the field types</summary>
		/// <remarks>Returns type System.Collections.Generic.Dictionary<string,Text></remarks>
		/// <returns> The keys of System.Collections.Generic.Dictionary<string,Text>, see remarks</returns>
		public ICollection<string> GetFieldTypes()
		{
			// The keys are copied, so changes to fields after the call do not show in the returned
			// collection.
			return CollectionHelper.Copy(this.fields.Keys);
		}

		/// <summary>Get a copy of the IText of the field types</summary>
		/// <remarks>Returns type System.Collections.Generic.Dictionary<string,Text></remarks>
		/// <returns> The values of System.Collections.Generic.Dictionary<string,Text>, see remarks</returns>
		public ICollection<IText> GetFieldValues()
		{
			// The values are wrapped rather than copied, so the result follows later changes to
			// fields.
			return new CollectionConverter<Text, IText>(this.fields.Values);
		}

		/// <summary>
		/// Add a field to the surface finish annotation
		/// </summary>
		/// <param name="fieldType">A string giving the field type of the field to add.
		/// Valid field types are: <cref>SurfaceFinishTemplate.Production</cref>, <cref>SurfaceFinishTemplate.MaximumRoughness</cref>,
		/// <cref> SurfaceFinishTemplate.MinimumRoughness</cref>, and <cref> SurfaceFinishTemplate.MaterialRemoval</cref>
		/// </param>
		/// <param name="template">The surface finish template.</param>
		public void AddField(string fieldType, ISurfaceFinishTemplate template)
		{
			const bool findDuplicates = true;
			const bool preferNewShapes = true;
			// An existing field keeps its text, so adding the same field again is a no-op.
			if (fields.ContainsKey(fieldType)) return;
			fields[fieldType] = Text.MakeText(EvaluationProviderFactory.CreateProvider<INote>(this, GetParentNoteMoniker(fieldType))
				, findDuplicates, preferNewShapes);
			UpdateText(fieldType, fields[fieldType], template, FontSize);
		}

		/// <summary>
		///   Get a field value from the surface finish annotation. Returns null if the field does not exist.
		/// </summary>
		/// <param name="fieldType"> Field type. Valid field types are: <cref>SurfaceFinishTemplate.Production</cref>,
		///   <cref>SurfaceFinishTemplate.MaximumRoughness</cref>_<cref>SurfaceFinishTemplate.MinimumRoughness</cref>, and
		///   <cref>SurfaceFinishTemplate.MaterialRemovalAllowance</cref>
		/// </param>
		/// <returns></returns>
		public IText GetFieldValue(string fieldType)
		{
			// Returns null for an unknown field type instead of throwing.
			if (!fields.ContainsKey(fieldType)) return null;
			return fields[fieldType];
		}

		ExtensibleEnum<SurfaceFinishMaterialRemovalAllowance> materialRemovalAllowance;

		/// <summary>Indicates the number placed within the material removal allowance field.
		/// The field is indicated by the vsurffin.sc template 3 character.
		/// Meaning: N/A - no number in the material removal allowance field;
		/// Material Required - "V" will appear in the material removal field;
		/// Material Removal Prohibited - "F" will appear in the material removal field;
		/// Material Additional - "X" will appear in the material removal field.
		/// </summary>
		public SurfaceFinishMaterialRemovalAllowance MaterialRemovalAllowance
		{
			get { return (SurfaceFinishMaterialRemovalAllowance)this.materialRemovalAllowance; }
			set
			{
				if (this.materialRemovalAllowance == value) return;
				this.Backup();
				this.materialRemovalAllowance = value;
			}
		}

		bool allAroundSymbol;

		/// <summary>
		///   A bool with a default of false. If true, the all-around symbol placed in the surface finish callout indicating that
		///   all surface finishes pertain to all the surfaces drawn.
		/// </summary>
		public bool AllAroundSymbol
		{
			get { return this.allAroundSymbol; }
			set
			{
				if (this.allAroundSymbol == value) return;
				this.Backup();
				this.allAroundSymbol = value;
			}
		}

		double fontSize;
		/// <summary>
		/// Not saved. It is set only by SetObjectData, so layout is deferred only after loading.
		/// </summary>
		[NonSerialized]
		bool justRetrieved;

		/// <summary>
		/// Gets the font size of a text element of a surface finish
		/// </summary>
		/// <param name="text"></param>
		/// <returns>Null if text's runs have different FontSize.</returns>
		public static double? GetFontSize(IText text)
		{
			double? fontSize = null;
			// An empty text has no font size. Otherwise only the first paragraph's regular runs
			// are compared, so other paragraphs never affect the result.
			if (text.Paragraphs.Count == 0)
			{
				return null;
			}
			foreach (var regularText in text.Paragraphs[0].Runs.Filter<IRegularTextRun>())
			{
				if (!fontSize.HasValue)
				{
					fontSize = regularText.Properties.FontSize;
				}
				else if (fontSize.Value != regularText.Properties.FontSize)
				{
					fontSize = null;
					break;
				}
			}
			return fontSize;
		}

		/// <summary>
		/// Font size of the annotation. All the texts of the annotation sharing one same value of font size.
		/// </summary>
		public double FontSize
		{
			get
			{
				// The first read after loading runs the layout deferred by SetObjectData. That
				// layout itself reads FontSize, and the updateLayout guard is what stops it
				// recursing.
				if (justRetrieved)
				{
					UpdateAnnotationLayout();
					justRetrieved = false;
				}
				// A stored zero, for example from an older save, is replaced by the default
				// paragraph font size, and that value is kept.
				if (Accuracy.EqualDoubles(fontSize, 0.0))
				{
					fontSize = TextParagraphProperties.DefaultParagraphProperties.TextProperties.FontSize;
				}
				return fontSize;
			}
			set
			{
				// The setter calls no Backup and does not check for an unchanged value; it always
				// rewrites every run and repositions every field.
				fontSize = value;
				foreach (var p in this.fields)
				{
					Text text = p.Value;
					foreach (var para in text.Paragraphs)
					{
						para.Properties.TextProperties.FontSize = value;
						foreach (var run in para.Runs.Filter<IRegularTextRun>())
						{
							// do not backup off for the font size setter since the whole annotation is recreated via callback
							run.Properties.FontSize = value;
						}
					}
				}

				// Positions are recomputed after the size change, because both the offsets and the
				// text width scale with the font size.
				foreach (var p in this.fields)
				{
					UpdateText(p.Key, p.Value, this.Template, this.fontSize);
				}
			}
		}
		#endregion PROPERTIES

		#region METHODS

		LineWeight lineWeight;

		LineWeight IHasLineWeightDef.OverrideLineWeight
		{
			get { return lineWeight; }
			set
			{
				// Setting the same weight again is ignored, so no backup entry is made.
				if (lineWeight.Equals(value))
					return;
				Backup();
				lineWeight = value;
			}
		}

		ObjectId IHasLayerDef.LayerId
		{
			get { return base.LayerId; }
			set { base.LayerId = value; }
		}

		/// <summary>
		///   Get an evaluation of this annotation at the specified context.
		/// </summary>
		/// <param name="context">
		///   The evaluation context for this evaluation of this definition. An RootContext is required as this annotation has
		///   associated text with a separate root context.
		/// </param>
		/// <exclude />
		public new ISurfaceFinish GetEvaluation(IEvalContext context)
		{
			return (ISurfaceFinish)base.GetEvaluation(context);
		}

		/// <summary>
		///   Clone operation
		/// </summary>
		/// <returns></returns>
		public sealed override IDefinition Clone()
		{
			return new SurfaceFinishDef(this);
		}

		/// <summary>
		///   Create an evaluation on the given context.
		/// </summary>
		/// <param name="context">The evaluation context.</param>
		/// <returns></returns>
		/// <seealso cref="IEvalContext" />
		/// <seealso cref="IEvaluation" />
		/// <seealso cref="Definition.GetEvaluation" />
		/// <exclude />
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SurfaceFinish(context, this);
		}

		/// <summary>
		///   Update the object id in all the ancillary objects
		/// </summary>
		/// <param name="oldId"></param>
		/// <param name="newId"></param>
		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			// Texts hold a moniker built from this definition, so their parents must be rebuilt
			// when the id changes.
			this.SetTextParents();
		}

		/// <summary>
		///   Prepare for a merge with another document. Templates will be merged in context
		/// </summary>
		/// <param name="newDoc">The new Document.</param>
		protected internal override void PrepareForMerge(IDocument newDoc)
		{
			//allow the base class to handle merge
			base.PrepareForMerge(newDoc);

			//now sort out the template
			var sourceTemplate = (ISurfaceFinishTemplateDef)this.Document.GetDefinition(
				this.Document.GetObjectId(this.templateMoniker.Id));
			// If the template cannot be found in the source document, the moniker is left
			// unchanged. The merge message is not used.
			if (sourceTemplate == null) return;
			string message;
			this.templateMoniker = new BasicMoniker<ISurfaceFinishTemplate>(sourceTemplate.GetMergedTemplateId(newDoc, out message));
		}

		[NonSerialized]
		Flag updateLayout = new Flag(false);

		/// <summary>
		/// For internal use only.
		/// </summary>
		public override void UpdateAnnotationLayout()
		{
			// This guard stops re-entry, which would otherwise happen through the FontSize getter
			// and setter called below.
			if (this.updateLayout.Value) return;
			using (new SetFlag(updateLayout, true, true))
			{
				base.UpdateAnnotationLayout();

				// Any field whose first paragraph has one consistent size overrides the
				// annotation's size. If fields disagree, the last one iterated wins.
				foreach (var p in this.fields)
				{
					var size = GetFontSize(p.Value);
					if (size != null && size != this.FontSize)
					{
						this.FontSize = size.Value;
					}
				}

				foreach (var p in this.fields)
				{
					UpdateText(p.Key, p.Value, this.Template, this.FontSize);
				}
			}
		}

		/// <summary>
		/// Update the parameters related to a text of a given field type.
		/// </summary>
		/// <param name="key">Field type</param>
		/// <param name="text">The text being updated</param>
		/// <param name="layout">The template used in the surface finish symbol</param>
		/// <param name="fontSize">The current font size for the text</param>
		internal static void UpdateText(string key, Text text, ISurfaceFinishTemplate layout, double fontSize)
		{
			if (!layout.Fields.ContainsKey(key))
				return;
			text.UpdateLayout();
			UpdateTextPosition(key, text, layout, fontSize);
		}

		static void UpdateTextPosition(string key, Text text, ISurfaceFinishTemplate layout, double fontSize)
		{
			var field = layout.Fields[key];
			// Template field positions are in font-size units. For example, field X 2 and font
			// size 3.5 give x 7, and a right-aligned field then subtracts the text width so it
			// ends at that point.
			var x = fontSize * field.X;
			if (field.RightAlign)
				x -= text.Width;
			// Subtracting the baseline offset puts the text baseline, not its origin, at the
			// template Y.
			text.Origin = new Point3D(x, fontSize * field.Y - text.NominalBaseLineOffset, 0);
		}

		/// <summary>
		///   This removes duplicates in doc.Definitions with the same name as one in
		///   TemplateNames, and replaces all references to removed templates with
		///   references to the remaining equivalents.
		/// </summary>
		/// <remarks>
		///   TemplateNames are lower case, but the templates in the file may be
		///   mixed-case or upper case.
		///   Note that TemplateNames[n] is (by convention) the derived name for
		///   SurfaceFinishTemplate.GetKnownTemplate(n) - the saved templates list is sorted
		///   by definer then id.  As such we can rely on that.  Sorting before this method is
		///   called was introduced in v62, so saved templates may appear in unpredictable
		///   order - this is one of the things we address here - making sure SurfaceFinishDef
		///   instances reference the correct template.
		/// </remarks>
		[SuppressMessage("ReSharper", "PossibleMultipleEnumeration")]
		public static void PurgeDuplicateTemplates(IDictionary<Guid, int> highestSavedFromReleaseVersionTableOriginal, IDocument doc, DocumentObsoleteFields obsoleteFields, IDocPackage docPackage, bool isLightweight, BuildVersion.MajorReleaseVersions lastSavedVersion)
		{
			if (doc == null)
				return;
			// The early returns limit the purge to full loads of files saved at R19_1 or earlier
			// that have the release table and more templates than known names.
			if (isLightweight) //suitable scdocs from lightweight will have no issue
				return;
			if (highestSavedFromReleaseVersionTableOriginal == null) //duplicates were not allowed before this list existed
				return;
			if (lastSavedVersion > BuildVersion.MajorReleaseVersions.Release191Dev)
				return;
			var templates = new HashSet<SurfaceFinishTemplateDef>(doc.Definitions.Filter<SurfaceFinishTemplateDef>());
			// No more templates than known names means there can be no duplicates to remove.
			if (templates.Count <= SurfaceFinishTemplate.TemplateNames.Length)
				return;
			// Maps each template's persistent id to every surface finish definition that uses it,
			// so references can be moved before any template is deleted.
			var keep = new Collections.MultiValueDictionary<PersistentId, SurfaceFinishDef>();
			foreach (var p in doc.Definitions.Filter<SurfaceFinishDef>())
				keep.Add(p.templateMoniker.Id, p);
			if (keep.KeyCount > 0)
			{
				var remaining = new Dictionary<string, SurfaceFinishTemplateDef>(StringComparer.OrdinalIgnoreCase);
				foreach (var t in templates)
				{
					SurfaceFinishTemplateDef remainingTemplate = null;
					// The first template seen with a name is kept, and later ones with the same
					// name are redirected to it. Names are compared ignoring case, so names differing
					// only in case are merged.
					if (!remaining.TryGetValue(t.Name, out remainingTemplate))
					{
						remaining.Add(t.Name, t);
						remainingTemplate = t;
					}
					ICollection<SurfaceFinishDef> values;
					if (keep.TryGetValues(t.PersistentId, out values))
					{
						foreach (var value in values)
						{
							value.templateMoniker = new BasicMoniker<ISurfaceFinishTemplate>(remainingTemplate);
						}

					}
				}
				// If no surface finish references any template, this step is skipped and every
				// template in the set is deleted, including the ones with unique names.
				templates.ExceptWith(remaining.Values);
			}
			foreach (var t in templates)
				t.Delete();
			// The count is taken after deletion and is the number of templates removed.
			System.Diagnostics.Trace.WriteLine(string.Format("PurgeScdoc: Deleted {0} unsued SurfaceFinish Templates", templates.Count));

		}

		#endregion METHODS

	}
}
