/*
 * Definition holding two derived geometry items from which VirtualSharp evaluations are created.
 * Item changes go through the setters, which call Backup before assigning. Serialization writes
 * both items under a VirtualSharpDef_v1 type tag, and SetObjectData copies that type's data back.
 * CreatedInVersion drives the Is2009SP2Behavior flag.
 */
using System;
using System.Runtime.Serialization;

using OblaLio.Serialization;

using SC = OblaLio;

namespace OblaLio
{
	[Serializable]
	public class VirtualSharpDef : VersionedDefinition, ISerializable, IVirtualSharpDef
	{
		IDerivedGeometry itemA;
		IDerivedGeometry itemB;

		public VirtualSharpDef(IDefinition parent, IDerivedGeometry itemA, IDerivedGeometry itemB)
			: base(parent)
		{
			this.itemA = itemA;
			this.itemB = itemB;
		}

		/// <summary>
		/// Assigns the same item references, so the clone and the source share their
		/// IDerivedGeometry objects.
		/// </summary>
		protected VirtualSharpDef(VirtualSharpDef other) : base(other) {
			this.itemA = other.itemA;
			this.itemB = other.itemB;
		}
        

		public IVirtualSharp GetEvaluation(SC.IEvalContext context)
		{
			return (IVirtualSharp)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(SC.IEvalContext context)
		{
			return new SC.VirtualSharp(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new VirtualSharpDef(this);
		}

		#region ISerializable implementation
		/// <summary>
		/// Leaves both items unset; SetObjectData supplies them.
		/// </summary>
		protected internal VirtualSharpDef(IDeserializationProxy proxy) : base(proxy) { }

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("itemA", this.itemA);
			info.AddValue("itemB", this.itemB);

			// The keys itemA and itemB match the VirtualSharpDef_v1 fields that SetObjectData
			// reads.
			DeserializationProxy.SetType(info, typeof(VirtualSharpDef_v1));
		}

		internal void SetObjectData(VirtualSharpDef_v1 data)
		{
			this.itemA = data.itemA;
			this.itemB = data.itemB;
		}

		#endregion

		/// <summary>
		/// DO NOT USE, use Fixer.Set[behavior] instead
		/// </summary>
		public void Upgrade()
		{
			CreatedInVersion = BuildVersion.MajorReleaseVersions.v231;
		}
		public bool Is2009SP2Behavior
		{
			// True only for definitions created in v231 or later; Upgrade stamps v231, which makes
			// this true.
			get { return CreatedInVersion >= BuildVersion.MajorReleaseVersions.v231; }
		}

		public IDerivedGeometry ItemA
		{
			get { return this.itemA; }
			set
			{
				// No Backup when nothing changes: null to null returns on the reference check,
				// while a null itemA given a non-null value skips Equals and backs up.
				if (this.itemA == value ||(this.itemA != null && this.itemA.Equals(value)))
					return;
				Backup();
				this.itemA = value;
			}
		}

		public IDerivedGeometry ItemB
		{
			get  {  return this.itemB;  }
			set
			{
				if (this.itemB == value || (this.itemB != null && this.itemB.Equals(value)))
					return;
				Backup();
				this.itemB = value;
			}
        }

    }
}
