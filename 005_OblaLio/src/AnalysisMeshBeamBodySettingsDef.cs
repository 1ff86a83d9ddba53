/*
 * Holds mesh settings for a group of beam bodies: the beam monikers, a body diagonal length, the
 * parameter values kept by the flexible-parameter base, a map of default values and a
 * per-parameter flag for user edits. Update checks the definition, follows each beam moniker to
 * its live definition or its survivors and adds those to the set. It keeps the
 * AnalysisMeshBeamBodySettings cache in step and removes the cache entry whenever a check fails.
 * The public mutators call Backup before changing state, and serialization goes through the _v1
 * data type in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Serialization;

namespace OblaLio
{
	[Serializable]
	public class AnalysisMeshBeamBodySettingsDef : ObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IAnalysisMeshBeamBodySettingsDef, IObjectWithFlexibleParametersDef<AnalysisMeshSettingsParameterType>, IDefinition, ICloneable, ISerializable
	{
		/// <summary>
		/// Returned as is by Beams, so changes made through that property change this set.
		/// </summary>
		private OblaLio.Collections.Set<IMoniker<IBeam>> beams;
		private double bodyDiagonal;
		/// <summary>
		/// Keyed by ExtensibleEnum, while the public methods take AnalysisMeshSettingsParameterType
		/// and convert the key in each direction.
		/// </summary>
		private Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> defaultsMap;
		/// <summary>
		/// Every key present in the defaults at construction starts out false;
		/// SetPropertyModifiedByUser records the given flag only for keys already here.
		/// </summary>
		private Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool> propertyModifiedMap;
		private static readonly DefinitionUpdateWorkerKey DefinitionUpdateWorkerKey;
		public sealed override IDefinition Clone()
		{
			return new AnalysisMeshBeamBodySettingsDef(this);
		}

		/// <summary>
		/// Defaults are copied one by one, so a later entry with the same key overwrites an earlier
		/// one; each distinct default key then gets a modified flag of false.
		/// </summary>
		internal AnalysisMeshBeamBodySettingsDef(IPartDef parent, ICollection<IMoniker<IBeam>> beams, IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> parameterMap, double diagonal, IEnumerable<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> defaults) : base(parent, parameterMap)
		{
			this.beams = new OblaLio.Collections.Set<IMoniker<IBeam>>(beams);
			bodyDiagonal = diagonal;
			defaultsMap = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue>();
			foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> kvp in defaults)
			{
				defaultsMap[kvp.Key] = kvp.Value;
			}
			propertyModifiedMap = new Dictionary<ExtensibleEnum<AnalysisMeshSettingsParameterType>, bool>();
			foreach (KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> item in defaultsMap)
			{
				propertyModifiedMap[item.Key] = false;
			}
		}

		/// <summary>
		/// Used by Clone; the set and both dictionaries are rebuilt for the copy.
		/// </summary>
		protected AnalysisMeshBeamBodySettingsDef (AnalysisMeshBeamBodySettingsDef other) : base(other)
		{
			beams = new OblaLio.Collections.Set<IMoniker<IBeam>>(other.beams);
			bodyDiagonal = other.bodyDiagonal;
			DictionaryHelper.CopyDictionaryOnto(other.defaultsMap, ref defaultsMap);
			DictionaryHelper.CopyDictionaryOnto(other.propertyModifiedMap, ref propertyModifiedMap);
		}

		/// <summary>
		/// Narrows the base result to the beam body settings interface that CreateEvaluation below
		/// constructs.
		/// </summary>
		public new IAnalysisMeshBeamBodySettings GetEvaluation(IEvalContext context)
		{
			return (IAnalysisMeshBeamBodySettings)base.GetEvaluation(context);
		}

		public sealed override IEvaluation CreateEvaluation(IEvalContext context)
		{
			return new AnalysisMeshBeamBodySettings(context, this);
		}

		/// <summary>
		/// The key names the no-post-update worker, which is the same kind
		/// CreateDefinitionUpdateWorker returns, so the key and the worker match.
		/// </summary>
		static AnalysisMeshBeamBodySettingsDef()
		{
			AnalysisMeshBeamBodySettingsDef.DefinitionUpdateWorkerKey = DefaultDefinitionUpdateWorkerWithNoPostUpdate.StaticKey;
		}

		public override DefinitionUpdateWorker CreateDefinitionUpdateWorker()
		{
			return DefaultDefinitionUpdateWorkerWithNoPostUpdate.CreateWorker();
		}

		public override DefinitionUpdateWorkerKey UpdateWorkerKey => DefinitionUpdateWorkerKey;

		/// <summary>
		/// Three checks fail early, each removing the cache entry: no beams, the base update
		/// failing, and an empty parameter map; the beam check runs first, before the base update.
		/// </summary>
		public override bool Update()
		{
			if (Beams == null || !Beams.Any<IMoniker<IBeam>>())
			{
				AnalysisMeshBeamBodySettings.RemoveSettingsCache(this);
				return false;
			}
			if (!base.Update())
			{
				AnalysisMeshBeamBodySettings.RemoveSettingsCache(this);
				return false;
			}
			if (CollectionHelper.IsEmpty(base.ParameterMap))
			{
				AnalysisMeshBeamBodySettings.RemoveSettingsCache(this);
				return false;
			}
			IDocument document = base.Document;
			IEvalContext context = DocManager.Instance.GetContext(document);
			// Collects the current definition of each basic moniker, or the definitions of its
			// survivors when the original is gone.
			HashSet<IMoniker<IBeam>> nomBodyMonikersToAdd = new HashSet<IMoniker<IBeam>>();
			foreach (IMoniker<IBeam> moniker in Beams)
			{
				if (moniker is BasicMoniker<IBeam> originalOrSurvivors)
				{
					foreach (IBeamDef item in GetOriginalOrSurvivors(document, originalOrSurvivors))
					{
						nomBodyMonikersToAdd.Add(new BasicMoniker<IBeam>(item));
					}
				}
			}
			// The found monikers are merged into the set and reported to the cache as additions
			// with no removals; the original monikers are left in the set.
			if (nomBodyMonikersToAdd.Any())
			{
				CollectionHelper.AddUnique(beams, nomBodyMonikersToAdd);
				AnalysisMeshBeamBodySettings.UpdateSettingsCache(this, nomBodyMonikersToAdd, EmptyCollection<IMoniker<IBeam>>.Default);
			}
			// Fails only when every moniker resolves to null; with three beams where one still
			// resolves, Update returns true.
			if (beams.Select((IMoniker<IBeam> bodyMoniker) => bodyMoniker.Resolve(context)).All((IBeam beamBody) => beamBody == null))
			{
				AnalysisMeshBeamBodySettings.RemoveSettingsCache(this);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the beam itself when its definition exists, is a beam and is not deleted.
		/// Otherwise it returns the survivors, skipping non-basic monikers, empty persistent ids,
		/// empty object ids and definitions that are not beams. A moniker that is not basic yields
		/// an empty list.
		/// </summary>
		private static IEnumerable<IBeamDef> GetOriginalOrSurvivors(IDocument doc, IMoniker<IBeam> nomBodyMoniker)
		{
			List<IBeamDef> list = new List<IBeamDef>();
			if (!(nomBodyMoniker is BasicMoniker<IBeam> basicMoniker))
			{
				return list;
			}
			ObjectId id = doc.GetObjectId(((BasicMoniker)basicMoniker).Id);
			if (doc.GetDefinition(id) is IBeamDef eachBeam && !((IDefinition)eachBeam).IsDeleted)
			{
				list.Add(eachBeam);
			}
			else if (doc.HasSurvivors(nomBodyMoniker))
			{
				foreach (IMoniker survivor in doc.GetSurvivors(nomBodyMoniker))
				{
					if (!(survivor is BasicMoniker s))
					{
						continue;
					}
					PersistentId persistentId = s.Id;
					if (!(persistentId == PersistentId.Empty))
					{
						ObjectId objectId = doc.GetObjectId(persistentId);
						if (!(objectId == ObjectId.Empty) && doc.GetDefinition(objectId) is IBeamDef item)
						{
							list.Add(item);
						}
					}
				}
			}
			return list;
		}

		/// <summary>
		/// Sets none of this class's fields; SetObjectData assigns them from the _v1 data.
		/// </summary>
		protected internal AnalysisMeshBeamBodySettingsDef(IDeserializationProxy proxy) : base(proxy)
		{
		}

		/// <summary>
		/// Collections are stored as arrays under fixed key names and the info is tagged with the
		/// _v1 type, so these names form the persisted format.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("beams", CollectionHelper.ToArray(beams));
			info.AddValue("bodyDiagonal", bodyDiagonal);
			info.AddValue("defaultsMap", ArrayHelper.Create(defaultsMap));
			info.AddValue("propertyModifiedMap", ArrayHelper.Create(propertyModifiedMap));
			DeserializationProxy.SetType(info, typeof(AnalysisMeshBeamBodySettingsDef_v1));
		}

		/// <summary>
		/// Null data leaves the current state unchanged. The beam set is rebuilt from scratch,
		/// while both dictionaries are copied onto the existing fields.
		/// </summary>
		internal void SetObjectData(AnalysisMeshBeamBodySettingsDef_v1 data)
		{
			if (data == null)
			{
				return;
			}
			beams = new OblaLio.Collections.Set<IMoniker<IBeam>>();
			foreach (IMoniker<IBeam> beam in data.beams)
			{
				beams.Add(beam);
			}
			bodyDiagonal = data.bodyDiagonal;
			DictionaryHelper.CopyDictionaryOnto(data.defaultsMap, ref defaultsMap);
			DictionaryHelper.CopyDictionaryOnto(data.propertyModifiedMap, ref propertyModifiedMap);
		}

		public ICollection<IMoniker<IBeam>> Beams
		{
			get
			{
				return beams;
			}
		}

		public double BodyDiagonal
		{
			get
			{
				return bodyDiagonal;
			}
			set
			{
				// A value within the length tolerance of the current one counts as unchanged, so
				// no Backup is taken and nothing is stored.
				if (!Accuracy.EqualLengths(value, bodyDiagonal))
				{
					Backup();
					bodyDiagonal = value;
				}
			}
		}

		public IFlexibleParameterValue GetCurrentValue(AnalysisMeshSettingsParameterType parameterType)
		{
			// Returns null when the parameter has no current value.
			if (!base.ParameterMap.TryGetValue(parameterType, out var value))
			{
				return null;
			}
			return (IFlexibleParameterValue)value;
		}

		public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllCurrentValues()
		{
			// Builds a new dictionary, so edits to the result do not reach the parameter map.
			return base.ParameterMap.ToDictionary((KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> pair) => (AnalysisMeshSettingsParameterType)pair.Key, (KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> pair) => pair.Value);
		}

		public IFlexibleParameterValue GetDefaultValue(AnalysisMeshSettingsParameterType parameterType)
		{
			if (!defaultsMap.TryGetValue(parameterType, out var value))
			{
				return null;
			}
			return (IFlexibleParameterValue)value;
		}

		public IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> GetAllDefaultValues()
		{
			return defaultsMap.ToDictionary((KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> pair) => (AnalysisMeshSettingsParameterType)pair.Key, (KeyValuePair<ExtensibleEnum<AnalysisMeshSettingsParameterType>, IFlexibleParameterValue> pair) => pair.Value);
		}

		/// <summary>
		/// Merges rather than replaces: keys missing from newDefaults keep their old defaults, and
		/// new keys get no modified flag.
		/// </summary>
		public void UpdateDefaults(IDictionary<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefaults)
		{
			Backup();
			foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> newDefault in newDefaults)
			{
				defaultsMap[newDefault.Key] = newDefault.Value;
			}
		}

		/// <summary>
		/// For a key with no flag yet, false is stored whatever setFlag says; calling this with
		/// true on such a key records false.
		/// </summary>
		public void SetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType, bool setFlag)
		{
			Backup();
			if (propertyModifiedMap.ContainsKey(parameterType))
			{
				propertyModifiedMap[parameterType] = setFlag;
			}
			else
			{
				propertyModifiedMap[parameterType] = false;
			}
		}

		public bool GetPropertyModifiedByUser(AnalysisMeshSettingsParameterType parameterType)
		{
			// Unknown keys read as not modified.
			if (propertyModifiedMap.TryGetValue(parameterType, out var value))
			{
				return value;
			}
			return false;
		}

		/// <summary>
		/// Rebuilt on each access from the entries whose flag is true.
		/// </summary>
		public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesModifiedByUser => (from entry in propertyModifiedMap
			where entry.Value
			select entry.Key into value
			select (AnalysisMeshSettingsParameterType)value).ToList();

		/// <summary>
		/// Lists every parameter that currently has a value in the parameter map.
		/// </summary>
		public ICollection<AnalysisMeshSettingsParameterType> ListOfPropertiesForReset => (from entry in base.ParameterMap
			select entry.Key into value
			select (AnalysisMeshSettingsParameterType)value).ToList();

		/// <summary>
		/// Removes the monikers from the set and reports them to the cache as removals with no
		/// additions.
		/// </summary>
		public void RemoveBeamBodiesFromSettings(ICollection<IMoniker<IBeam>> beamBodies)
		{
			Backup();
			beams.RemoveRange(beamBodies);
			AnalysisMeshBeamBodySettings.UpdateSettingsCache(this, EmptyCollection<IMoniker<IBeam>>.Default, beamBodies);
		}

		public void RemovePropertyListFromMap(ICollection<AnalysisMeshSettingsParameterType> propertyList)
		{
			Backup();
			// Keys with no current value are skipped, so only present parameters reach
			// RemoveParameter.
			foreach (AnalysisMeshSettingsParameterType item in propertyList.Where((AnalysisMeshSettingsParameterType item) => base.ParameterMap.ContainsKey(item)))
			{
				RemoveParameter(item);
			}
		}

		/// <summary>
		/// Changes only the parameter map; defaults and modified flags stay as they are.
		/// </summary>
		public void AddPropertyListToMap(ICollection<KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue>> propertyList)
		{
			Backup();
			foreach (KeyValuePair<AnalysisMeshSettingsParameterType, IFlexibleParameterValue> propertyItem in propertyList)
			{
				base.ParameterMap.Add(propertyItem.Key, propertyItem.Value);
			}
		}
	}
}
