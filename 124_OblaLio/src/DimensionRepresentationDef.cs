/*
 * Holds the stored settings of one dimension representation and keeps them consistent through
 * copying, id remapping, serialization and deletion. The constructor takes a fixed set of flags,
 * monikers and a tolerance, and creates a caption in the document's presentation. After
 * deserialization, OnDeserialization makes sure such a caption still exists. Most setters call
 * Backup before they change a field. Delete first asks the static GetDimensionsWithRepresentation
 * event for the dimensions that use this representation and deletes them, then deletes itself.
 * GetObjectData writes the fields under fixed names and tags the data as
 * DimensionRepresentationDef_v1, whose values SetObjectData copies back.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	/// <exclude />
	[Serializable]
	public class DimensionRepresentationDef : VersionedDefinition, IDefinitionWithUpdate, ISerializable, IDeserializationCallback, IDimensionRepresentationDef, IHasLayerDef
	{
		/// <summary>
		/// Never null: the setter swaps in an empty list for null, and SetObjectData rebuilds the
		/// list from the saved array.
		/// </summary>
		private List<IDerivedGeometry> derivedGeometries = new List<IDerivedGeometry>();
		/// <summary>
		/// Reachable only through the explicit IHasLayerDef interface, and included in both the
		/// object-id walk and the id remapping below.
		/// </summary>
		private ObjectId layerId;
		protected internal override void WalkObjectIds(Action<ObjectId> action)
		{
			base.WalkObjectIds(action);
			// The layer id is passed to the visitor after the base ids, so any walk over this
			// definition's references also sees the layer.
			action.Invoke(this.layerId);
		}
		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			base.AdjustObjectIds(convertOldIdToNewId);
			// The layer id is replaced through the converter after the base ids, so a remapped
			// copy points at the new layer id and not the old one.
			this.layerId = convertOldIdToNewId.Invoke(this.layerId);
		}
		// IHasLayerDef implementation redirects to layerId

		ObjectId IHasLayerDef.LayerId
		{
			get { return this.layerId; }
			set
			{
				// Backup runs only when the id really changes, so assigning the current id leaves
				// nothing behind.
				if (value != this.layerId)
				{
					Backup();
					layerId = value;
				}
			}
		}
		/// <summary>
		/// These layer properties do not apply here: reads return null or LineWeight.None, and
		/// writes are dropped.
		/// </summary>
		bool? IHasLayerDef.IsLocked { get { return null; } set {} }
		LineStyleId IHasLayerDef.LineStyleId { get { return null; } set {} }
		LineWeight IHasLayerDef.LineWeight { get { return LineWeight.None; } set {} }

		/// <summary>
		/// The parent must not be null and must itself have a parent with a Document, because the
		/// caption is placed in that document's presentation. A null tolerance becomes
		/// DimensionTolerance.None.
		/// </summary>
		internal DimensionRepresentationDef(IDefinition parent, DimensionTolerance? tolerance = null, bool isBasic = false, AxisId axisId = AxisId.X, bool isAngular = false,IMoniker<INominalFace> nominalFaceMoniker=null, IMoniker<INominalFace> secondNominalFaceMoniker = null, IMoniker<IDatumTarget> datumTargetMoniker = null,bool patternStepX=false, bool patternStepY = false, bool patternStepAngle = false, bool compositeFeatureRadius = false, bool compositeFeatureWidth = false,bool distanceToAxis = false, bool datumAxisTargetsSetsStepAngle=false)
			: base(parent)
		{
			Argument.IsNotNull("parent", parent);
			this.tolerance = tolerance ?? DimensionTolerance.None;
			this.isBasic = isBasic;
			this.axisId = axisId;
			this.isAngular = isAngular;
			this.nominalFaceMoniker = nominalFaceMoniker;
			this.secondNominalFaceMoniker = secondNominalFaceMoniker;
			this.datumTargetMoniker = datumTargetMoniker;
			this.patternStepX = patternStepX;
			this.patternStepY = patternStepY;
			this.patternStepAngle = patternStepAngle;
			this.compositeFeatureRadius = compositeFeatureRadius;
			this.compositeFeatureWidth = compositeFeatureWidth;
			this.distanceToAxis = distanceToAxis;
			this.datumAxisTargetsSetsStepAngle = datumAxisTargetsSetsStepAngle;
			DefinitionLogger<DimensionRepresentationDef>.OnDefinitionEncountered();
			// The new caption is not stored here. OnDeserialization later finds it again by
			// checking whether a caption's Subject is this definition.
			new CaptionDef(Presentation.GetPresentationDef(parent.Parent.Document), this, " ");
		}
		/// <summary>
		/// Copies every field, including the layer id;
		/// monikers are shared by reference, not duplicated.
		/// </summary>
		protected DimensionRepresentationDef(DimensionRepresentationDef other)
			: base(other)
		{
			this.tolerance = other.tolerance;
			// The new list holds the same derived-geometry objects, so changing the copy's list
			// leaves the source's list as it was.
			this.derivedGeometries.AddRange(other.derivedGeometries);
			this.isBasic = other.isBasic;
			this.axisId = other.axisId;
			this.isAngular = other.isAngular;
			this.nominalFaceMoniker = other.nominalFaceMoniker;
			this.secondNominalFaceMoniker = other.secondNominalFaceMoniker;
			this.datumTargetMoniker = other.datumTargetMoniker;
			this.patternStepX = other.patternStepX;
			this.patternStepY = other.patternStepY;
			this.patternStepAngle = other.patternStepAngle;
			this.compositeFeatureRadius = other.compositeFeatureRadius;
			this.compositeFeatureWidth = other.compositeFeatureWidth;
			this.distanceToAxis = other.distanceToAxis;
			this.datumAxisTargetsSetsStepAngle = other.datumAxisTargetsSetsStepAngle;
			this.lockedValue = other.lockedValue;
			this.layerId = other.layerId;
		}
		public new IDimensionRepresentation GetEvaluation(IEvalContext context)
		{
			// The cast works because evaluations of this definition are built by CreateEvaluation
			// as DimensionRepresentation objects.
			return (IDimensionRepresentation)base.GetEvaluation(context);
		}
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new DimensionRepresentation(context, this);
		}
		public sealed override IDefinition Clone()
		{
			return new DimensionRepresentationDef(this);
		}

		public delegate IEnumerable<IDefinition> GetDimensionsWithRepresentationDelegate(IDocument doc, PersistentId persistentId);
		/// <summary>
		/// The event is static, so one handler set serves every instance. If several handlers are
		/// attached, invoking the event returns only the last handler's result.
		/// </summary>
		public static event GetDimensionsWithRepresentationDelegate GetDimensionsWithRepresentation;

		static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey=DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

		public DefinitionUpdateWorker CreateDefinitionUpdateWorker() 
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get {
				return definitionUpdateWorkerKey;
			}
		}

		/// <summary>
		/// Updating stores nothing and always reports success.
		/// </summary>
		public bool Update()
		{
			IDocument document = this.Document;
			return true;
		}
		public new void Delete()
		{
			// With no handler attached, only the base deletion runs.
			if (GetDimensionsWithRepresentation != null)
			{
				// Work on a copy since the delete call will alter the object
				foreach (var dim in new List<IDefinition>(GetDimensionsWithRepresentation(this.Document, this.PersistentId)))
				{
					var dimParent = dim.Parent as IDefinitionParent;
					var dimID = dim.Id;
					dim.Delete();
					// After dim.Delete, the parent's child ids are scanned. If the deleted
					// dimension's id is still listed, the dimension is removed from that parent
					// explicitly, at most once because of the break.
					foreach (var childId in ((IDefinition)dimParent).ChildIds)
					{
						if (childId == dimID)
						{
							dimParent.RemoveChild(dim);
							break;
						}
					}
				}
			}
			base.Delete();
		}

		/// <summary>
		/// The update-list links are neither serialized nor copied, so a deserialized or cloned
		/// definition starts outside any list. Data returns this, so the definition serves as its
		/// own list node.
		/// </summary>
		[NonSerialized, XmlIgnore]
		ILinkedListNode<IDefinitionWithUpdate> next;
		[NonSerialized, XmlIgnore]
		ILinkedListNode<IDefinitionWithUpdate> previous;

		public ILinkedListNode<IDefinitionWithUpdate> Next { get { return this.next; } set { this.next = value; } }
		public ILinkedListNode<IDefinitionWithUpdate> Previous { get { return this.previous; } set { this.previous = value; } }
		public IDefinitionWithUpdate Data { get { return this; } }

		#region Serialization
		protected internal DimensionRepresentationDef(IDeserializationProxy proxy) : base(proxy) { }

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// Each value is written under the field's name, and SetObjectData reads it back
			// through DimensionRepresentationDef_v1.
			info.AddValue("tolerance", this.tolerance);
			info.AddValue("derivedGeometries", this.derivedGeometries.ToArray());
			info.AddValue("isBasic", this.isBasic);
			info.AddValue("axisId", this.axisId);
			info.AddValue("isAngular", this.isAngular);
			info.AddValue("nominalFaceMoniker", this.nominalFaceMoniker);
			info.AddValue("secondNominalFaceMoniker", this.secondNominalFaceMoniker);
			info.AddValue("datumTargetMoniker", this.datumTargetMoniker);
			info.AddValue("patternStepX", this.patternStepX);
			info.AddValue("patternStepY", this.patternStepY);
			info.AddValue("patternStepAngle", this.patternStepAngle);
			info.AddValue("compositeFeatureRadius", this.compositeFeatureRadius);
			info.AddValue("compositeFeatureWidth", this.compositeFeatureWidth);
			info.AddValue("distanceToAxis", this.distanceToAxis);
			info.AddValue("datumAxisTargetsSetsStepAngle", this.datumAxisTargetsSetsStepAngle);

			// A null lockedValue writes no entry at all, so the loaded data must treat a missing
			// entry as null.
			if (this.lockedValue.HasValue)
			{
				info.AddValue("lockedValue", this.lockedValue.Value);
			}

			// The stored type is DimensionRepresentationDef_v1, so loading goes through that class
			// and then into SetObjectData.
			DeserializationProxy.SetType(info, typeof(DimensionRepresentationDef_v1));
		}

		internal void SetObjectData(DimensionRepresentationDef_v1 data)
		{
			this.tolerance = data.tolerance;
			// The saved array is copied into a fresh list, which keeps the field a mutable List
			// after loading.
			this.derivedGeometries = new List<IDerivedGeometry>(data.derivedGeometries);
			this.isBasic = data.isBasic;
			this.axisId = data.axisId;
			this.isAngular = data.isAngular;
			this.nominalFaceMoniker = data.nominalFaceMoniker;
			this.secondNominalFaceMoniker = data.secondNominalFaceMoniker;
			this.datumTargetMoniker = data.datumTargetMoniker;
			this.patternStepX = data.patternStepX;
			this.patternStepY = data.patternStepY;
			this.patternStepAngle = data.patternStepAngle;
			this.compositeFeatureRadius = data.compositeFeatureRadius;
			this.compositeFeatureWidth = data.compositeFeatureWidth;
			this.distanceToAxis = data.distanceToAxis;
			this.datumAxisTargetsSetsStepAngle = data.datumAxisTargetsSetsStepAngle;
			this.lockedValue = data.lockedValue;
			DefinitionLogger<DimensionRepresentationDef>.OnDefinitionEncountered();
		}

		public void OnDeserialization(Object sender)
		{
			// Scans every child of the presentation for a caption whose Subject is this
			// definition, and creates one with the text " " only when none is found. This restores
			// the caption that the normal constructor creates.
			bool haveCaption = false;
			// This requires an IFeatureDef ancestor with an IPartDef above it, or the chain of
			// calls fails.
			var presDef = Presentation.GetPresentationDef(this.GetParent<IFeatureDef>().GetParent<IPartDef>().Document);
			foreach (IDefinition child in presDef.GetChildren<IDefinition>())
			{
				var caption = child as ICaptionDef;
				if(caption != null)
				{
					var wrappedDef = caption.Subject;
					if (wrappedDef != null && wrappedDef == this)
					{
						haveCaption = true;
						break;
					}
				}
			}
			if(!haveCaption)
			{
				new CaptionDef(presDef, this, " ");
			}
		}
		#endregion Serialization
		DimensionTolerance tolerance;
		public DimensionTolerance Tolerance
		{
			get { return this.tolerance; }
			set
			{
				// As with the layer id, Backup runs only on a real change.
				if (this.tolerance != value)
				{
					Backup();
					this.tolerance = value;
				}
			}
		}
		public IEnumerable<IDerivedGeometry> DerivedGeometries
		{
			get
			{
				// Yielding one item at a time keeps the stored list from being handed out, so it
				// can be replaced only through the setter.
				foreach (IDerivedGeometry derivedGeometry in this.derivedGeometries)
				{
					yield return derivedGeometry;
				}
			}
			set
			{
				Backup();
				// Backup runs on every assignment. A null value gives an empty list, and any other
				// value is copied, so later changes to the caller's collection do not reach this
				// definition.
				this.derivedGeometries = value == null ? new List<IDerivedGeometry>() : new List<IDerivedGeometry>(value);
			}
		}

		bool isBasic;
		/// <summary>
		/// These flags and the axis have no setters and are fixed by the constructors or by
		/// SetObjectData.
		/// </summary>
		public bool IsBasic { get { return this.isBasic; } }

		AxisId axisId = AxisId.X;
		public AxisId AxisId { get { return this.axisId; } }

		bool isAngular;
		public bool IsAngular { get { return this.isAngular; } }

		IMoniker<INominalFace> nominalFaceMoniker;
		/// <summary>
		/// The out parameter always receives the stored moniker, and the method returns false
		/// exactly when that moniker is null.
		/// </summary>
		public bool TryGetNominalFaceMoniker(out IMoniker<INominalFace> nominalFaceMoniker)
		{
			nominalFaceMoniker = this.nominalFaceMoniker;
			return nominalFaceMoniker != null;
		}

		IMoniker<INominalFace> secondNominalFaceMoniker;
		public bool TryGetSecondNominalFaceMoniker(out IMoniker<INominalFace> nominalFaceMoniker)
		{
			nominalFaceMoniker = this.secondNominalFaceMoniker;
			return nominalFaceMoniker != null;
		}

		IMoniker<IDatumTarget> datumTargetMoniker;
		public bool TryGetDatumTargetMoniker(out IMoniker<IDatumTarget> datumTargetMoniker)
		{
			datumTargetMoniker = this.datumTargetMoniker;
			return datumTargetMoniker != null;
		}

		bool patternStepX;
		public bool IsPatternStepX { get { return patternStepX; } }

		bool patternStepY;
		public bool IsPatternStepY { get { return patternStepY; } }

		bool patternStepAngle;
		public bool IsPatternStepAngle { get { return patternStepAngle; } }

		bool compositeFeatureRadius;
		public bool IsCompositeFeatureRadius { get { return compositeFeatureRadius; } }

		bool compositeFeatureWidth;
		public bool IsCompositeFeatureWidth { get { return compositeFeatureWidth; } }

		bool distanceToAxis;
		public bool IsDistanceToAxis { get { return distanceToAxis; } }

		bool datumAxisTargetsSetsStepAngle;
		public bool IsDatumAxisTargetsSetsStepAngle { get { return datumAxisTargetsSetsStepAngle; } }

		double? lockedValue;
		public double? LockedValue
		{
			get { return this.lockedValue; }
			set
			{
					// Unlike Tolerance, there is no equality check, so every assignment, including
					// one that repeats the current value, calls Backup.
					Backup();
					this.lockedValue = value;
			}
		}
	}
}
