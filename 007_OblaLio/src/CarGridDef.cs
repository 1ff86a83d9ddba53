using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Serialization;
#pragma warning disable 618
using OblaLio.Geometry;
using System;
using System.Drawing;
namespace OblaLio
{
	[Serializable]
	public class CarGridDef : LayeredDefinitionWithUpdate, ICarGridDef, IDefinition, ICloneable, IHasLayerDef, IHasMasterColorDef, IHasVisibilityDef, ISerializable
	{
		// Global update state tracker.
		[NonSerialized]
		static volatile bool anyInSessionEver;

		public CarGridDef(IPartDef parent) : base(parent)
		{
		}

		// State tracker type class.
		sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<ICarGridDef>
		{
			GlobalUpdateStateTracker()
			{
				// The tracker is created lazily through the singleton, so the first use of
				// Instance is what marks the session as having used this type.
				CarGridDef.anyInSessionEver = true;
			}
			
			public static CarGridDef.GlobalUpdateStateTracker Instance { get {return Singleton<CarGridDef.GlobalUpdateStateTracker>.Instance;} }
		}

		/// <summary>
		/// Gets the current global update state.  This can be used to efficiently track if any instance
		/// has been modified since some (perhaps rolled) point in time.
		/// </summary>
		public static DefinitionGlobalUpdateState GlobalUpdateState
		{
			get
			{
				// Before the first tracker exists, return Empty without touching the singleton, so
				// sessions that never create a grid do not build a tracker.
				if (!anyInSessionEver)
					return DefinitionGlobalUpdateState.Empty;
				return GlobalUpdateStateTracker.Instance.UpdateState;
			}
		}

    /// <summary>
    /// Gets whether any instance has ever existed within this session.  This can be used by algorithms to sometimes optimize
    /// by avoiding undue changes for the case of instances which have never existed.
    /// </summary>
    public static bool AnyInSessionEver { get { return anyInSessionEver; } }

    /// <summary>
		/// Gets the current global update state key (for serialization).
		/// </summary>
		public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
		{
			get
			{
				if (!anyInSessionEver)
					return DefinitionGlobalUpdateStateKey.Empty;
				return GlobalUpdateStateTracker.Instance.Key;
			}
		}

		// Shallow copy constructor.
		protected CarGridDef(CarGridDef other) : base(other)
		{
			frame = other.frame;
			color = other.color;
		}

		// update state tracking.
		protected internal override void Added(IDocument doc)
		{
			base.Added(doc);
			GlobalUpdateStateTracker.Instance.OnAdded(doc);
		}

		protected internal override void DeleteUnmanagedData()
		{
			// Capture the document before the base call, because the tracker is still notified
			// with it after the base cleanup has run.
			IDocument doc = Document;
			base.DeleteUnmanagedData();
			GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(doc);
		}

		protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
		{
			base.DocumentChanged(oldDoc, newDoc);
			GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
		}

		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			base.AdjustObjectIds(convertOldIdToNewId);
			GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
		}

		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			GlobalUpdateStateTracker.Instance.OnIdChanged(Document);
		}

		protected override void BackedUp()
		{
			base.BackedUp();

			// Always keep GlobalUpdateState ahead of any modifications in this instance.
			GlobalUpdateStateTracker.Instance.OnModified(Document);
		}

		public new ICarGrid GetEvaluation(IEvalContext context)
		{
			return (ICarGrid)base.GetEvaluation(context);
		}

		public new IPartDef Parent
		{
			get { return (IPartDef)this.IDefinition.Parent; }
			set { this.IDefinition.Parent = value; }
		}
		static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}
		public override DefinitionUpdateWorkerKey UpdateWorkerKey { get { return definitionUpdateWorkerKey; } }

		public override bool Update()
		{
			if (!base.Update())
				return false;
			return true;
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new CarGrid(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new CarGridDef(this);
		}
		public bool? IsLocked
		{
			// Locking, line style, line weight and visibility override are not supported; both
			// getting and setting throw.
			get { throw Error.NotSupportedException(this); }
			set { throw Error.NotSupportedException(this); }
		}

		public LineStyleId LineStyleId
		{
			get { throw Error.NotSupportedException(this); }
			set { throw Error.NotSupportedException(this); }
		}

		public LineWeight LineWeight
		{
			get { throw Error.NotSupportedException(this); }
			set { throw Error.NotSupportedException(this); }
		}
		private Nullable<Color> color = null;

		public Nullable<Color> MasterOverrideColor
		{
			get { return color; }	
			set
			{
				// Color.Empty and null both mean "no override", so an empty colour is stored as
				// null and setting one when the other is held changes nothing.
				Nullable<Color> normalized = value == Color.Empty ? null : value;
				// Return before Backup so that reassigning the same colour does not bump the
				// global update state or create an undo step.
				if (normalized == color)
					return;

				// Color actually changed.
				Backup();
				color = normalized;
			}
		}
		public Nullable<bool> OverrideVisibility
		{
			// With no visibility override, the getter always returns null and the object is shown.
			get { return null; } // Always visible
			set { throw Error.NotSupportedException(this); }
		}

		protected internal CarGridDef(IDeserializationProxy proxy) : base(proxy)
		{
		}
		private OblaLio.Geometry.IFrame frame;

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Only the frame is written here; the colour is not added to the serialized data.
			info.AddValue("frame", frame);

			// Use the concrete type.
			DeserializationProxy.SetType(info, typeof(OblaLio.Serialization.CarGridDef_v1));
		}
		internal void SetObjectData(OblaLio.Serialization.CarGridDef_v1 data)
		{
			this.frame = data.frame;
		}
		public IFrame Frame
		{
			get { return frame; }
			set
			{
				// Unlike the colour setter, this backs up even when the same frame is assigned
				// again, so every assignment counts as a modification.
				Backup();
				frame = value;
			}
		}
		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return LayerId;
			}
			set
			{
				LayerId = value;
			}
		}
	}
}
