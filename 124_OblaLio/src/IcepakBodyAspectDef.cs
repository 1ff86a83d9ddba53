/*
 * Holds the editable Icepak settings of a nominal body definition: a geometry type, an object type
 * and a free area ratio, with both types kept as ExtensibleEnum wrappers. Each setter calls Backup
 * only when the new value differs, and then assigns it. Serialization writes the three fields and
 * names IcepakBodyAspectDef_v1 as the type to load into, whose values SetObjectData copies back.
 * OnDeserialization then resets the ratio to -1.0 for documents saved before version 450.
 * CreateEvaluation builds IcepakBodyAspect evaluations from this definition.
 */
using System;
using System.Runtime.Serialization;
using OblaLio.Geometry;
using OblaLio.Serialization;
namespace OblaLio
{
	[Serializable]
	public class IcepakBodyAspectDef : Definition, IIcepakBodyAspectDef, IDefinition, ICloneable, ISerializable, IHasDefinitionId, IDeserializationCallback
	{
		private ExtensibleEnum<IcepakGeometryType> geometryType;

		private ExtensibleEnum<IcepakObjectType> objectType;

		private double freeAreaRatio;

		internal IcepakBodyAspectDef(INominalBodyDef parent, IcepakObjectType objectType, IcepakGeometryType geometryType)
			: base((IDefinition)parent)
		{
			this.geometryType = (ExtensibleEnum<IcepakGeometryType>)geometryType;
			this.objectType = (ExtensibleEnum<IcepakObjectType>)objectType;
			// The same -1.0 is assigned on load to documents saved before version 450.
			freeAreaRatio = -1.0;
		}

		internal IcepakBodyAspectDef(INominalBodyDef parent, IcepakObjectType objectType, IcepakGeometryType geometryType, double freeAreaRatio)
			: base((IDefinition)parent)
		{
			this.geometryType = (ExtensibleEnum<IcepakGeometryType>)geometryType;
			this.objectType = (ExtensibleEnum<IcepakObjectType>)objectType;
			this.freeAreaRatio = freeAreaRatio;
		}

		/// <summary>
		/// Clone uses this copy constructor: the base copies its own state, then the three fields
		/// are copied.
		/// </summary>
		protected IcepakBodyAspectDef(IcepakBodyAspectDef other)
			: base((Definition)other)
		{
			geometryType = other.geometryType;
			objectType = other.objectType;
			freeAreaRatio = other.freeAreaRatio;
		}

		public IIcepakBodyAspect GetEvaluation(IEvalContext context)
		{
			// The base evaluation is cast through object to the aspect interface.
			return (IIcepakBodyAspect)(object)base.GetEvaluation(context);
		}

		public INominalBodyDef Parent
		{
			get
			{
				return (INominalBodyDef)(object)base.IDefinition.Parent;
			}
			set
			{
				base.IDefinition.Parent = (IDefinition)value;
			}
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new IcepakBodyAspect(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new IcepakBodyAspectDef(this);
		}

		/// <summary>
		/// This constructor leaves the fields at their defaults, and SetObjectData later fills them
		/// from an IcepakBodyAspectDef_v1.
		/// </summary>
		protected internal IcepakBodyAspectDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("geometryType", (object)geometryType);
			info.AddValue("objectType", (object)objectType);
			info.AddValue("freeAreaRatio", freeAreaRatio);
			// Loading goes through IcepakBodyAspectDef_v1 rather than straight into this class.
			DeserializationProxy.SetType(info, typeof(IcepakBodyAspectDef_v1));
		}

		internal void SetObjectData(IcepakBodyAspectDef_v1 data)
		{
			geometryType = data.geometryType;
			objectType = data.objectType;
			freeAreaRatio = data.freeAreaRatio;
		}

		public void OnDeserialization(object sender)
		{
			int savedVersion;
			// If no saved version can be read, the loaded ratio is kept.
			if (OblaLio.Document.TryGetSavedVersion(base.Document, out savedVersion) && savedVersion < 450)
			{
				freeAreaRatio = -1.0;
			}
		}

		public Action RemapContents(DefinitionIdMapping mapping)
		{
			return base.RemapContents(mapping);
		}

		public IcepakGeometryType GeometryType
		{
			get
			{
				return (IcepakGeometryType)geometryType;
			}
			set
			{
				// Assigning the value already held returns without calling Backup.
				if (!(geometryType == (ExtensibleEnum<IcepakGeometryType>)value))
				{
					base.Backup();
					geometryType = (ExtensibleEnum<IcepakGeometryType>)value;
				}
			}
		}

		public IcepakObjectType ObjectType
		{
			get
			{
				return (IcepakObjectType)objectType;
			}
			set
			{
				if (!(objectType == (ExtensibleEnum<IcepakObjectType>)value))
				{
					base.Backup();
					objectType = (ExtensibleEnum<IcepakObjectType>)value;
				}
			}
		}

		public double FreeAreaRatio
		{
			get
			{
				return freeAreaRatio;
			}
			set
			{
				// This is an exact double comparison, and NaN never equals itself, so assigning
				// NaN always calls Backup, even when NaN is already stored.
				if (freeAreaRatio != value)
				{
					base.Backup();
					freeAreaRatio = value;
				}
			}
		}
	}
}
