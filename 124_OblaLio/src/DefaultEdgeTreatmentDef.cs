/*
 * Holds the blend radius for a part's default edge treatment, produces a DefaultEdgeTreatment
 * evaluation from it, clones itself, and serializes the radius through the
 * DefaultEdgeTreatmentDef_v1 proxy type.
 */
using OblaLio.Serialization;
using System;
using System.Runtime.Serialization;

namespace OblaLio
{
	[Serializable]
	public class DefaultEdgeTreatmentDef : Definition, ISerializable, IDefaultEdgeTreatmentDef, IDefinition, ICloneable
	{
		private double blendRadius;

		public double BlendRadius
		{
			get
			{
				return blendRadius;
			}
			set
			{
				// Values equal to the current radius within length tolerance are ignored, so no
				// backup is taken for them; Backup runs before the field changes.
				if (!OblaLio.Geometry.Accuracy.EqualLengths(value, blendRadius))
				{
					Backup();
					blendRadius = value;
				}
			}
		}

		public DefaultEdgeTreatmentDef(IPartDef parent)
			: base(parent)
		{
		}

		protected DefaultEdgeTreatmentDef(DefaultEdgeTreatmentDef other)
			: base(other)
		{
			blendRadius = other.blendRadius;
		}

		public IDefaultEdgeTreatment GetEvaluation(IEvalContext context)
		{
			return (IDefaultEdgeTreatment)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new DefaultEdgeTreatment(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new DefaultEdgeTreatmentDef(this);
		}

		/// <summary>
		/// Leaves blendRadius at its default of zero until SetObjectData assigns it.
		/// </summary>
		protected internal DefaultEdgeTreatmentDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("blendRadius", blendRadius);
			// Deserialization is routed through DefaultEdgeTreatmentDef_v1, whose data
			// SetObjectData copies back.
			DeserializationProxy.SetType(info, typeof(DefaultEdgeTreatmentDef_v1));
		}

		internal void SetObjectData(DefaultEdgeTreatmentDef_v1 data)
		{
			blendRadius = data.blendRadius;
		}
	}
}
