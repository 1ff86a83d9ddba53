/*
 * Defines the abstract base for a datum target definition that stores display overrides (layer,
 * visibility, color, line weight, point size) and takes part in a definition update list. Setters
 * that store a value return early when the value is unchanged, and call Backup() before assigning.
 * GetObjectData writes the fields and marks DatumTargetDef_v1 as the type to deserialize through,
 * and SetObjectData takes the values back from that object. Update accepts the target when its
 * face moniker resolves. Otherwise it deletes the parent set feature if this target is that
 * feature's only child.
 */
namespace OblaLio
{
	[System.Serializable()]
	public abstract class DatumTargetDef : VersionedDefinition, OblaLio.IDatumTargetDef, OblaLio.IDefinition, System.ICloneable, OblaLio.IVersionedDefinition, OblaLio.IHasLayerDef, OblaLio.IHasLockingDef, OblaLio.IHasMasterColorDef, OblaLio.IHasLineWeightDef, OblaLio.IHasVisibilityDef, System.Runtime.Serialization.ISerializable, IDefinitionWithUpdate, OblaLio.Collections.ILinkedListNode<OblaLio.IDefinitionWithUpdate>
	{
		private OblaLio.ObjectId layerId;
		private System.Nullable<bool> visible;
		private System.Nullable<System.Drawing.Color> color;
		private OblaLio.LineWeight lineWeight;
		private System.Nullable<double> pointSize;
		/// <summary>
		/// Shared by all instances and set once in the static constructor; UpdateWorkerKey returns
		/// it, and CreateDefinitionUpdateWorker builds a worker from the same class.
		/// </summary>
		private static readonly OblaLio.DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

		/// <summary>
		/// The list links are kept out of both binary and XML serialization, so a deserialized
		/// instance starts with no neighbours.
		/// </summary>
		[System.NonSerialized()]
		[System.Xml.Serialization.XmlIgnore()]
		private OblaLio.Collections.ILinkedListNode<OblaLio.IDefinitionWithUpdate> next;

		[System.NonSerialized()]
		[System.Xml.Serialization.XmlIgnore()]
		private OblaLio.Collections.ILinkedListNode<OblaLio.IDefinitionWithUpdate> previous;

		static DatumTargetDef()
		{
			definitionUpdateWorkerKey = OblaLio.DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		}


		protected internal DatumTargetDef(OblaLio.Serialization.IDeserializationProxy proxy) : base(proxy)
		{
		}


		public DatumTargetDef(OblaLio.IDefinition parent) : base(parent)
		{
			pointSize = null;
		}


		/// <summary>
		/// Only the point size is taken from the other definition; layer, visibility, color and
		/// line weight keep their defaults.
		/// </summary>
		public DatumTargetDef(OblaLio.IDefinition parent, OblaLio.IDatumTargetDef other) : base(parent)
		{
			pointSize = other.PointSize;
		}


		/// <summary>
		/// Unlike the interface-based constructor, this copies all five override fields.
		/// </summary>
		protected DatumTargetDef(OblaLio.DatumTargetDef other) : base((OblaLio.VersionedDefinition)other)
		{
			pointSize = other.pointSize;
			layerId = other.layerId;
			visible = other.visible;
			color = other.color;
			lineWeight = other.lineWeight;
		}


		public OblaLio.IDatumTarget GetEvaluation(OblaLio.IEvalContext context)
		{
			// The base result is cast, so a non-IDatumTarget evaluation throws
			// InvalidCastException.
			return (OblaLio.IDatumTarget)(object)base.GetEvaluation(context);
		}


		protected internal override void WalkObjectIds(System.Action<OblaLio.ObjectId> action)
		{
			base.WalkObjectIds(action);
			// The layer id is reported after the base ids, so callers walking references also see
			// the layer.
			action(layerId);
		}


		protected internal override void AdjustObjectIds(System.Converter<OblaLio.ObjectId, OblaLio.ObjectId> convertOldIdToNewId)
		{
			base.AdjustObjectIds(convertOldIdToNewId);
			// Keeps the layer reference in step with WalkObjectIds when ids are remapped.
			layerId = convertOldIdToNewId(layerId);
		}


		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("pointSize", pointSize);
			info.AddValue("layerId", layerId);
			info.AddValue("visible", visible);
			info.AddValue("color", color);
			info.AddValue("lineWeight", lineWeight);
			OblaLio.Serialization.DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.DatumTargetDef_v1));
		}


		/// <summary>
		/// Assigns directly without Backup, because it restores state rather than editing it.
		/// </summary>
		internal void SetObjectData(OblaLio.Serialization.DatumTargetDef_v1 data)
		{
			pointSize = data.pointSize;
			layerId = data.layerId;
			visible = data.visible;
			color = data.color;
			lineWeight = data.lineWeight;
		}


		OblaLio.ObjectId OblaLio.IHasLayerDef.LayerId
		{
			get
			{
				return layerId;
			}
			set
			{
				// An unchanged value skips Backup, so no-op assignments record nothing.
				if (value == layerId)
				{
					return;
				}
				Backup();
				layerId = value;
			}
		}

		/// <summary>
		/// Locking and line style are not stored here: the getters return null and the setters
		/// discard the value.
		/// </summary>
		System.Nullable<bool> OblaLio.IHasLayerDef.IsLocked
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		OblaLio.LineStyleId OblaLio.IHasLayerDef.LineStyleId
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		OblaLio.LineWeight OblaLio.IHasLayerDef.LineWeight
		{
			get
			{
				// The layer line weight and the override line weight are the same stored field.
				return ((OblaLio.IHasLineWeightDef)this).OverrideLineWeight;
			}
			set
			{
				((OblaLio.IHasLineWeightDef)this).OverrideLineWeight = value;
			}
		}

		OblaLio.LineWeight OblaLio.IHasLineWeightDef.OverrideLineWeight
		{
			get
			{
				return lineWeight;
			}
			set
			{
				if (lineWeight.Equals(value))
				{
					return;
				}
				Backup();
				lineWeight = value;
			}
		}

		public System.Nullable<bool> MasterOverrideVisibility
		{
			get
			{
				return visible;
			}
			set
			{
				if (value == visible)
				{
					return;
				}
				Backup();
				visible = value;
			}
		}

		System.Nullable<bool> OblaLio.IHasLockingDef.OverrideLocking
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		System.Nullable<System.Drawing.Color> OblaLio.IHasMasterColorDef.MasterOverrideColor
		{
			get
			{
				return color;
			}
			set
			{
				if (value == color)
				{
					return;
				}
				Backup();
				color = value;
			}
		}

		public System.Nullable<double> PointSize
		{
			get
			{
				return pointSize;
			}
			set
			{
				if (value == pointSize)
				{
					return;
				}
				Backup();
				pointSize = value;
			}
		}

		public OblaLio.IDefinitionWithUpdate Data
		{
			get
			{
				// The list node carries the definition itself as its payload.
				return this;
			}
		}

		public abstract OblaLio.IMoniker<OblaLio.INominalFace> FaceMoniker
		{
			get;
			set;
		}

		public abstract OblaLio.Geometry.ParamUV ParamUV
		{
			get;
			set;
		}

		public OblaLio.Collections.ILinkedListNode<OblaLio.IDefinitionWithUpdate> Next
		{
			get
			{
				return next;
			}
			set
			{
				next = value;
			}
		}

		public OblaLio.Collections.ILinkedListNode<OblaLio.IDefinitionWithUpdate> Previous
		{
			get
			{
				return previous;
			}
			set
			{
				previous = value;
			}
		}

		public OblaLio.DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return definitionUpdateWorkerKey;
			}
		}

		public bool Update()
		{
			// A resolvable face means nothing needs repairing.
			if (((OblaLio.IMoniker)FaceMoniker).IsResolvable(Document, this))
			{
				return true;
			}
			OblaLio.IDatumTargetSetFeatureDef setFeature = GetParent<OblaLio.IDatumTargetSetFeatureDef>();
			// The set feature is deleted only when this is its sole child, for example one target
			// out of one. With three targets, or with no set feature, the method returns false.
			if (setFeature != null && setFeature.ChildIds.Count == 1)
			{
				setFeature.Delete();
				return true;
			}
			return false;
		}


		public OblaLio.DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return OblaLio.DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

	}
}
