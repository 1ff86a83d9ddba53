/*
 * Records, for nominal bodies, faces and edges separately, which items were replaced by which
 * surviving items, and resolves those records into a map from each replaced item to its final
 * survivors. NominalBodyTracker picks one of three EntityChanges stores from the generic type
 * argument. PutItemToSurvivors appends a change with one source, and GetItemToSurvivorDictionary
 * recompresses that store before returning its map. Transactions push the current data and start
 * empty data; commit merges the newer records into the popped data, and abort drops them.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
    internal class EntityChange<TEval>
        where TEval : IEvaluation
    {
        /// <summary>
        /// Both lists start empty; PutItemToSurvivors replaces TargetEntities with its own copy of
        /// the survivors.
        /// </summary>
        public System.Collections.Generic.ICollection<TEval> SourceEntities = new System.Collections.Generic.List<TEval>();
        public System.Collections.Generic.ICollection<TEval> TargetEntities = new System.Collections.Generic.List<TEval>();
    }

    internal class EntityChanges<TEval>
    where TEval : IEvaluation
    {
        public OblaLio.Collections.Set<EntityChange<TEval>> EvalChanges
        {
            get;
            set;
        }

        /// <summary>
        /// Null until Compress runs; the constructor and Merge set it back to null because new
        /// changes make an earlier map out of date.
        /// </summary>
        public System.Collections.Generic.IDictionary<TEval, System.Collections.Generic.HashSet<TEval>> EvalCompressedMap
        {
            get;
            set;
        }

        public EntityChanges()
        {
            this.EvalChanges = new Set<EntityChange<TEval>>();
            this.EvalCompressedMap = null;
        }
                
        public void Merge(EntityChanges<TEval> inEntityChange)
        {
            this.EvalChanges.AddRange(inEntityChange.EvalChanges);
            this.EvalCompressedMap = null;
        }

        /// <summary>
        /// Builds EvalCompressedMap from every recorded change: each replaced item maps to the items that
        /// survive it in the end, following a survivor that was replaced in turn to its own survivors. An
        /// item that survives itself ends its chain.
        /// </summary>
        public void Compress()
        {
            // First pass: targets from every change naming the same source are unioned, so two
            // records for one item act as one.
            var direct = new Dictionary<TEval, HashSet<TEval>>();
            foreach (EntityChange<TEval> change in this.EvalChanges)
            {
                foreach (TEval source in change.SourceEntities)
                {
                    HashSet<TEval> targets;
                    if (!direct.TryGetValue(source, out targets))
                    {
                        targets = new HashSet<TEval>();
                        direct.Add(source, targets);
                    }
                    targets.UnionWith(change.TargetEntities);
                }
            }

            var compressed = new Dictionary<TEval, HashSet<TEval>>();
            foreach (TEval source in direct.Keys)
            {
                var survivors = new HashSet<TEval>();
                // Each source starts with an empty chain, so a path walked for one key does not
                // affect the next.
                CollectSurvivors(source, direct, new HashSet<TEval>(), survivors);
                compressed.Add(source, survivors);
            }
            this.EvalCompressedMap = compressed;
        }

        /// <summary>
        /// Depth-first walk where chain holds the items on the current path. Example: A→{B},
        /// B→{C,D}, with no entries for C or D, gives A→{C,D}. With A→{B} and B→{A}, the walk from
        /// A reaches A again on the path, so A→{A}.
        /// </summary>
        static void CollectSurvivors(TEval item, Dictionary<TEval, HashSet<TEval>> direct, HashSet<TEval> chain, HashSet<TEval> survivors)
        {
            chain.Add(item);
            foreach (TEval target in direct[item])
            {
                // A target ends the walk when it is already on the path (a cycle, including an
                // item surviving itself) or was never replaced.
                if (!chain.Contains(target) && direct.ContainsKey(target))
                {
                    CollectSurvivors(target, direct, chain, survivors);
                }
                else
                {
                    survivors.Add(target);
                }
            }
            // Taking the item off the path lets another branch reach it again without that being
            // treated as a cycle.
            chain.Remove(item);
        }
    }

    internal class NominalBodyTrackerData
    {
        public EntityChanges<OblaLio.INominalBody> BodyChanges
        {
            get;
            set;
        }

        public EntityChanges<OblaLio.INominalFace> FaceChanges
        {
            get;
            set;
        }

        public EntityChanges<OblaLio.INominalEdge> EdgeChanges
        {
            get;
            set;
        }

        
        public NominalBodyTrackerData()
        {
            this.BodyChanges = new EntityChanges<OblaLio.INominalBody>();
            this.FaceChanges = new EntityChanges<OblaLio.INominalFace>();
            this.EdgeChanges = new EntityChanges<OblaLio.INominalEdge>();
        }

        /// <summary>
        /// Appends the newer changes of each kind; Merge also clears each compressed map.
        /// </summary>
        public void MergeData(NominalBodyTrackerData newData)
        {
            this.BodyChanges.Merge(newData.BodyChanges);
            this.FaceChanges.Merge(newData.FaceChanges);
            this.EdgeChanges.Merge(newData.EdgeChanges);
        }
    }

    internal class NominalBodyTracker : OblaLio.INominalBodyTracker, IEvaluationTracker, ITransactionable
    {

        /// <summary>
        /// Receives every change recorded while no transaction is open, or within the innermost
        /// open one.
        /// </summary>
        private NominalBodyTrackerData bodyTrackerData = new NominalBodyTrackerData();

        /// <summary>
        /// Holds one entry per open transaction: the data that was current before that transaction
        /// began.
        /// </summary>
        private Stack<NominalBodyTrackerData> bodyTrackerDataBackup = new Stack<NominalBodyTrackerData>();


        /// <summary>
        /// Matches the exact type only; any other type argument gives null, and both callers then
        /// do nothing.
        /// </summary>
        private EntityChanges<TEval> GetEntityChanges<TEval>()
            where TEval : IEvaluation
        {
            if (typeof(TEval) == typeof(INominalBody))
            {
                return this.bodyTrackerData.BodyChanges as EntityChanges<TEval>;
            }
            else if (typeof(TEval) == typeof(INominalFace))
            {
                return this.bodyTrackerData.FaceChanges as EntityChanges<TEval>;
            }
            else if (typeof(TEval) == typeof(INominalEdge))
            {
                return this.bodyTrackerData.EdgeChanges as EntityChanges<TEval>;
            }
            else
            {
                return null;
            }
        }


        #region INominalBodyTracker

        /// <summary>
        /// Calls with an unsupported type are silently ignored. An empty survivor collection still
        /// records the item, which then maps to an empty set.
        /// </summary>
        public void PutItemToSurvivors<TEval>(TEval targetItem, System.Collections.Generic.ICollection<TEval> surviovingItems)
            where TEval : IEvaluation
        {
            EntityChanges<TEval> entityChanges = this.GetEntityChanges<TEval>();
            if (entityChanges != null)
            {
                EntityChange<TEval> entityChange = new EntityChange<TEval>();
                entityChange.SourceEntities.Add(targetItem);
                entityChange.TargetEntities = new List<TEval>(surviovingItems);
                entityChanges.EvalChanges.Add(entityChange);               
            }
        }

        /// <summary>
        /// Returns null for an unsupported type. Otherwise it recompresses on every call, using
        /// only the current data, so changes held on the backup stack are not included until their
        /// transactions are committed.
        /// </summary>
        public System.Collections.Generic.IDictionary<TEval, System.Collections.Generic.HashSet<TEval>> GetItemToSurvivorDictionary<TEval>()
            where TEval : IEvaluation
        {
            System.Collections.Generic.IDictionary<TEval, System.Collections.Generic.HashSet<TEval>> dictionary = null;
            EntityChanges<TEval> entityChanges = this.GetEntityChanges<TEval>();
            if (entityChanges != null)
            {
                entityChanges.Compress();
                dictionary = entityChanges.EvalCompressedMap;
            }
            return dictionary;
        }

        #endregion
        #region ITransactionable

        public void CreateTransaction()
        {
            // The pushed data is restored on commit or abort; new changes go into the fresh empty
            // data.
            this.bodyTrackerDataBackup.Push(this.bodyTrackerData);
            this.bodyTrackerData = new NominalBodyTrackerData();
        }

        public void CommitLastTransaction()
        {
            // Each call must follow a matching CreateTransaction, because Stack.Pop throws on an
            // empty stack.
            NominalBodyTrackerData nominalBodyTracker = this.bodyTrackerDataBackup.Pop();
            if (nominalBodyTracker != null)
            {
                // The newer changes are merged into the older data, so the outer level keeps both
                // sets of records.
                nominalBodyTracker.MergeData(this.bodyTrackerData);
                this.bodyTrackerData = nominalBodyTracker;
            }
        }

        public void AbortLastTransaction()
        {
            NominalBodyTrackerData nominalBodyTracker = this.bodyTrackerDataBackup.Pop();
            if (nominalBodyTracker != null)
            {
                // Changes recorded since the matching CreateTransaction are discarded.
                this.bodyTrackerData = nominalBodyTracker;
            }
        }
        #endregion
    }
}
