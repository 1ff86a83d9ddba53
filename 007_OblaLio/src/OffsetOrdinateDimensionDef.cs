/*
 * Holds a derived geometry item and a moniker to a base ordinate dimension on top of the ordinate
 * dimension definition. Clones and backups both go through the protected copy constructor, which
 * copies both fields and passes the back-reference logging flag through a helper. Creation,
 * document changes, id changes and id remapping each hand that flag by ref to the same helper.
 * Serialization writes both fields and tags the data with a versioned type whose values
 * SetObjectData later assigns back.
 */
using OblaLio;
using OblaLio.Serialization;
using OblaLio.Collections;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using OblaLio.Geometry;
using static OblaLio.Evaluation;

namespace OblaLio
{
	[Serializable]
	public class OffsetOrdinateDimensionDef : OrdinateDimensionDef, IOffsetOrdinateDimensionDef, IOrdinateDimensionDef, IPlanarLinearDimensionDef, ILinearDimensionDef, IDimensionDef, IDefinition, ICloneable, IVersionedDefinition, IDefinitionWithTrackedReferences, ISerializable
	{
		[XmlIgnore]
		private bool backReferenceLoggingInitiated;

		private IDerivedGeometry itemA;

		private IMoniker<IBaseOrdinateDimension> baseDimensionMoniker;

		public IMoniker<IBaseOrdinateDimension> BaseDimensionMoniker
		{
			get
			{
				return baseDimensionMoniker;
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
				// Nothing happens when the new value is the same reference or compares equal;
				// otherwise Backup runs before the assignment so the prior value is captured.
				if ((object)itemA != value && (itemA == null || !((IEquatable<IDerivedGeometry>)itemA).Equals(value)))
				{
					Backup();
					itemA = value;
				}
			}
		}

		public OffsetOrdinateDimensionDef(IDefinition parent, IMoniker<IBaseOrdinateDimension> baseDimMoniker, IDerivedGeometry itemA)
			: base(parent)
		{
			baseDimensionMoniker = baseDimMoniker;
			this.itemA = itemA;
			// Registers the new definition with the back-reference helper, which may set the
			// logging flag.
			DefinitionBackReferenceManagerHelper.HandleCreated(this, ref backReferenceLoggingInitiated);
		}

		protected OffsetOrdinateDimensionDef(OffsetOrdinateDimensionDef other, bool backup)
			: base((OrdinateDimensionDef)other)
		{
			baseDimensionMoniker = other.baseDimensionMoniker;
			itemA = other.itemA;
			// The source's flag and the backup choice go to the helper, which produces this copy's
			// flag.
			DefinitionBackReferenceManagerHelper.HandleCloneOrBackup(other.backReferenceLoggingInitiated, backup, out backReferenceLoggingInitiated);
		}

		public new IOffsetOrdinateDimension GetEvaluation(IEvalContext context)
		{
			// Casting through object reinterprets the base result and throws InvalidCastException
			// if it is not an IOffsetOrdinateDimension.
			return (IOffsetOrdinateDimension)(object)(IOrdinateDimension)(object)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new OffsetOrdinateDimension(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new OffsetOrdinateDimensionDef(this, backup: false);
		}

		protected internal override Definition CreateBackup()
		{
			return new OffsetOrdinateDimensionDef(this, backup: true);
		}

		public ICollection<TrackedReference> GetTrackedReferences()
		{
			// Only a BasicMoniker is reported; any other moniker kind, or null, adds no reference.
			LazyList<TrackedReference> refs = default(LazyList<TrackedReference>);
			if (baseDimensionMoniker is BasicMoniker basicMoniker)
			{
				refs.Add(TrackedReference.Create<OrdinateToBaselineDimensionReferenceType>(basicMoniker));
			}
			return refs.List;
		}

		protected internal override void DeleteUnmanagedData()
		{
			base.DeleteUnmanagedData();
			// Tracking is stopped by this definition's document and id after the base cleanup.
			DefinitionBackReferenceManager.StopTrackingReferences(((Definition)this).Document, ((Definition)this).Id);
		}

		protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
		{
			base.DocumentChanged(oldDoc, newDoc);
			DefinitionBackReferenceManagerHelper.HandleDocumentChanged(this, oldDoc, newDoc, ref backReferenceLoggingInitiated);
		}

		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			DefinitionBackReferenceManagerHelper.HandleIdChanged(this, oldId, newId, ref backReferenceLoggingInitiated);
		}

		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			// The helper is called before the base remaps ids, so it runs while the ids are still
			// unconverted.
			DefinitionBackReferenceManagerHelper.HandleAdjustObjectIds(this, ref backReferenceLoggingInitiated);
			base.AdjustObjectIds(convertOldIdToNewId);
		}

		/// <summary>
		/// Fields are not set here; SetObjectData assigns them from the versioned data.
		/// </summary>
		protected internal OffsetOrdinateDimensionDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("itemA", (object)itemA);
			info.AddValue("baseDimensionMoniker", (object)baseDimensionMoniker);
			// The same two field names are the ones SetObjectData reads back from the _v1 data.
			DeserializationProxy.SetType(info, typeof(OffsetOrdinateDimensionDef_v1));
		}

		internal void SetObjectData(OffsetOrdinateDimensionDef_v1 data)
		{
			itemA = data.itemA;
			baseDimensionMoniker = data.baseDimensionMoniker;
		}
	}
}
