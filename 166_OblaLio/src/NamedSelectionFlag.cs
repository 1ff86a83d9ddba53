/*
 * A named-selection flag keeps a derived double value, a nullable check value and a lock flag on
 * its definition, and the evaluation and occurrence types expose them. NamedSelectionFlag.Create
 * reads the derived value in the parent's context to seed the check value, builds the definition
 * and returns its evaluation for that context. The occurrence passes the check value, lock flag,
 * derived value and remapping to its Original, so all of these resolve to the one definition's
 * fields. The definition's setters and remap call Backup only when a field actually changes.
 */
using System;
using OblaLio.Serialization;
using OblaLio.Geometry;
using OblaLio.UserInterface;
using OblaLio.Collections;

namespace OblaLio
{
	/// <summary>
	/// Evaluation for named selection flag
	/// </summary>
	public class NamedSelectionFlag : Evaluation, INamedSelectionFlag
	{
		/// <summary>
		/// Used only through CheckUpdate, which hands this evaluation to it.
		/// </summary>
		private CachedDataState cachedDataState;

		/// <summary>
		/// This constructor is internal since all evaluations are created with Definition.GetEvaluation(IEvalContext context)
		/// If client code calls this directly, it will bypass the caching system that makes sure that one definition has
		/// exactly one evaluation per context.
		/// </summary>
		protected internal NamedSelectionFlag(IEvalContext context, INamedSelectionFlagDef def) : base(context, def) { }

		/// <summary>
		/// The instance is cast to ITransformInstance, so passing any other kind of instance throws
		/// an InvalidCastException.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance) => new NamedSelectionFlagOcc(((ITransformInstance)instance), this);

		public void RecordUpdateState(IUpdateState state) => base.RecordUpdateState(state);

		public IMoniker<INamedSelectionFlag> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<INamedSelectionFlag>(sourceContext);

		public IMoniker<INamedSelectionFlag> Moniker => GetMoniker<INamedSelectionFlag>(Context);

		public new INamedSelectionFlagDef Definition => (INamedSelectionFlagDef)base.Definition;

		public new IStoredSelection Parent { get => (IStoredSelection)base.Parent; set => base.Parent = value; }

		protected void CheckUpdate() => cachedDataState.CheckUpdate(this);

		public void Update() => base.Update();

		public static INamedSelectionFlag Create(IStoredSelection parent, IDerivedValue<double> derivedValue)
		{
			// The new flag starts locked unless ApplicationHelperBase.Instance.IsDisco is true.
			bool isValueLocked = !ApplicationHelperBase.Instance.IsDisco;
			// The check value is a snapshot taken once, at creation, in the parent's context; it
			// can be null.
			Double? checkValue = derivedValue.GetValue(parent.Context);
			var def = new NamedSelectionFlagDef(parent.Definition, derivedValue, checkValue, isValueLocked);
			return def.GetEvaluation(parent.Context);
		}

		/// <summary>
		/// The explicit interface member returns the untyped base definition, while the public
		/// Definition above returns the same object cast to INamedSelectionFlagDef.
		/// </summary>
		IDefinition IEvaluation.Definition => base.Definition;

		public Double? CheckValue
		{
			get => Definition.CheckValue;
			set => Definition.CheckValue = value;
		}

		public IDerivedValue<double> DerivedValue => Definition.DerivedValue;

		public Boolean IsValueLocked
		{
			get => Definition.IsValueLocked;
			set => Definition.IsValueLocked = value;
		}

		public Boolean TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation)
			=> Definition.TryRemapDerivedValue(oldEvalContext, newEvalContext, remapDelegatEvaluation);

		public INamedSelectionFlag CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
		{
			// Remapping moves the derived value into the new parent's context through the
			// transform; if remapping fails or does not yield a double-valued result, the
			// unremapped derived value is kept.
			IDerivedValue<double> derivedValue = DerivedValue;
			if (derivedValue != null
				&& derivedValue.TryCreateRemappedCopy(Context, newParent.Context, new RemapEvaluation(transform.GetTransformedVersion<IEvaluation>), out IDerivedObject remappedDerivedValue)
				&& remappedDerivedValue is IDerivedValue<double> remappedDerivedValue1)
				derivedValue = remappedDerivedValue1;
			// Create rereads the check value in the new parent's context and recomputes the lock
			// flag, so this flag's current CheckValue and IsValueLocked are not carried over.
			return Create(newParent, derivedValue);
		}
	}

	/// <summary>
	/// Occurrence for named selection flag
	/// </summary>
	public class NamedSelectionFlagOcc : TransformOcc, INamedSelectionFlagOcc
	{
		public NamedSelectionFlagOcc(ITransformInstance instance, INamedSelectionFlag original) : base(instance, original) { }

		public new INamedSelectionFlag Original => (INamedSelectionFlag)base.Original;

		public new INamedSelectionFlag Master => (INamedSelectionFlag)base.Master;

		public IMoniker<INamedSelectionFlag> GetTargetMoniker(IEvalContext sourceContext) => GetMoniker<INamedSelectionFlag>(sourceContext);

		public IMoniker<INamedSelectionFlag> Moniker => GetMoniker<INamedSelectionFlag>(Context);

		public new INamedSelectionFlagDef Definition => (INamedSelectionFlagDef)base.Definition;

		/// <summary>
		/// An occurrence cannot be reparented; only reading Parent is supported.
		/// </summary>
		public new IStoredSelection Parent { get => (IStoredSelection)base.Parent; set => throw ErrorNotSupported; }

		public sealed override IOccurrence CreateOccurrence(IInstance instance) => new NamedSelectionFlagOcc(((ITransformInstance)instance), this);

		/// <summary>
		/// Reads and writes go to Original, so setting the value on an occurrence changes it for
		/// the evaluation it wraps as well.
		/// </summary>
		public Double? CheckValue
		{
			get => Original.CheckValue;
			set => Original.CheckValue = value;
		}

		public IDerivedValue<double> DerivedValue => Original.DerivedValue;

		public Boolean IsValueLocked
		{
			get => Original.IsValueLocked;
			set => Original.IsValueLocked = value;
		}

		public Boolean TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation)
			=> Original.TryRemapDerivedValue(oldEvalContext, newEvalContext, remapDelegatEvaluation);

		/// <summary>
		/// The copy is built by the Original, from its derived value, not from anything held by
		/// this occurrence.
		/// </summary>
		public INamedSelectionFlag CreateTransformedCopy(INamedSelection newParent, OccurrenceTransform transform)
			=> Original.CreateTransformedCopy(newParent, transform);
	}

	/// <summary>
	/// Definition for named selection flag
	/// </summary>
	[Serializable]
	public class NamedSelectionFlagDef : DefinitionWithUpdate, INamedSelectionFlagDef
	{
		/// <summary>
		/// One update-worker key is shared by every flag definition and returned by
		/// UpdateWorkerKey.
		/// </summary>
		private static readonly DefinitionUpdateWorkerKey definitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;

		internal NamedSelectionFlagDef(IStoredSelectionDef parent, IDerivedValue<double> derivedValue, Double? checkValue, Boolean isValueLocked)
			: base(parent)
		{
			this.derivedValue = derivedValue;
			this.checkValue = checkValue;
			this.isValueLocked = isValueLocked;
		}

		protected NamedSelectionFlagDef(NamedSelectionFlagDef other) : base(other)
		{
			derivedValue = other.derivedValue;
			checkValue = other.checkValue;
			isValueLocked = other.isValueLocked;
		}

		public INamedSelectionFlag GetEvaluation(IEvalContext context) => (INamedSelectionFlag)base.GetEvaluation(context);

		public sealed override IEvaluation CreateEvaluation(IEvalContext context) => new NamedSelectionFlag(context, this);

		public sealed override IDefinition Clone() => new NamedSelectionFlagDef(this);

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker() => DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();

		public override DefinitionUpdateWorkerKey UpdateWorkerKey { get { return definitionUpdateWorkerKey; } }

		public override bool Update()
		{
			// The definition has no state of its own to refresh, so its result is exactly the base
			// update's result.
			if (!base.Update())
				return false;

			return true;
		}

		protected internal NamedSelectionFlagDef(IDeserializationProxy proxy) : base(proxy) { }

		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("checkValue", checkValue);
			info.AddValue("derivedValue", derivedValue);
			info.AddValue("isValueLocked", isValueLocked);
			// The data is tagged for NamedSelectionFlagDef_v1, whose fields SetObjectData copies
			// back in the same three values.
			DeserializationProxy.SetType(info, typeof(NamedSelectionFlagDef_v1));
		}

		internal void SetObjectData(NamedSelectionFlagDef_v1 data)
		{
			checkValue = data.checkValue;
			derivedValue = data.derivedValue;
			isValueLocked = data.isValueLocked;
		}

		private IDerivedValue<double> derivedValue;
		private Double? checkValue;
		private bool isValueLocked;

		public Double? CheckValue
		{
			get => checkValue;
			set
			{
				// Double? equality treats two nulls as equal, so setting null over null returns
				// early with no Backup.
				if (checkValue == value)
					return;
				Backup();
				checkValue = value;
			}
		}

		public IDerivedValue<double> DerivedValue => derivedValue;

		public Boolean IsValueLocked
		{
			get => isValueLocked;
			set
			{
				if (isValueLocked == value)
					return;
				Backup();
				isValueLocked = value;
			}
		}
		/// <summary>
		/// A plain auto-property: setting it calls no Backup, and GetObjectData does not store it.
		/// </summary>
		public Boolean CheckFailed { get; set; }
		public Boolean TryRemapDerivedValue(IEvalContext oldEvalContext, IEvalContext newEvalContext, RemapEvaluation remapDelegatEvaluation)
		{
			// On either failure the field is left as it was and Backup is not called; Backup runs
			// only just before a successful replacement.
			if (!derivedValue.TryCreateRemappedCopy(oldEvalContext, newEvalContext, remapDelegatEvaluation, out IDerivedObject remappedDerivedValue))
				return false;
			if (!(remappedDerivedValue is IDerivedValue<double> remappedDerivedValue1))
				return false;
			Backup();
			derivedValue = remappedDerivedValue1;
			return true;
		}
	}
}
