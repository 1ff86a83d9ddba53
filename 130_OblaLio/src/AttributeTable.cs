/*
 * Evaluates an attribute table in one evaluation context and turns evaluation keys into the form
 * its AttributeTableDef stores: either a layer name, or an instance-moniker path plus the id of
 * the master's definition. Most reads, writes and removals first ask Occurrence for the key's path
 * and master. Layers in tables that pass UseLayerTable skip that step and go straight to the
 * name-based store. Path lookups return per-object dictionaries keyed by attribute type.
 * GetAttributesForPath resolves those back into evaluations, and WalkAttributesOfEvalAndChildren
 * filters them across all stored paths.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio
{
	//! <summary cref='EditorObject'><b>AttributeTable</b> can store association among attributes and <see cref='EditorObject'/>Editor Objects</summary
	public class AttributeTable : Evaluation, IAttributeTable
	{
		/// <summary>
		/// Builds a fresh definition from the parent's definition and evaluates it in the parent's
		/// context. The cast uses as, so a definition that is not an IHasAttributeTableDef is
		/// passed on as null. The parent must be an IEvaluation, or the explicit casts throw
		/// InvalidCastException.
		/// </summary>
		public static IAttributeTable Create(IHasAttributeTable parent)
		{
			return ((IAttributeTableDef)(new AttributeTableDef(((IEvaluation)parent).Definition as IHasAttributeTableDef))).GetEvaluation(((IEvaluation)parent).Context);
		}

        #region Constructors

        //Make this protected internal because it will get called by AttributeTableDef.GetEvaluation
        protected internal AttributeTable(IEvalContext context, AttributeTableDef def)
			: base(context, def)
		{
		}

		#endregion
		#region Properties

		/// <summary>
		/// Object ids are resolved relative to the source context of the path's last instance, so a
		/// path [A, B] uses B's source context. An empty path falls back to this table's own
		/// context.
		/// </summary>
		private IEvalContext GetContextForPath(IList<IInstance> path)
		{
			if (path.Count > 0)
				return path[path.Count - 1].Source.Context;
			return Context;
		}

		#endregion // "Properties"

		#region Members

		/// <summary>
		/// Always returns null, and sealing keeps subclasses from returning occurrences.
		/// </summary>
		public sealed override IOccurrence CreateOccurrence(IInstance instance)
		{ return null; }

		#endregion // "Members"

        #region IAttributeTable Members

        /// <summary>
        /// Unlike Moniker, which is built relative to this table's own context, this builds the
        /// moniker relative to the caller's source context.
        /// </summary>
        public IMoniker<IAttributeTable> GetTargetMoniker(IEvalContext sourceContext)
        {
            return GetMoniker<IAttributeTable>(sourceContext);
        }

        public IMoniker<IAttributeTable> Moniker
        {
            get { return GetMoniker<IAttributeTable>(Context); }
        }

        public new IAttributeTableDef Definition
        {
            get { return (IAttributeTableDef)base.Definition; }
        }

        /// <summary>
        /// The setter casts to IEvaluation, so a value that is not also an evaluation throws
        /// InvalidCastException.
        /// </summary>
        public new IHasAttributeTable Parent
        {
            get { return (IHasAttributeTable)base.Parent; }
            set { base.Parent = (IEvaluation)value; }
        }

        /// <summary>
        /// Layers in tables that pass UseLayerTable are looked up by name. Every other key,
        /// including layers in older tables, is looked up by its instance path and the id of its
        /// master's definition.
        /// </summary>
        public ICollection<IAttribute> this[IEvaluation key]
        {
            get
            {
                ILayer layer = key as ILayer;
                if (layer != null && UseLayerTable())
                    return Definition.GetAttributes(layer.Name);
                IList<IInstance> path;
                IEvaluation master;
                Occurrence.GetPathAndMaster(key, out path, out master);
                return Definition.GetAttributes(InstanceMonikerList.Create(path), master.Definition.Id);
            }
        }

        private bool UseLayerTable()
        {
            // Only tables created in the current release (Release231Dev, the version new tables are
            // created in) or later store layer attributes by layer name; older
            // tables store layers by path and object id like other evaluations.
            return CreatedInVersion >= BuildVersion.MajorReleaseVersions.Release231Dev;
        }

        /// <summary>
        /// The path is fetched with the null-tolerant variant before the layer check. If nothing is
        /// stored for that path the result is default(T). Otherwise the master's document and id
        /// pick the attribute out of the path's per-object table.
        /// </summary>
        public T GetAttribute<T>(IEvaluation key)
			where T : IAttribute
		{
			IEvaluation master;
			List<IInstance> path;
			Occurrence.GetPathOrNullAndMaster(key, out path, out master);

            ILayer layer = key as ILayer;
            if (layer != null && UseLayerTable())
                return Definition.GetAttribute<T>(layer.Name);

            IDictionary<ObjectId, Dictionary<Type, IAttribute>> objectIdsForPathOrNull = Definition.GetObjectIdsForPathOrNull(InstanceMonikerList.Create(path));
			if (objectIdsForPathOrNull == null)
				return default(T);

            ObjectId id = master.Definition.Id;
            IDocument doc = master.Context.Document;
            return AttributeTableDef.DoGetAttribute<T>(doc, id, objectIdsForPathOrNull);
		}

		/// <summary>
		/// All keys share one path, so that path's per-object table is fetched once, before the
		/// loop. The result array keeps the order of keys. Unlike GetAttribute, each key's own
		/// definition id and document are used, not a master's. Any non-layer key whose path has no
		/// stored table yields default(T).
		/// </summary>
		public ICollection<T> GetAttributes<TKey, T>(ICollection<TKey> keys, IList<IInstance> path)
			where TKey : IEvaluation
			where T : IAttribute
		{
			IDictionary<ObjectId, Dictionary<Type, IAttribute>> objectIdsForPathOrNull = Definition.GetObjectIdsForPathOrNull(InstanceMonikerList.Create(path));
			T[] attributes = new T[keys.Count];
            int i = 0;
            foreach (TKey key in keys)
            {
                ILayer layer = key as ILayer;
                if (layer != null && UseLayerTable())
                {
                    attributes[i++] = Definition.GetAttribute<T>(layer.Name);
                    continue;
                }

                if (objectIdsForPathOrNull == null)
					attributes[i++] = default(T);
				else
                {
                    ObjectId id = key.Definition.Id;
                    IDocument doc = key.Context.Document;
                    attributes[i++] = AttributeTableDef.DoGetAttribute<T>(doc, id, objectIdsForPathOrNull);
                }
			}

			return attributes;
		}

		public void SetAttribute(IEvaluation key, IAttribute attribute)
		{
			Add(key, attribute);
		}

		/// <summary>
		/// Each stored moniker list is resolved against this context. Lists that resolve to null
		/// are dropped, so the result can be shorter than Definition.Paths.
		/// </summary>
		public ICollection<IList<IInstance>> Paths
		{
			get
			{
				LazyList<IList<IInstance>> paths = new LazyList<IList<IInstance>>();
				IEvalContext context = Context;
				foreach (InstanceMonikerList path in Definition.Paths)
				{
					IList<IInstance> instancePath = path.GetPath(context);
					if (instancePath != null)
						paths.Add(instancePath);
				}
				return paths.List;
			}
		}

		public void ReplacePath(IList<IInstance> oldPath, IList<IInstance> newPath)
		{
			Definition.ReplacePath(InstanceMonikerList.Create(oldPath), InstanceMonikerList.Create(newPath));
		}

		/// <summary>
		/// For one path, finds every stored object that has an attribute of type T, or any
		/// attribute when T is IAttribute itself. Each object id is resolved to the evaluations it
		/// denotes, and only those of type TFilter are kept.
		/// </summary>
		public IDictionary<TFilter, T> GetAttributesForPath<TFilter, T>(IList<IInstance> path)
			where TFilter : class, IEvaluation
			where T : IAttribute
		{
			InstanceMonikerList monikerList = InstanceMonikerList.Create(path);
			IDictionary<ObjectId, Dictionary<Type, IAttribute>> objectIdTable = Definition.GetObjectIdsForPath(monikerList);

			Dictionary<TFilter, T> result = null;
			Dictionary<TFilter, int> genToVal = null;

			bool matchAnyType = typeof(T) == typeof(IAttribute);
			foreach (KeyValuePair<ObjectId, Dictionary<Type, IAttribute>> kvp in objectIdTable)
			{
				if (matchAnyType || kvp.Value.ContainsKey(typeof(T)))
				{//no point in evaluating, if there's no attributes table here
					IEnumerable<Tuple<IEvaluation, int>> evalTypes = Occurrence.GetEvalAndGenerationFromIdAndPath(GetContextForPath(path), EmptyArray<IInstance>.Default, kvp.Key);
					foreach (Tuple<IEvaluation, int> gen in evalTypes)
					{
						TFilter t = gen.Item1 as TFilter;
						if (t != null)
						{
							// Both dictionaries are created on the first match, so a path with no
							// matches returns the shared empty dictionary instead.
							if (result == null)
							{
								result = new Dictionary<TFilter, T>();
								genToVal = new Dictionary<TFilter, int>();
							}
							int val;
							// When one evaluation is reached more than once, the smallest
							// generation wins and a tie goes to the later one. For example,
							// generations 3, 1, 2 leave 1: 1 replaces 3, but 2 does not replace 1.
							if (!genToVal.TryGetValue(t, out val) || (val >= gen.Item2))
							{
								IAttribute attr;
								// When matching any type and T itself is not a key, the first
								// attribute in the object's dictionary is taken.
								if (!kvp.Value.TryGetValue(typeof(T), out attr))
									foreach (IAttribute a in kvp.Value.Values) { attr = a; break; }
								result[t] = (T)attr;
								genToVal[t] = gen.Item2;
							}
						}
					}
				}
			}

			return result ?? EmptyDictionary<TFilter, T>.Default;
		}

		/// <summary>
		/// Runs lazily as an iterator, so nothing happens until enumeration, including the path
		/// lookup for eval. A stored path is kept only if it starts in eval's eval space and, when
		/// eval has a non-empty path, begins with that path. For evalPath [A], path [A, B] is kept
		/// with rest [B], while [C] is skipped.
		/// </summary>
		public IEnumerable<KeyValuePair<TFilter, T>> WalkAttributesOfEvalAndChildren<TFilter, T>(IEvaluation eval)
			where TFilter : class, IEvaluation
			where T : IAttribute
		{
			IList<IInstance> evalPath;
			IEvaluation master;
			Occurrence.GetPathAndMaster(eval, out evalPath, out master);
			IEvalSpace evalSpace = OccurrenceTransform.GetEvalSpace(eval);
			foreach (IList<IInstance> path in Paths)
			{
				if (path.Count > 0)
				{
					IEvalSpace pathSpace = path[0].Parent as IEvalSpace;
					if (pathSpace != evalSpace)
						continue;
				}

				if (evalPath.Count > 0 && (path.Count < evalPath.Count || !ListHelper.Equals(evalPath, new SubList<IInstance>(path, 0, evalPath.Count))))
					continue;

                IList<IInstance> restPath = new SubList<IInstance>(path, evalPath.Count, path.Count - evalPath.Count);
                IDictionary<TFilter, T> results = GetAttributesForPath<TFilter, T>(path);
                foreach (KeyValuePair<TFilter, T> kvp in results)
                {
                    // Below eval's own level, an entry is kept if the next instance sits directly
                    // in master or master contains the key. At eval's own level, only keys that
                    // master contains are kept.
                    if (restPath.Count > 0)
                    {
                        if (restPath[0].Parent != master && !master.IsParentOf(kvp.Key))
                            continue;
                    }
                    else
                    {
                        if (!master.IsParentOf(kvp.Key))
                            continue;
                    }

					// Each hit is mapped to its equivalent occurrence along the stored path, and
					// hits without one are dropped.
					TFilter o = Occurrence.GetEquivalentOccurrence<TFilter, IInstance>(path, kvp.Key);
                    if (o != null)
						yield return new KeyValuePair<TFilter, T>(o, kvp.Value);
				}
			}
		}

		public void CheckForDeletedPathsRequired()
		{
			Definition.CheckForDeletedPathsRequired();
		}

		#endregion // "Members"

		/// <summary>
		/// Follows the same rule as the indexer (layer name for tables that pass UseLayerTable,
		/// otherwise path plus master id), so a read of the same key finds what is written here.
		/// </summary>
		private void Add(IEvaluation key, IAttribute value)
		{
			ILayer layer = key as ILayer;
			if (layer != null && UseLayerTable())
			{
				Definition.SetAttribute(layer.Name, value);
				return;
			}
			IList<IInstance> path;
			IEvaluation master;
			Occurrence.GetPathAndMaster(key, out path, out master);
            Definition.SetAttribute(InstanceMonikerList.Create(path), master.Definition.Id, value);
		}

		/// <summary>
		/// A layer key is removed by name and then also by path and master id, and true is returned
		/// in every case.
		/// </summary>
		public bool Remove(IEvaluation key, IAttribute value)
		{
			ILayer layer = key as ILayer;
			if (layer != null)
				Definition.RemoveAttribute(layer.Name, value);

			IList<IInstance> path;
			IEvaluation master;
			Occurrence.GetPathAndMaster(key, out path, out master);
            Definition.RemoveAttribute(InstanceMonikerList.Create(path), master.Definition.Id, value);
            return true;
		}

		/// <summary>
		/// As in Remove, a layer key clears its name entry and also its object entry in the path
		/// store, and true is always returned.
		/// </summary>
		public bool RemoveKey(IEvaluation key)
		{
			ILayer layer = key as ILayer;
			if (layer != null)
				Definition.RemoveLayer(layer.Name);

			IList<IInstance> path;
			IEvaluation master;
			Occurrence.GetPathAndMaster(key, out path, out master);
            Definition.RemoveObjectInPath(InstanceMonikerList.Create(path), master.Definition.Id);
            return true;
		}

		/// <summary>
		/// Counts only stored paths and treats a null collection as empty.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				ICollection<InstanceMonikerList> paths = Definition.Paths;
                return paths == null || paths.Count < 1;
			}
		}

		/// <summary>
		/// Read from the definition; UseLayerTable compares this value with the layer-table
		/// release.
		/// </summary>
		public BuildVersion.MajorReleaseVersions CreatedInVersion
		{
			get { return Definition.CreatedInVersion; }
		}
	}
}
