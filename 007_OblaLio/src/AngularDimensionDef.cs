/*
 * Stores the definition of an angular dimension: two derived geometries, two flags and the
 * tolerance, which is always None. Each property setter calls Backup() before a change and skips
 * the call when the new value equals the current one. GetObjectData writes the base data and the
 * four fields, then marks AngularDimensionDef_v1 as the serialized type; SetObjectData reads the
 * fields back from such an object. CreateEvaluation builds an AngularDimension from this
 * definition, and Clone copies it through the copy constructor.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class AngularDimensionDef : DimensionDef, ISerializable, IAngularDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition
	{
		private IDerivedGeometry itemA;

		private IDerivedGeometry itemB;

		private bool bitA;

		private bool bitB;

		public bool BitA
		{
			get
			{
				return bitA;
			}
			set
			{
				// Backup runs before the field changes, and only when the value really changes, so
				// setting the current value records nothing.
				if (bitA != value)
				{
					Backup();
					bitA = value;
				}
			}
		}

		public bool BitB
		{
			get
			{
				return bitB;
			}
			set
			{
				if (bitB != value)
				{
					Backup();
					bitB = value;
				}
			}
		}

		public IDerivedGeometry ItemA
		{
			get
			{
				return itemA;
			}
			set
			{
				// A change is detected in two steps: the references must differ, and then, if a
				// value is already held, it must also be unequal by value. From null to non-null
				// counts as a change, but null to null does not.
				if (itemA != value && (itemA == null || !((IEquatable<IDerivedGeometry>)itemA).Equals(value)))
				{
					Backup();
					itemA = value;
				}
			}
		}

		public IDerivedGeometry ItemB
		{
			get
			{
				return itemB;
			}
			set
			{
				if (itemB != value && (itemB == null || !((IEquatable<IDerivedGeometry>)itemB).Equals(value)))
				{
					Backup();
					itemB = value;
				}
			}
		}

		protected internal AngularDimensionDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("itemA", itemA);
			info.AddValue("itemB", itemB);
			info.AddValue("bitA", bitA);
			info.AddValue("bitB", bitB);
			// The values above are stored under AngularDimensionDef_v1 rather than this class, so
			// the key names must match the fields that SetObjectData reads.
			DeserializationProxy.SetType(info, typeof(AngularDimensionDef_v1));
		}

		/// <summary>
		/// Assigns the fields directly and does not call Backup, unlike the property setters.
		/// </summary>
		internal void SetObjectData(AngularDimensionDef_v1 data)
		{
			itemA = data.itemA;
			itemB = data.itemB;
			bitA = data.bitA;
			bitB = data.bitB;
		}

		public AngularDimensionDef(IDefinition parent, IDerivedGeometry itemA, IDerivedGeometry itemB, bool bitA, bool bitB)
			: base(parent, DimensionTolerance.None)
		{
			this.itemA = itemA;
			this.itemB = itemB;
			this.bitA = bitA;
			this.bitB = bitB;
		}

		protected AngularDimensionDef(AngularDimensionDef other)
			: base(other)
		{
			// The geometry references are copied, not duplicated, so the clone and the original
			// share the same ItemA and ItemB objects.
			itemA = other.itemA;
			itemB = other.itemB;
			bitA = other.bitA;
			bitB = other.bitB;
		}

		public new IAngularDimension GetEvaluation(IEvalContext context)
		{
			// The cast throws InvalidCastException if the base call returns an evaluation that is
			// not an IAngularDimension.
			return (IAngularDimension)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new AngularDimension(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new AngularDimensionDef(this);
		}
	}
}
