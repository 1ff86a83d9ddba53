#pragma warning disable 1591
using System;
using System.Drawing;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;
namespace OblaLio
{
	/// <summary>
	/// A transform applied to a definition to create an instance.
	/// </summary>
	[Serializable]
	public class BlockInstanceDef : TransformInstanceDef, IBlockInstanceDef, IAnnotationDef, IHasLayerDef, IHasMasterColorDef, IHasModifiableMasterVisibilityDef, IHasLockingDef, IHasLineWeightDef, IHasLineStyleDef, IDefinitionWithUpdate, IHasTextsDef, System.Runtime.Serialization.IDeserializationCallback, System.Runtime.Serialization.ISerializable
	{
		#region Construction, Copy, Cloning

		private int createdInVersion;

		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;
		private IDictionary<IMoniker<INote>, IText> variableTextFields;
		private Matrix trans = Matrix.Identity;
		private Matrix lastEvaluatedTrans = Matrix.Identity;
		private double scale;
		private bool flipped;
		private ExtensibleEnum<AttachmentMethod> attachmentMethod;
		private bool useOriginalColor = true;
		private ExtensibleEnum<CosmeticSpaceType>? overrideCosmeticSpace;
		private double? textHeight;
		private IDictionary<IMoniker<INote>, IText> versionedDict;
		private IDictionary<IMoniker<INote>, IText> unversionedDict;
		private IEvaluatedAnnotationFrame derivedFrame;
		private double width;
		private double height;
		private ObjectId layerId;
		private Color? color;
		private Ternary visible;
		private LineWeight lineWeight;
		private LineStyleId lineStyleId;
		[NonSerialized]
		private Flag updateLayout = new Flag(false);

		/// <summary>
		/// Creates a new instance definition
		/// </summary>
		/// <param name="parent">Parent document ( or belonging to
		/// another definition if this definition will be editable within
		/// that definition)</param>
		/// <param name="source">Source definition to instance.  Normally
		/// either <see cref="DocRoot"/> or an <see cref="IModelDef"/></param>
		/// <param name="frame">The evaluated annotation frame belonging to the block. This frame
		/// defines the callout element in the view where the block should be either cosmetically
		/// attached or geometrically attached.</param>
		/// <param name="scale">A uniform scale factor to be applied to the instanced block.</param>
		/// <param name="flipped">True if the instanced block should be mirrored across the x-z plane in view space.
		/// Since blocks are two-dimensional, there is no need for a y-axis flip.</param>
		/// <param name="textHeight">The desired height of the text of the variable text properties of a block
		/// in paper space. A null value indicates that the text height of the block instance is equal to the
		/// height specified when creating the block definition.</param>
		/// <param name="useOriginalColor">Value indicating if we should use the original color specified in the input block definition
		/// for the rendering of this block instance.</param>
		/// <param name="attachmentMethod">Indicates whether this block instance would be by default cosmetically attached or geometrically attached
		/// to a view if given the choice.</param>
		/// <param name="layerId">The layer of the block instance. If set to <see cref="ObjectId.Empty"/>, the block instance will remain
		/// in the current layer.</param>
		/// <param name="overrideCosmeticSpace">Using this parameter we can override the <see cref="CosmeticSpace"/> of the input block definition.
		/// Default is to retain the space of the block definition.</param>
		/// <param name="variableTextFieldsInput">A dictionary from fields to texts, where the fields are moniker pointing to notes
		/// in the block definition and the actual texts are the variable text fields of the block instance.</param>
		public BlockInstanceDef(IDefinition parent, IMoniker<IEvaluation> source,
			IEvaluatedAnnotationFrame frame, double scale, bool flipped, double? textHeight, bool useOriginalColor,
			AttachmentMethod? attachmentMethod, ObjectId layerId,
			CosmeticSpaceType? overrideCosmeticSpace, IDictionary<IMoniker<INote>, IText> variableTextFieldsInput)
			: base(parent, source)
		{
			// New instances always record release 600. Loaded instances keep the stored value.
			createdInVersion = 600;
			derivedFrame = frame;
			variableTextFields = new Dictionary<IMoniker<INote>, Annotations.IText>();
			if (variableTextFieldsInput != null)
			{
				foreach (KeyValuePair<IMoniker<INote>, IText> pair in variableTextFieldsInput)
					variableTextFields[pair.Key] = new Text((Text)pair.Value);
			}
			this.scale = scale;
			this.flipped = flipped;
			this.textHeight = textHeight;
			this.useOriginalColor = useOriginalColor;
			// A null attachment method leaves the field at its default value.
			if (attachmentMethod != null)
				this.attachmentMethod = attachmentMethod.Value;
			this.layerId = layerId;
			// New instances start solid and thick whatever the layer says. The override setters
			// change these later.
			lineStyleId = SystemLineStyleId.SystemSolidId;
			lineWeight = LineWeight.Thick;
			this.overrideCosmeticSpace = (ExtensibleEnum<CosmeticSpaceType>?)overrideCosmeticSpace;
		}
		
		private void CopyFrom(BlockInstanceDef other)
		{
			if (other == null)
			{
				return;
			}
			// The frame is shared by reference, not cloned.
			derivedFrame = other.derivedFrame;
			width = other.width;
			height = other.height;
			visible = other.visible;
			color = other.color;
			layerId = other.layerId;
			lineWeight = other.lineWeight;
			lineStyleId = other.lineStyleId;
			overrideCosmeticSpace = other.overrideCosmeticSpace;
			createdInVersion = other.createdInVersion;
			trans = other.trans;
			lastEvaluatedTrans = other.lastEvaluatedTrans;
			useOriginalColor	= other.useOriginalColor;
			attachmentMethod = other.attachmentMethod;
			// Fields are cleared before copying, so a field that is not present in other does not
			// survive. A null dictionary on this side is created only when other has one.
			if (variableTextFields != null)
				variableTextFields.Clear();
			if (other.variableTextFields != null)
			{
				if (variableTextFields == null)
					variableTextFields = new Dictionary<IMoniker<INote>, Annotations.IText>();
				foreach (KeyValuePair<IMoniker<INote>, IText> pair in other.variableTextFields)
					variableTextFields[pair.Key] = new Text((Text)pair.Value);
			}
			scale = other.scale;
			flipped = other.flipped;
			textHeight = other.textHeight;
		}

		/// <summary>
		/// Create a copy of the instance.
		/// </summary>
		/// <param name="other">Instance to copy.</param>
		protected BlockInstanceDef(BlockInstanceDef other)
			: base(other)
		{
			this.CopyFrom(other);
		}

		/// <summary>
		/// Creates an <see cref="IEvaluation"/> for the same type of object as
		/// this definition.
		/// </summary>
		/// <param name="context">The <see cref="IEvalContext"/> in which the
		/// <see cref="IEvaluation"/> object will be placed.</param>
		/// <returns>The new <see cref="IEvaluation"/> object.</returns>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new BlockInstance(context, this);
		}

		/// <summary>
		/// Copies this object and its children.
		/// </summary>
		/// <returns>The copy.</returns>
		public sealed override IDefinition Clone()
		{
			return new BlockInstanceDef(this);
		}
		#endregion

		/// <include file='InstanceDef.xml' path='doc/GetEvaluation/*'/>
		public new IBlockInstance GetEvaluation(IEvalContext context)
		{
			return (IBlockInstance)base.GetEvaluation(context);
		}

		IAnnotation OblaLio.Annotations.IAnnotationDef.GetEvaluation(IEvalContext context)
		{
			return (IBlockInstance) base.GetEvaluation(context);
		}

		/// <summary>
		/// Returns the source document's relationship type.
		/// </summary>
		public override string RelationshipType
		{
			get { return DocumentRelationshipType.BlockInstanceSource; }
		}

		/// <summary>
		/// The major release version in which this block instance was created.
		/// </summary>
		public BuildVersion.MajorReleaseVersions CreatedInVersion
		{
			get { return (BuildVersion.MajorReleaseVersions)this.createdInVersion; }
			protected set
			{
				// Backup runs only on a real change, so no-op sets leave no empty undo steps. The
				// other setters follow the same rule.
				if (this.createdInVersion == (int)value) return;
				this.Backup();
				this.createdInVersion = (int)value;
			}
		}
		#region Update

		static BlockInstanceDef()
		{
			BlockInstanceDef.definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		}

		/// <include file='DefinitionWithUpdate.xml' path='doc/CreateDefinitionUpdateWorker/*'/>
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		/// <include file='DefinitionWithUpdate.xml' path='doc/UpdateWorkerKey/*'/>
		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get { return BlockInstanceDef.definitionUpdateWorkerKey; }
		}

		private IDocument BlockDocument
		{
			get
			{
				// The block's notes live in the target document of the inter-document relationship
				// when there is one, and otherwise in this document.
				return (Source.InterDocRelationship != null && Source.InterDocRelationship.TargetDocument != null) ?
						Source.InterDocRelationship.TargetDocument : this.Document;
			}
		}

		private bool IsNoteMonikerResolvable(IMoniker<INote> noteMoniker)
		{
			if (noteMoniker == null)
				return false;
			IDocument blockdoc = BlockDocument;
			// A missing or incomplete block document counts as resolvable, so fields are not
			// treated as deleted while the block is still loading.
			return blockdoc == null || !blockdoc.IsComplete || noteMoniker.IsResolvable(blockdoc, this);
		}

		/// <summary>
		/// Increments used objects.
		/// </summary>
		protected override void IncrementUsages()
		{
		}

		/// <summary>
		/// Decrements used objects.
		/// </summary>
		protected override void DecrementUsages()
		{
		}

		/// <summary>
		/// Called by the update system to make sure the 
		/// <see cref="IDefinition"/> is up-to-date.
		/// </summary>
		/// <returns>true if successfully updated.</returns>
		public override bool Update()
		{
			if (!base.Update())
				return false;
			// A frame that fails to update fails the whole update, before any fields are pruned.
			if (this.EvaluatedFrame != null && !this.EvaluatedFrame.Update(this))
				return false;
			IDocument blockDoc = BlockDocument;
			// Fields are pruned only when the block document is complete. A partly loaded document
			// could report notes as unresolvable that do exist.
			if (blockDoc != null && blockDoc.IsComplete)
			{
				// Keys are collected first and removed in a second pass, because removing entries
				// from texts while enumerating its Keys would invalidate the enumerator.
				LazyList<IMoniker<INote>> deletedNoteMonikers = new LazyList<IMoniker<INote>>();
				IDictionary<IMoniker<INote>, IText> texts = VersionedVariableTextFields;
				foreach (IMoniker<INote> key in texts.Keys)
				{
					if (!key.IsResolvable(blockDoc, this))
					{
						deletedNoteMonikers.Add(key);
					}
				}
				if (deletedNoteMonikers.Count > 0)
				{
					foreach (IMoniker<INote> note in deletedNoteMonikers)
					{
						texts.Remove(note);
					}
				}
			}
			return true;
		}
		#endregion
		#region Serialization

#pragma warning disable 612, 618
		protected internal BlockInstanceDef(OblaLio.Serialization.IDeserializationProxy proxy)
			: base(proxy)
		{
		}
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Call base implementation first.
			base.GetObjectData(info, context);

			info.AddValue("createdInVersion", createdInVersion);
			info.AddValue("derivedFrame", derivedFrame);
			// A null dictionary writes no "variableTextFields" entry. SetObjectData then leaves an
			// empty dictionary, because it checks for null.
			if (variableTextFields != null)
				info.AddValue("variableTextFields", CollectionHelper.ToArray(this.variableTextFields));			
			info.AddValue("trans", this.trans);
			info.AddValue("lastEvaluatedTrans", this.lastEvaluatedTrans);
			info.AddValue("width", width);
			info.AddValue("height", height);
			info.AddValue("layerId", this.layerId);
			info.AddValue("color", this.color);
			info.AddValue("visible", visible.ToBoolean());
			info.AddValue("scale", scale);
			info.AddValue("flipped", flipped);
			info.AddValue("textHeight", textHeight);
			info.AddValue("useOriginalColor", useOriginalColor);
			info.AddValue("attachmentMethod", this.attachmentMethod);
			info.AddValue("overrideCosmeticSpace", this.overrideCosmeticSpace);
			info.AddValue("lineWeight", this.lineWeight);
			info.AddValue("lineStyleId", this.lineStyleId);				
			// The stream is tagged with the _v1 proxy type, so loading goes through
			// BlockInstanceDef_v1 and SetObjectData, not through a serialization constructor on
			// this class.
			DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.BlockInstanceDef_v1));
		}
		internal void SetObjectData(OblaLio.Serialization.BlockInstanceDef_v1 data)
		{
			this.createdInVersion = data.createdInVersion;
			// Loaded texts are added as they are, without copying, unlike the constructor and
			// CopyFrom. Add throws if the data holds a duplicate key.
			this.variableTextFields = new Dictionary<IMoniker<INote>, Annotations.IText>();
			if (data.variableTextFields != null)
			{
				foreach (KeyValuePair<IMoniker<INote>, IText> pair in data.variableTextFields)
					this.variableTextFields.Add(pair);
			}
			this.trans = data.trans;
			this.lastEvaluatedTrans = data.lastEvaluatedTrans;
			this.derivedFrame = data.derivedFrame;
			this.width = data.width;
			this.height = data.height;
			this.layerId = data.layerId;
			this.color = data.color;
			this.visible = data.visible.ToTernary();
			this.scale = data.scale;
			this.flipped = data.flipped;
			this.textHeight = data.textHeight;
			// A stored text height that is zero or negative is read as "use the block definition's
			// height". That keeps non-positive heights out of a loaded instance.
			if (this.textHeight.HasValue && !Accuracy.LengthIsPositive(this.textHeight.Value))
				this.textHeight = null;
			this.useOriginalColor = data.useOriginalColor;
			this.attachmentMethod = data.attachmentMethod;
			this.overrideCosmeticSpace = data.overrideCosmeticSpace;
			this.lineWeight = data.lineWeight;
			this.lineStyleId = data.lineStyleId;
			Block.LogBlockFirstEncountered();
		}
#pragma warning restore 612, 618
		/// <include file='InstanceDef.xml' path='doc/OnDeserialization/*'/>
		public override void OnDeserialization(object sender)
		{
			// Without a document there is nothing to rebind the texts to, so the whole callback is
			// skipped, including the per-text deserialization hooks.
			if(this.Document == null)
				return;

			// Parents are set before the base deserialization and set again after it, because the
			// base step may update the document, and the monikers built from it would then be
			// stale.
			SetTextParents(this, this.VersionedVariableTextFields);
			base.OnDeserialization (sender);
			SetTextParents(this, this.VersionedVariableTextFields); // the document may have had to be updated

			int data;
			BuildVersion.MajorReleaseVersions? savedVersion = null;
			// savedVersion stays null when the document has no saved version. Each text then
			// receives null and has to handle that case itself.
			if(OblaLio.Document.TryGetSavedVersion(this.Document, out data))
				savedVersion = (BuildVersion.MajorReleaseVersions) data;
			foreach (KeyValuePair<IMoniker<INote>, IText> kvp in this.variableTextFields)
			{
				kvp.Value.OnDefinitionDeserialization(this, savedVersion);
			}
			AnnotationDef.HandleOnDeserialization(this, sender);
		}

		#endregion

		#region IBlockInstanceDef members
		/// <include file='IBlockInstanceDef.xml' path='doc/VariableTextFields/*'/>
		public IDictionary<IMoniker<INote>, IText> VariableTextFields
		{
			get { return this.variableTextFields; }
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/CosmeticSpace/*'/>
		public CosmeticSpaceType? OverrideCosmeticSpace
		{
			get 
			{
				return (CosmeticSpaceType?)overrideCosmeticSpace;
			}
			set
			{
				// The value is converted before the comparison, so null compares equal to null and
				// does not back up.
				ExtensibleEnum<CosmeticSpaceType>? newValue = (ExtensibleEnum<CosmeticSpaceType>?)value;
				// Only backup, and then assign a value to this dirty state object when
				// the values don't match.
				if (newValue == this.overrideCosmeticSpace) return;
				this.Backup();
				this.overrideCosmeticSpace = newValue;
			}
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/AttachmentPreference/*'/>
		public AttachmentMethod AttachmentPreference
		{
			get { return this.attachmentMethod; }
			set
			{
				if (value == this.attachmentMethod) return;
				this.Backup();
				this.attachmentMethod = value;
			}
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/UseOriginalColor/*'/>
		public bool UseOriginalColor
		{
			get { return this.useOriginalColor; }
			set
			{
				if (value == this.useOriginalColor) return;
				this.Backup();
				this.useOriginalColor = value;
			}
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/TextHeight/*'/>
		public double? TextHeight
		{
			get { return this.textHeight; }
			set
			{
				double? myTextHeight = this.textHeight;
				if (myTextHeight == value)
					return;
				this.Backup();
				this.textHeight = value;
			}
		}

		#endregion
		#region IHasTextDef members

		/// <include file='IHasTexts.xml' path='doc/Texts/*'/>
		public IEnumerable<IText> Texts
		{
			get
			{
				foreach (IText text in this.VersionedVariableTextFields.Values)
					yield return text;
			}
		}

		#endregion

		#region IBlockInstance Members

		/// <include file='IBlockInstanceDef.xml' path='doc/Scale/*'/>
		public double Scale
		{
			get
			{
				return this.scale;
			}
			set
			{
				if (value == this.scale)
					return;
				this.Backup();
				this.scale = value;
			}
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/Flipped/*'/>
		public bool Flipped
		{
			get
			{
				return this.flipped;
			}
			set
			{
				if (value == this.flipped)
					return;
				this.Backup();
				this.flipped = value;
			}
		}

		private static IDictionary<IMoniker<INote>, IText> GetLocalDataDictionary(BlockInstanceDef def)
		{
			return def.variableTextFields;
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/VversionedVariableTextFields/*'/>
		public IDictionary<IMoniker<INote>, IText> VersionedVariableTextFields
		{
			get
			{
				if (this.versionedDict == null)
				{
					this.versionedDict =
					  new VersionedDictionaryFieldWrapper<IMoniker<INote>, IText, BlockInstanceDef>
					  (this, GetLocalDataDictionary);
				}
				return this.versionedDict;
			}
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/UnVversionedVariableTextFields/*'/>
		public IDictionary<IMoniker<INote>, IText> UnVersionedVariableTextFields
		{
			get
			{
				if (this.unversionedDict == null)
				{
					this.unversionedDict =
					  new UnversionedDictionaryFieldWrapper<IMoniker<INote>, IText, BlockInstanceDef>
					  (this, GetLocalDataDictionary);
				}
				return this.unversionedDict;
			}
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/TryAddField/*'/>
		public static bool TryAddField(IBlockInstanceDef def, IMoniker<INote> fieldType, IText originalText, out IText newText)
		{
			// reset to default outputs
			newText = null;

			// If the given field type is not already used...
			if (!def.UnVersionedVariableTextFields.ContainsKey(fieldType))
			{
				// create the text
				newText = Text.MakeText(EvaluationProviderFactory.CreateProvider(def, GetParentNoteMoniker(def, fieldType)), true, true);
			    // Only the first paragraph's properties and only the runs of its first line are
			    // copied. originalText must have at least one paragraph with one line, or indexing
			    // throws.
			    Text.SetDefaultPropertiesFrom(newText, originalText.Paragraphs[0].Properties);

			    // Loop through each piece of text within the Source.  For each one
			    // Create the matching text in newText.
			    int firstRun = originalText.Paragraphs[0].Lines[0].FirstRunInLine;
			    int lastRun = originalText.Paragraphs[0].Lines[0].LastRunInLine;
			    ITextRun prevRun = null;
			    // prevRun starts as null, so the first run is inserted at the head and each later
			    // run goes after the one before it. This keeps the source order.
			    for (int i = firstRun; i <= lastRun; i++)
			    {
			        ITextRun runToAdd = null;
			        if (originalText.Paragraphs[0].Runs[i] is IReferenceTextRun)
			        {
			            runToAdd = new ReferenceTextRun(originalText.Paragraphs[0].Runs[i] as IReferenceTextRun,
			                newText.Paragraphs[0]);
			        }
			        else
			        {
			            runToAdd = new RegularTextRun(originalText.Paragraphs[0].Runs[i] as IRegularTextRun,
			                newText.Paragraphs[0]);
			        }

			        ((TextParagraph)newText.Paragraphs[0]).InsertRunAfter(prevRun, runToAdd);
			        prevRun = runToAdd;
			    }
			    
				//add the text to the block instance
				def.UnVersionedVariableTextFields[fieldType] = newText;
				//set the transform of the text so as to exactly match the original text
				UpdateText(fieldType, def.UnVersionedVariableTextFields[fieldType], originalText, def);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Try to compute the font size that is uniformly applicable to a given text.
		/// </summary>
		/// <returns>The font size applicable to the text, otherwise null if we cannot determine the font size.</returns>
		public static double? GetFontSize(IText text)
		{
			double? fontSize = null;

			// An empty text has no runs to measure, so it has no single font size.
			if (text.Paragraphs.Count == 0)
			{
				return null;
			}

			// Compute the font size for the text, because we do not have a "TextHeight" property to use.
			foreach (IRegularTextRun regularTextRun in Walk.Filter<IRegularTextRun>(text.Paragraphs[0].Runs))
			{
				// One common size is returned only when every regular run agrees. Sizes 10, 10, 12
				// give null. Text with no regular runs also gives null.
				if (fontSize == null)
					fontSize = regularTextRun.Properties.FontSize;
				else if (fontSize != regularTextRun.Properties.FontSize)
				{
					fontSize = null;
					break;
				}
			}
			return fontSize;
		}

		/// <include file='IBlockInstanceDef.xml' path='doc/Transform/*'/>
		public Matrix Transform
		{
			get
			{
				return this.trans;
			}
			set
			{
				if (value == this.trans)
					return;
				this.Backup();
				// Setting the transform also resets the last evaluated transform, so a new
				// placement is not seen as a move. The two are backed up as one step.
				this.trans = this.lastEvaluatedTrans = value;
			}
		}

		/// <summary>
		/// The last transform that has been calculated for this block.
		/// This property is primarily used to determine whether a block instance
		/// has been moved somehow.
		/// </summary>
		public Matrix LastEvaluatedTransform
		{
			get
			{
				return this.lastEvaluatedTrans;
			}
			set
			{
				if (value == this.lastEvaluatedTrans) return;
				this.Backup();
				this.lastEvaluatedTrans = value;
			}
		}

		internal IEvalContext Context
		{
			get { return DocManager.Instance.GetContext(Document); }
		}

		#endregion

		#region Id and Document Changes

		/// <include file='Anchor.xml' path='doc/IdChanged/*'/>
		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			// A new id changes the instance moniker inside every parent moniker, so the texts must
			// be re-parented.
			SetTextParents(this, VersionedVariableTextFields);
		}

		/// <include file='Anchor.xml' path='doc/DocumentChanged/*'/>
		protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
		{
			base.DocumentChanged(oldDoc, newDoc);
		}

		/// <summary>
		/// Each text is re-parented to a moniker built from this instance and its field. Nothing
		/// changes when the definition has no document.
		/// </summary>
		private static void SetTextParents(IBlockInstanceDef def, IDictionary<IMoniker<INote>, IText> versionedVariableTextFields)
		{
			foreach (KeyValuePair<IMoniker<INote>, IText> entry in versionedVariableTextFields)
			{
				IMoniker<INote> parentMoniker;
				if (TryMakeImplicitNoteMoniker(def, entry.Key, out parentMoniker))
					((Text)entry.Value).SetParent(EvaluationProviderFactory.CreateProvider(def, parentMoniker));
			}
		}

		private static IMoniker<INote> GetParentNoteMoniker(IBlockInstanceDef def, IMoniker<INote> field)
		{
			return new BlockInstanceNoteMoniker<INote>(new BasicMoniker<IBlockInstance>(def), field);
		}

		private static bool TryMakeImplicitNoteMoniker(IBlockInstanceDef def, IMoniker<INote> originalMoniker, out IMoniker<INote> implicitMoniker)
		{
			// TryGetHelper.Failed sets the out value and returns false, so callers skip the text.
			if ((def == null) || (def.Document == null))
				return TryGetHelper.Failed<IMoniker<INote>>(out implicitMoniker);

			implicitMoniker = GetParentNoteMoniker(def, originalMoniker);
			return true;
		}

		#endregion

		#region IAnnotationDef Members

		/// <summary>
		/// Updates text layout in text properties, which are overriden in block instances.
		/// </summary>
		public virtual void UpdateAnnotationLayout()
		{
			// This re-entrancy guard stops UpdateChildren or text layout from calling back into
			// this method and recursing without end.
			if (updateLayout.Value)
				return;
			using (new SetFlag(updateLayout, true, true))
			{
				IAnnotation evalAnnotation = GetEvaluation(Context);
				if (evalAnnotation != null)
					evalAnnotation.UpdateChildren();
				foreach (KeyValuePair<IMoniker<INote>, IText> pair in VersionedVariableTextFields)
				{
					if (IsNoteMonikerResolvable(pair.Key))
					{
						INote resolvedNote = pair.Key.Resolve(Context);
						// Notes that have been deleted are skipped, so their fields keep their
						// last position and are not realigned.
						if (resolvedNote != null && !resolvedNote.IsDeleted)
							UpdateText(pair.Key, pair.Value, resolvedNote.NoteText, this);
					}
				}
			}
		}

		internal static void UpdateText(IMoniker<INote> key, IText text, IText originalText, IBlockInstanceDef def)
		{
			// Only keys in the versioned view are realigned. A text the dictionary does not hold
			// is left as it is.
			if (!def.VersionedVariableTextFields.ContainsKey(key)) return;
			if (originalText == null)
				return;
			// The layout is refreshed first so that Height and Width below describe the current
			// contents, not the contents before the last edit.
			text.UpdateLayout();
			Point3D startingPoint = originalText.Origin;
			// The new origin keeps the original's X and Z but moves Y up by the height difference,
			// so the two texts share a bottom edge. Example: original height 4 and instance text
			// height 6 give Y + 2. A shorter instance text moves down by the difference instead.
			Point3D newStart = new Point3D(startingPoint.X, startingPoint.Y + (text.Height - originalText.Height), startingPoint.Z);
			//handle different alignment schemes
			double newX = newStart.X;
			// Left alignment keeps the original X. Right alignment lines up the right edges: X -
			// 30 + 20 for widths 30 and 20 gives X - 10. Center alignment lines up the midpoints:
			// X - 15 + 10 gives X - 5.
			if (text.Paragraphs[0].Properties.TextAlign == TextAlignType.Right)
				newX = newX - text.Width + originalText.Width;
			else if (text.Paragraphs[0].Properties.TextAlign == TextAlignType.Center)
				newX = newX - (text.Width / 2) + (originalText.Width / 2);

			text.Origin = new Point3D(newX, newStart.Y, newStart.Z);
		}

		#region IAnnotation

		/// <summary>
		/// Provides access to the variable text portion of the annotation layout.  Does not include
		/// connecting symbols, "dot" symbols, groups symbols, etc.  This layout is hit testable
		/// via the mouse and responds to drag/drop.
		/// </summary>
		public event EventHandler LayoutUpdated;

		/// <summary>
		/// This does nothing for BlockInstanceDef since Blocks can't live in cosmetic space
		/// </summary>
		public CosmeticSpaceType CosmeticSpace
		{
			// The getter always reports Standard, and the setter discards any value given.
			get { return CosmeticSpaceType.Standard; }
			set { }
		}

		void IAnnotationDef.Backup()
		{
			this.Backup();
		}

		/// <summary>
		/// Determines the frame (callout element) where the block instance should automatically be attached
		/// if the block cannot be geometrically attached to the current view, or if the block is a non-planar,
		/// such as a dimension block. Setting a new frame calls <see cref="Backup()"/> to preserve the undo/redo
		/// state.
		/// </summary>
		public IEvaluatedAnnotationFrame EvaluatedFrame
		{
			get
			{
				return this.derivedFrame;
			}
			set
			{
				if (this.derivedFrame == value) return;
				// The frame is validated before Backup, so a rejected frame leaves no undo entry.
				AnnotationDef.ValidateEvaluatedFrame(value);
				this.Backup();
				this.derivedFrame = value;
			}
		}

		/// <summary>
		/// Sets the frame without backup. This method is primarily called when we are committing the block
		/// to a target view and the frame was generated to match the end-user's specifications. In which case,
		/// committing a block requires setting the frame without doing a backup to preserve undo/redo states.
		/// </summary>
		/// <param name="frame"></param>
		public void SetEvaluatedFrameWithoutBackup(IEvaluatedAnnotationFrame frame)
		{
			// No Backup and no ValidateEvaluatedFrame are done here, unlike the EvaluatedFrame
			// setter. Undo does not see this change.
			this.derivedFrame = frame;
		}

		/// <summary>
		/// Gets and sets the width attribute.
		/// </summary>
		public virtual double Width
		{
			get { return width; }
			// Width and Height bypass Backup, so undo does not restore changes to them.
			set { width = value; }
		}

		/// <summary>
		/// Gets/Sets the height attribute.
		/// </summary>
		public virtual double Height 
		{ 
			get { return height; }
			set { height = value; }
		}

		/// <summary>
		/// Gets and sets the anchor position of the AnnotationDef. For an annotation definition, the anchor is the reference
		/// point for other types of callout and dimension's positioning and attachment. When an annotation that is positioned
		/// relative to a target position with the default leader line spacing, the anchor point is the reference point
		/// the callout or dimension is attached to.
		/// <para>
		/// The <see cref="EvaluatedFrame"/>'s overall bounds is affected by the choice of the anchor positions. The frame's bounds
		/// is further used by annotations when performing automatic cosmetic and attachments.
		/// </para>
		/// </summary>
		public virtual AnchorPosition AnchorPosition
		{
			get
			{
				return AnchorPosition.LeftTop;
			}
			set
			{
				// do nothing
			}
		}

		/// <summary>
		/// Raises the LayoutUpdated event.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected virtual void OnLayoutUpdated(EventArgs e)
		{
	
			if (LayoutUpdated != null)
				LayoutUpdated(this, e);
		}

		/// <summary>
		/// Attach an annotation to another so that when the master is moved or deleted, the slave is moved or deleted accordingly.
		/// </summary>
		/// <param name="masterMoniker">the moniker for the annotation to be attached to.</param>
		/// <param name="slave">the annotation requested to be attached to this annotation. The slave cannot be an ancestor of the master.</param>
		/// <param name="slaveMoniker">the moniker for the slave annotation. The slave annotation cannot be an ancestor of the master.</param>
		public void Attach(IMoniker<IAnnotation> masterMoniker, IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker)
		{
			// do nothing
		}

		/// <summary>
		/// Detach the annotation from its master. After detachment, the master could go through a layout update.
		/// </summary>
		/// <param name="slave">the annotation to be detached. If the slave is null, we try to detach the master's single slave. If the master has more than one slave, we cannot determine which definition to detach.</param>
		/// <param name="slaveMoniker">moniker for the annotation to be detached.</param>
		public void Detach(IAnnotationDef slave, IMoniker<IAnnotation> slaveMoniker)
		{
			// do nothing - since there are not attachments on this def.
		}

		/// <summary>
		/// Gets the master of the annotation, or returns false when the annotation is standalone.
		/// </summary>
		/// <param name="masterMoniker">The master annotation definition.</param>
		/// <returns>true if the annotation has a master, otherwise false.</returns>
		public bool TryGetMaster(out IMoniker<IAnnotation> masterMoniker)
		{
			masterMoniker = null;
			return false;
		}

		/// <summary>
		/// Gets an iterator to masters
		/// </summary>
		public IEnumerable<IMoniker<IAnnotation>> SlavesMonikers
		{
			get { yield break; }
		}
		#endregion

		#endregion
		#region IHasLineStyleDef Members

		/// <summary>
		/// Used for cosmetic blocks only. Specifies who the slave block overrides its line style.
		/// </summary>
		LineStyleId IHasLineStyleDef.OverrideLineStyle
		{
			get
			{
				return this.lineStyleId;
			}
			set
			{
				if (value == this.lineStyleId) return;
				this.Backup();
				this.lineStyleId = value;
			}
		}
		#endregion

		#region IHasMasterVisibilityDef Members

		/// <include file="IHasVisibilityDef.xml" path="doc/MasterOverrideVisibility/*"/>
		public bool? MasterOverrideVisibility
		{
			// get/set with translation to bool?
			get { return this.visible.ToBoolean(); }
			set
			{
				Ternary val = value.ToTernary();
				// The value is compared as a Ternary, so null, true and false each stay distinct
				// from one another.
				if (val == this.visible) return; // don't backup unless value changed
				this.Backup();
				this.visible = val;
			}
		}

		#endregion

		#region IHasLayerDef Members

		/// <summary>
		/// Performs the backup necessary to change the layer.  Subclasses override this
		/// method in order to perform extra backup actions required when the layer ID is changed.
		/// </summary>
		protected virtual void BackupLayerId()
		{
			this.Backup();
		}
		/// <include file='IHasLayerDef.xml' path='doc/LayerId/*'/>
		public ObjectId LayerId
		{
			get { return this.layerId; }
			set
			{
				if (value == this.layerId)
					return;
				// This goes through the virtual hook so that subclasses can back up extra state
				// before the layer changes.
				BackupLayerId();
				this.layerId = value;
			}
		}

	    /// <summary>
	    /// Used to override if the item is locked. Null means default
	    /// (take parenting layer's value).
	    /// </summary>
	    bool? IHasLayerDef.IsLocked
	    {
	        get { return null; }
            set
            {
                // no-op
            }
	    }
	    /// <summary>
	    /// Specifies how the slave item overrides its line style. Others specify
	    /// default, this case specifies override.
	    /// </summary>
	    LineStyleId IHasLayerDef.LineStyleId
	    {
	        // The layer-level line style and line weight forward to the override properties, so
	        // both paths share one field and one backup rule.
	        get { return ((IHasLineStyleDef)this).OverrideLineStyle; }
	        set { ((IHasLineStyleDef)this).OverrideLineStyle = value; }
	    }
	    /// <summary>
	    /// Specifies how a slave item overrides its line weight.
	    /// </summary>
	    LineWeight IHasLayerDef.LineWeight
	    {
	        get { return ((IHasLineWeightDef)this).OverrideLineWeight; }
	        set { ((IHasLineWeightDef)this).OverrideLineWeight = value; }
	    }

	    #endregion

		#region IHasColorDef Members

		/// <include file="IHasColorDef.xml" path="doc/MasterOverrideColor/*"/>
		Color? IHasMasterColorDef.MasterOverrideColor
		{
			get { return this.color; }
			set
			{
				// Get the underlying backup value for comparison, because nullable types are value types w/ shallow
				// copies, and we need the backup to have its value preserved for undo.
				Color? backupValue = this.color;
				// Only backup, and then assign a value to this dirty state object when
				// the values don't match.
				if (backupValue == value)
					return;
				this.Backup();
				this.color = value;
			}
		}

		#endregion

		#region IHasLockingDef Members

		/// <include file="IHasLockedDef.xml" path="doc/OverrideLocking/*" />
	    bool? IHasLockingDef.OverrideLocking
	    {
	        get { return null; }
            set
            {
                // no-op
            }
	    }

	    #endregion

		#region IHasLineWeightDef Members

		/// <include file="IHasLineWeightDef.xml" path="doc/OverrideLineWeight/*" />
		public virtual LineWeight OverrideLineWeight
		{
			get { return this.lineWeight; }
			set
			{
	            // Equals is used so that whatever equality LineWeight defines decides whether a
	            // backup happens.
	            if (this.lineWeight.Equals(value))
	                return;
				this.Backup();
				this.lineWeight = value;
			}
		}
		#endregion
	}
#pragma warning restore 1591
}
