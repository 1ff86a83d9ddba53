/*
 * Holds the stored settings for a presentation tied to a virtual sharp: monikers for the sharp and
 * for its start and end annotation views, a layer id, visibility, color, line weight and two
 * optional offsets. Each property setter calls Backup before writing, and most skip both steps
 * when the new value equals the old one. Update first defers to the base update, then requires the
 * monikers to resolve in the document. CreateEvaluation builds a VirtualSharpPresentation from
 * this definition. GetObjectData writes every field under a named key and tags the stream with the
 * VirtualSharpPresentationDef_v1 type, whose data SetObjectData copies back.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class VirtualSharpPresentationDef : VersionedDefinitionWithUpdate, IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, ISerializable, IVirtualSharpPresentationDef, IHasLayerDef, IHasModifiableMasterVisibilityDef, IHasMasterVisibilityDef, IHasVisibilityDef, IHasLockingDef, IHasMasterColorDef, IHasLineWeightDef, IVersionedDefinition
	{
		private ObjectId layerId;

		private bool? visible;

		private Color? color;

		private LineWeight lineWeight;

		private IMoniker<IAnnotationView> startViewMoniker;

		private IMoniker<IAnnotationView> endViewMoniker;

		private double? leftOffset;

		private double? rightOffset;

		private IMoniker<IVirtualSharp> virtualSharpMoniker;

		/// <summary>
		/// Shared by all instances and set once in the static constructor to the key of the default
		/// worker with no post-update step, matching the worker that CreateDefinitionUpdateWorker
		/// returns.
		/// </summary>
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey;

		/// <summary>
		/// Only the three monikers are set here; layer, visibility, color, line weight and offsets
		/// keep their default values until they are assigned through the properties.
		/// </summary>
		public VirtualSharpPresentationDef(IDefinition parent, IMoniker<IVirtualSharp> virtualSharpMoniker, IMoniker<IAnnotationView> startViewMoniker, IMoniker<IAnnotationView> endViewMoniker)
			: base(parent)
		{
			this.virtualSharpMoniker = virtualSharpMoniker;
			this.startViewMoniker = startViewMoniker;
			this.endViewMoniker = endViewMoniker;
		}

		/// <summary>
		/// Used by Clone; copies every field from other, so the clone starts with identical
		/// settings.
		/// </summary>
		protected VirtualSharpPresentationDef(VirtualSharpPresentationDef other)
			: base(other)
		{
			virtualSharpMoniker = other.virtualSharpMoniker;
			startViewMoniker = other.startViewMoniker;
			endViewMoniker = other.endViewMoniker;
			layerId = other.layerId;
			visible = other.visible;
			color = other.color;
			lineWeight = other.lineWeight;
			leftOffset = other.leftOffset;
			rightOffset = other.rightOffset;
		}

		/// <summary>
		/// The cast relies on CreateEvaluation producing a VirtualSharpPresentation for this
		/// definition.
		/// </summary>
		public IVirtualSharpPresentation GetEvaluation(IEvalContext context)
		{
			return (IVirtualSharpPresentation)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new VirtualSharpPresentation(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new VirtualSharpPresentationDef(this);
		}

		static VirtualSharpPresentationDef()
		{
			definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		}

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey
		{
			get
			{
				return definitionUpdateWorkerKey;
			}
		}

		/// <summary>
		/// Returns false when the base update fails or when a present moniker cannot be resolved in
		/// the document. A null virtual sharp moniker returns true without checking the view
		/// monikers, and null view monikers are skipped. For example, a resolvable sharp with an
		/// unresolvable end view yields false.
		/// </summary>
		public override bool Update()
		{
			if (!base.Update())
			{
				return false;
			}
			if (virtualSharpMoniker == null)
			{
				return true;
			}
			if (!virtualSharpMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			if (startViewMoniker != null && !startViewMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			if (endViewMoniker != null && !endViewMoniker.IsResolvable(base.Document, this))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reports the layer id along with the base ids so that AdjustObjectIds can remap it; the
		/// two methods must cover the same ids.
		/// </summary>
		protected internal override void WalkObjectIds(Action<ObjectId> action)
		{
			base.WalkObjectIds(action);
			action(layerId);
		}

		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			base.AdjustObjectIds(convertOldIdToNewId);
			layerId = convertOldIdToNewId(layerId);
		}

		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return layerId;
			}
			set
			{
				// Assigning an equal id does nothing, so no backup is recorded.
				if (!(value == layerId))
				{
					Backup();
					layerId = value;
				}
			}
		}

		/// <summary>
		/// Locking is not stored here: reads give null and writes are ignored.
		/// </summary>
		bool? IHasLayerDef.IsLocked
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// No line style is stored: reads give null and writes are discarded.
		/// </summary>
		LineStyleId IHasLayerDef.LineStyleId
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		/// <summary>
		/// Forwards to the override line weight, so both interfaces share one field.
		/// </summary>
		LineWeight IHasLayerDef.LineWeight
		{
			get
			{
				return ((IHasLineWeightDef)this).OverrideLineWeight;
			}
			set
			{
				((IHasLineWeightDef)this).OverrideLineWeight = value;
			}
		}

		LineWeight IHasLineWeightDef.OverrideLineWeight
		{
			get
			{
				return lineWeight;
			}
			set
			{
				// Compares with Equals, so an equal weight triggers neither a backup nor a write.
				if (!lineWeight.Equals(value))
				{
					Backup();
					lineWeight = value;
				}
			}
		}

		public bool? MasterOverrideVisibility
		{
			get
			{
				return visible;
			}
			set
			{
				if (!(value == visible))
				{
					Backup();
					visible = value;
				}
			}
		}

		bool? IHasLockingDef.OverrideLocking
		{
			get
			{
				return null;
			}
			set
			{
			}
		}

		Color? IHasMasterColorDef.MasterOverrideColor
		{
			get
			{
				return color;
			}
			set
			{
				if (!(value == color))
				{
					Backup();
					color = value;
				}
			}
		}

		/// <summary>
		/// Fields stay at their defaults here; SetObjectData fills them from a
		/// VirtualSharpPresentationDef_v1 record.
		/// </summary>
		protected internal VirtualSharpPresentationDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("virtualSharpMoniker", virtualSharpMoniker);
			info.AddValue("startViewMoniker", startViewMoniker);
			info.AddValue("endViewMoniker", endViewMoniker);
			info.AddValue("layerId", layerId);
			info.AddValue("visible", visible);
			info.AddValue("color", color);
			info.AddValue("lineWeight", lineWeight);
			info.AddValue("leftOffset", leftOffset);
			info.AddValue("rightOffset", rightOffset);
			// Records the v1 type in the stream so that deserialization goes through that type,
			// whose fields SetObjectData reads under the same names.
			DeserializationProxy.SetType(info, typeof(VirtualSharpPresentationDef_v1));
		}

		internal void SetObjectData(VirtualSharpPresentationDef_v1 data)
		{
			virtualSharpMoniker = data.virtualSharpMoniker;
			startViewMoniker = data.startViewMoniker;
			endViewMoniker = data.endViewMoniker;
			layerId = data.layerId;
			visible = data.visible;
			color = data.color;
			lineWeight = data.lineWeight;
			leftOffset = data.leftOffset;
			rightOffset = data.rightOffset;
		}

		/// <summary>
		/// Stamps the definition as created in SC6_0 without changing any other field.
		/// </summary>
		public void Upgrade()
		{
			base.CreatedInVersion = BuildVersion.MajorReleaseVersions.SC6_0;
		}

		public IMoniker<IVirtualSharp> VirtualSharpMoniker
		{
			get
			{
				return virtualSharpMoniker;
			}
		}

		public double? LeftOffset
		{
			get
			{
				return leftOffset;
			}
			// Calls Backup on every assignment, even when the value is unchanged.
			set
			{
				Backup();
				leftOffset = value;
			}
		}

		public double? RightOffset
		{
			get
			{
				return rightOffset;
			}
			set
			{
				Backup();
				rightOffset = value;
			}
		}

		public IMoniker<IAnnotationView> StartViewMoniker
		{
			get
			{
				return startViewMoniker;
			}
			set
			{
				// The reference check covers two nulls or the same object; otherwise Equals
				// decides, and a null current value with a non-null new one always counts as a
				// change.
				if (startViewMoniker != value && (startViewMoniker == null || !startViewMoniker.Equals(value)))
				{
					Backup();
					startViewMoniker = value;
				}
			}
		}

		public IMoniker<IAnnotationView> EndViewMoniker
		{
			get
			{
				return endViewMoniker;
			}
			set
			{
				if (endViewMoniker != value && (endViewMoniker == null || !endViewMoniker.Equals(value)))
				{
					Backup();
					endViewMoniker = value;
				}
			}
		}
	}
}
