/*
 * Attaches a color material to a subject definition, evaluates to SurfaceColor, and keeps several
 * pieces of state in step as the definition is created, cloned, backed up, moved or deleted. The
 * public and copy constructors each add one usage count on the material, DeleteUnmanagedData
 * releases it, and SetSurfaceColor moves it from the old material to the new one. Back-reference
 * tracking of the subject goes through DefinitionBackReferenceManagerHelper with the
 * backReferenceLoggingInitiated flag, and every change event is forwarded to a shared per-document
 * update-state tracker. Serialization writes the material and hands reading back to
 * SurfaceColorDef_v1.
 */
using ElroNia;
using OblaLio.Serialization;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OblaLio
{
	internal static class SurfaceColorHelper
	{
		internal static bool EqualColorMaterials(IColorMaterialProvider hasMaterial1, IColorMaterialProvider hasMaterial2)
		{
			// The same reference, including both being null, counts as equal; otherwise a null
			// provider, or a null material on the first provider, gives false.
			if (hasMaterial1 == hasMaterial2)
			{
				return true;
			}
			if (hasMaterial1 == null || hasMaterial2 == null)
			{
				return false;
			}
			IColorMaterial colorMaterial = hasMaterial1.ColorMaterial;
			if (colorMaterial == null)
			{
				return false;
			}
			return colorMaterial.Equals(hasMaterial2.ColorMaterial);
		}
	}

	[Serializable]
	public class SurfaceColorDef : WrapperDef, ISurfaceColorDef, IWrapperDef, IDefinition, ICloneable, IDefinitionWithTrackedReferences, IColorMaterialProvider, IColor, ISerializable
	{
		/// <summary>
		/// Singleton tracker whose constructor sets anyInSessionEver, so the flag marks that the
		/// tracker has been created.
		/// </summary>
		private sealed class GlobalUpdateStateTracker : DefinitionGlobalUpdateStateTracker<ISurfaceColorDef>
		{
			public static GlobalUpdateStateTracker Instance => Singleton<GlobalUpdateStateTracker>.Instance;

			private GlobalUpdateStateTracker()
			{
				anyInSessionEver = true;
			}
		}

		[NonSerialized]
		private static volatile bool anyInSessionEver;

		private IColorMaterial material;

		private bool backReferenceLoggingInitiated;

		public static DefinitionGlobalUpdateState GlobalUpdateState
		{
			get
			{
				// Until the tracker exists, returns Empty without going through the singleton.
				if (!anyInSessionEver)
				{
					return DefinitionGlobalUpdateState.Empty;
				}
				return GlobalUpdateStateTracker.Instance.UpdateState;
			}
		}

		public static bool AnyInSessionEver
		{
			get
			{
				return anyInSessionEver;
			}
		}

		public static DefinitionGlobalUpdateStateKey GlobalUpdateStateKey
		{
			get
			{
				if (!anyInSessionEver)
				{
					return DefinitionGlobalUpdateStateKey.Empty;
				}
				return GlobalUpdateStateTracker.Instance.Key;
			}
		}

		public System.Drawing.Color Color
		{
			get
			{
				// Falls back to DefaultColorMaterial when no material is set.
				return ColorMaterial.Color;
			}
		}

		protected override void BackedUp()
		{
			base.BackedUp();
			// Each backup is reported to the update-state tracker for this document.
			GlobalUpdateStateTracker.Instance.OnModified(Document);
		}

		public ISurfaceColor GetEvaluation(IEvalContext context)
		{
			return (ISurfaceColor)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new SurfaceColor(context, this);
		}

		public sealed override IDefinition Clone()
		{
			return new SurfaceColorDef(this, backup: false);
		}

		protected internal override Definition CreateBackup()
		{
			return new SurfaceColorDef(this, backup: true);
		}

		/// <summary>
		/// When the base update yields no single subject, a new SurfaceColorDef with the same
		/// material is constructed for each surviving subject and false is returned.
		/// </summary>
		protected override bool Update(out IDefinition subjectDef)
		{
			if (!base.Update(out subjectDef))
			{
				return false;
			}
			if (subjectDef == null)
			{
				IPartDef parent = (IPartDef)((IDefinition)this).Parent;
				ICollection<IDefinition> survivingSubjects = base.SurvivingSubjects;
				foreach (IDefinition item in survivingSubjects)
				{
					SurfaceColorDef surfaceColorDef = new SurfaceColorDef(parent, item, material);
				}
				return false;
			}
			return true;
		}

		protected internal override void Added(IDocument doc)
		{
			base.Added(doc);
			GlobalUpdateStateTracker.Instance.OnAdded(doc);
		}

		protected internal override void DeleteUnmanagedData()
		{
			base.DeleteUnmanagedData();
			// Balances the usage count taken in the constructors, then stops tracking this
			// definition's references by its id.
			if (material != null)
			{
				material.UpdateUsageCount(increment: false);
			}
			IDocument document = base.Document;
			DefinitionBackReferenceManager.StopTrackingReferences(document, base.Id);
			GlobalUpdateStateTracker.Instance.OnDeleteUnmanagedData(document);
		}

		protected override void DocumentChanged(IDocument oldDoc, IDocument newDoc)
		{
			base.DocumentChanged(oldDoc, newDoc);
			DefinitionBackReferenceManagerHelper.HandleDocumentChanged(this, oldDoc, newDoc, ref backReferenceLoggingInitiated);
			GlobalUpdateStateTracker.Instance.OnDocumentChanged(oldDoc, newDoc);
		}

		protected override void IdChanged(ObjectId oldId, ObjectId newId)
		{
			base.IdChanged(oldId, newId);
			DefinitionBackReferenceManagerHelper.HandleIdChanged(this, oldId, newId, ref backReferenceLoggingInitiated);
			GlobalUpdateStateTracker.Instance.OnIdChanged(base.Document);
		}

		protected internal override void AdjustObjectIds(Converter<ObjectId, ObjectId> convertOldIdToNewId)
		{
			// Back-reference handling runs before the base converts ids, unlike IdChanged, where
			// it runs after the base call.
			DefinitionBackReferenceManagerHelper.HandleAdjustObjectIds(this, ref backReferenceLoggingInitiated);
			base.AdjustObjectIds(convertOldIdToNewId);
			GlobalUpdateStateTracker.Instance.OnIdChanged(base.Document);
		}

		public SurfaceColorDef(IPartDef parent, IDefinition subject, IColorMaterial material)
			: base(parent, subject)
		{
			this.material = material;
			material.UpdateUsageCount(increment: true);
			DefinitionBackReferenceManagerHelper.HandleCreated(this, ref backReferenceLoggingInitiated);
		}

		protected SurfaceColorDef(SurfaceColorDef other, bool backup)
			: base(other)
		{
			material = other.material;
			material.UpdateUsageCount(increment: true);
			// The new object's logging flag is derived from the source's flag and from whether
			// this is a backup.
			DefinitionBackReferenceManagerHelper.HandleCloneOrBackup(other.backReferenceLoggingInitiated, backup, out backReferenceLoggingInitiated);
		}

		public ICollection<TrackedReference> GetTrackedReferences()
		{
			// Exactly one reference, from this color to its subject's persistent id, typed as
			// SurfaceColorToFaceReferenceType.
			return new TrackedReference[1]
			{
				TrackedReference.Create<SurfaceColorToFaceReferenceType>(new BasicMoniker<IEvaluation>(base.Document.GetPersistentId(base.SubjectId)))
			};
		}

		protected internal SurfaceColorDef(IDeserializationProxy proxy)
			: base(proxy)
		{
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("material", material);
			DeserializationProxy.SetType(info, typeof(SurfaceColorDef_v1));
		}

		/// <summary>
		/// Assigns the material without incrementing its usage count, unlike the constructors.
		/// </summary>
		internal void SetObjectData(SurfaceColorDef_v1 data)
		{
			material = data.material;
		}

		public IColorMaterial ColorMaterial
		{
			get
			{
				if (material != null)
				{
					return material;
				}
				return DefaultColorMaterial.Instance;
			}
		}

		public void SetSurfaceColor(IColorMaterial value)
		{
			// Compares by reference; on a change the old material is released, Backup runs, and
			// the new material gains a usage count.
			if (material != value)
			{
				material.UpdateUsageCount(increment: false);
				Backup();
				material = value;
				material.UpdateUsageCount(increment: true);
			}
		}

		bool IColor.Equals(IColor other)
		{
			// Equality compares color materials, so any IColorMaterialProvider with an equal
			// material matches this definition.
			return SurfaceColorHelper.EqualColorMaterials(this, other as IColorMaterialProvider);
		}
	}
}
