/*
 * Defines a coordinate-system definition holding a frame, a three-state visibility override and a
 * handedness flag, and produces a CoordinateSystem evaluation from it. Property setters call
 * Backup() before changing a field, and Clone copies all three fields through the protected
 * constructor. GetObjectData writes the fields and marks CoordinateSystemDef_v1 as the type to
 * read back, and SetObjectData restores them from that record. The layer style members return
 * empty values and ignore writes, while LayerId is forwarded to the base definition.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable, Lightweight]
	internal class CoordinateSystemDef : LayeredDefinition, ICoordinateSystemDef, ISerializable
	{
		private IFrame frame;
      private Ternary visible;
      private bool leftHanded;

		public CoordinateSystemDef(IDefinition parent, IFrame frame) : base(parent)
		{
			this.frame = frame;
         // Handedness is inferred once from the frame's runtime type; assigning Frame later does
         // not recompute it, so IsLeftHanded must be set on its own.
         leftHanded = frame is LeftHandedFrame;
		}

		/// <summary>
		/// Copy constructor used by Clone; the frame reference is shared, not duplicated.
		/// </summary>
		protected CoordinateSystemDef(CoordinateSystemDef other) : base(other)
		{
			frame = other.frame;
         visible = other.visible;
         leftHanded = other.leftHanded;
		}

		public new ICoordinateSystem GetEvaluation(IEvalContext context)
		{
			return (ICoordinateSystem) base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new CoordinateSystem(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new CoordinateSystemDef(this);
		}

		#region IHasLayerDef Members

		/// <summary>
		/// These explicit members report no lock, no line style and LineWeight.None, and discard
		/// assignments, so such layer attributes cannot be set on this definition through
		/// IHasLayerDef.
		/// </summary>
		bool? IHasLayerDef.IsLocked
		{
			get
			{
				return null;
			}
			set {}
		}

        LineStyleId IHasLayerDef.LineStyleId
		{
			get
			{
				return null;
			}
			set {}
		}

		LineWeight IHasLayerDef.LineWeight
		{
			get
			{
				return LineWeight.None;
			}
			set {}
		}

		#endregion

		#region ICoordinateSystemDef Members

		public IFrame Frame
		{
			get
			{
				return frame;
			}
			set
			{
				// Backup runs before the assignment, and unlike the other setters it runs even
				// when the same frame is assigned again.
				Backup();
				frame = value;
			}
		}

      public bool? MasterOverrideVisibility
      {
         get
         {
            return visible.ToBoolean();
         }
         set
         {
            Ternary newValue = value.ToTernary();
            // An unchanged value returns before Backup, so no backup step is recorded.
            if (newValue == visible)
               return;
            Backup();
            visible = value.ToTernary();
         }
      }

      public bool IsLeftHanded
      {
         get
         {
            return leftHanded;
         }
         set
         {
            if (value == leftHanded)
               return;
            Backup();
            leftHanded = value;
         }
      }

		ObjectId IHasLayerDef.LayerId
		{
			get
			{
				return base.LayerId;
			}
			set
			{
				base.LayerId = value;
			}
		}

		#endregion ICoordinateSystemDef Members

		#region Serialization

		protected internal CoordinateSystemDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("frame", frame);
            // Visibility is stored as a nullable bool rather than a Ternary; SetObjectData
            // converts it back with ToTernary.
            info.AddValue("visible", visible.ToBoolean());
         info.AddValue("leftHanded", leftHanded);
			DeserializationProxy.SetType(info, typeof(CoordinateSystemDef_v1));
		}

		internal void SetObjectData(CoordinateSystemDef_v1 data)
		{
			frame = data.frame;
         visible = data.visible.ToTernary();
			leftHanded = data.leftHanded;
		}

		#endregion
	}
}
