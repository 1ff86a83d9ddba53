/*
 * Defines a linear dimension measured between two picked pieces of derived geometry, with two
 * boolean flags and an alignment direction. The evaluation is created through CreateEvaluation as
 * a TwoPickLinearDimension, and GetEvaluation returns the base result cast to that type. Each
 * property setter returns early when the value is unchanged and otherwise calls Backup before
 * assigning. Serialization writes all five fields and tags the data with the
 * TwoPickLinearDimensionDef_v1 type, whose contents SetObjectData copies back.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Serialization;
using OblaLio.Geometry;

namespace OblaLio
{
	[Serializable]
	public class TwoPickLinearDimensionDef : PlanarLinearDimensionDef, ITwoPickLinearDimensionDef
	{
		#region Query
		/// <summary>
		/// Gets the dimension evaluation.
		/// </summary>
		/// <remarks>
		/// If the evaluation has not be created, it is created using the given context.
		/// If the evaluation exists, it is refreshed if it is stale.
		/// </remarks>
		/// <param name="context">Evaluation context</param>
		public new ITwoPickLinearDimension GetEvaluation(IEvalContext context)
		{
			// The cast expects the evaluation to be the TwoPickLinearDimension built by
			// CreateEvaluation.
			return (ITwoPickLinearDimension)base.GetEvaluation(context);
		}

		/// <summary>
		/// Sealed, so derived classes cannot return an evaluation of another type and break the
		/// cast in GetEvaluation.
		/// </summary>
		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new TwoPickLinearDimension(context, this);
		}

		#endregion Query

		#region Data members

		IDerivedGeometry itemOne;
		IDerivedGeometry itemTwo;

		/// <summary>
		/// Both flags start false unless set through the properties, copied by Clone or restored by
		/// SetObjectData.
		/// </summary>
		bool bitOne = false;
		bool bitTwo = false;

		ExtensibleEnum<AlignmentDirection> alignmentDirection;

		#endregion Data members

		#region Constructor

		public TwoPickLinearDimensionDef(IDefinition parent, IDerivedGeometry itemA, IDerivedGeometry itemB, AlignmentDirection alignmentDirection)
			: base(parent)
		{
			this.itemOne = itemA;
			this.itemTwo = itemB;
			this.alignmentDirection = alignmentDirection;
		}

		protected TwoPickLinearDimensionDef(TwoPickLinearDimensionDef other)
			: base(other)
		{
			// The item references are copied, so the clone and the source share the same geometry
			// objects.
			this.itemOne = other.itemOne;
			this.itemTwo = other.itemTwo;
			this.bitOne = other.bitOne;
			this.bitTwo = other.bitTwo;
			this.alignmentDirection = other.alignmentDirection;
		}

		public sealed override IDefinition Clone()
		{
			return new TwoPickLinearDimensionDef(this);
		}

		#endregion Constructor

		#region Deserialization support
		/// <summary>
		/// Deserialization support
		/// </summary>
		/// <param name="proxy">Proxy object</param>
		protected internal TwoPickLinearDimensionDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		/// <summary>
		/// Serialization support
		/// </summary>
		/// <param name="info">Serialization information</param> 
		/// <param name="context">Streaming context</param>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("itemOne", itemOne);
			info.AddValue("itemTwo", itemTwo);
			info.AddValue("bitOne", bitOne);
			info.AddValue("bitTwo", bitTwo);
			info.AddValue("alignmentDirection", alignmentDirection);
			// The data is marked with the _v1 type, so it is read back through
			// TwoPickLinearDimensionDef_v1 and SetObjectData.
			DeserializationProxy.SetType(info, typeof(TwoPickLinearDimensionDef_v1));
		}

		internal void SetObjectData(TwoPickLinearDimensionDef_v1 data)
		{
			this.itemOne = data.itemOne;
			this.itemTwo = data.itemTwo;
			this.bitOne = data.bitOne;
			this.bitTwo = data.bitTwo;
			this.alignmentDirection = data.alignmentDirection;
		}

		#endregion Deserialization support

		#region Public methods

		public bool HasValidAlignmentDirection
		{
			// True only when the stored value is a known member of AlignmentDirection.
			get { return alignmentDirection.HasUnknownValue == false; }
		}

		public AlignmentDirection AlignmentDirection
		{
			get
			{
				return (AlignmentDirection)alignmentDirection;
			}
			set
			{
				if (alignmentDirection == value)
					return;
				Backup();
				alignmentDirection = value;
			}
		}

		public IDerivedGeometry ItemOne
		{
			get { return itemOne; }
			set
			{
				// Reference equality covers the case where both are null. When the current item is
				// null and the value is not, the check falls through and the new item is assigned.
				if (itemOne == value || (itemOne != null && itemOne.Equals(value)))
					return;
				Backup();
				itemOne = value;
			}
		}

		public IDerivedGeometry ItemTwo
		{
			get { return itemTwo; }
			set
			{
				if (itemTwo == value || (itemTwo != null && itemTwo.Equals(value)))
					return;
				Backup();
				itemTwo = value;
			}
		}

		public bool BitOne
		{
			get { return bitOne; }
			set
			{
				if (bitOne == value)
					return;
				Backup();
				bitOne = value;
			}
		}

		public bool BitTwo
		{
			get { return bitTwo; }
			set
			{
				if (bitTwo == value)
					return;
				Backup();
				bitTwo = value;
			}
		}

		#endregion Public methods
	}
}
