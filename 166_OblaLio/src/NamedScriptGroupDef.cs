/*
 * Holds the stored state of a named script group: its name, a NamedScriptGroupState, and an
 * optional snapshot of the update states of the script parameters the group used.
 * CacheUsedParameterUpdateStates takes that snapshot by matching the names reported by the group's
 * script proxy against the INamedScriptParameter children of the same stored-selection table.
 * IsOutdated repeats the same matching and reports whether any matched parameter has changed since
 * the snapshot. Each setter calls Backup before it changes a field.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Collections;
using OblaLio.Serialization;
using OblaLio.UserInterface;
using static OblaLio.Collections.CollectionHelper;

namespace OblaLio
{
    [Serializable]
    public class NamedScriptGroupDef : StoredSelectionDef, INamedScriptGroupDef, ISerializable
    {
        private string? name;

        private ExtensibleEnum<NamedScriptGroupState> state;
        /// <summary>
        /// Pairs of parameter name and that parameter's proxy-definition UpdateState as taken by
        /// CacheUsedParameterUpdateStates; null until the first snapshot.
        /// </summary>
        private ICollection<Pair<string, ObjectId>>? parameterUpdateStates;

        public NamedScriptGroupDef(IStoredSelectionTableDef parent, ICollection<KeyValuePair<SelectionBucket, ICollection<IMoniker<IEvaluation>>>> selections, string name)
            : base(parent, selections)
        {
            this.name = name;
        }

        protected NamedScriptGroupDef(NamedScriptGroupDef other) : base(other)
        {
            // The clone copies the name, the state and the cached parameter states.
            name = other.name;
            state = other.state;
            // The list is copied so that a clone and its source do not share one snapshot.
            parameterUpdateStates = other.parameterUpdateStates == null ? null : new List<Pair<string, ObjectId>>(other.parameterUpdateStates);
        }

        public new INamedScriptGroup GetEvaluation(IEvalContext context) => (INamedScriptGroup)base.GetEvaluation(context);

        public override IEvaluation CreateEvaluation(IEvalContext context)
        {
            return new NamedScriptGroup(context, this);
        }

        public override IDefinition Clone()
        {
            return new NamedScriptGroupDef(this);
        }

        protected override bool DiscardOnUpdate(int primariesToKeep, int secondariesToKeep)
        {
            // Never discarded on update, whatever number of selections remains.
            return false;
        }
        #region INamedScriptGroupDef interface
        public string Name
        {
            get => name;
            set
            {
                if (name == value) return;
                // A name already used by another group definition in the same table is silently
                // refused; the caller can tell only by reading Name again.
                foreach (INamedScriptGroupDef def in GetParent<IStoredSelectionTableDef>().GetChildren<INamedScriptGroupDef>())
                {
                    if (def != this && def.Name == value)
                    {
                        return;
                    }
                }

                // Backup is called before every field change in this class, and only when the
                // value really changes.
                Backup();
                name = value;
            }
        }

        public NamedScriptGroupState State
        {
            get => state;
            set
            {
                if (state == value) return;
                Backup();
                state = value;
            }
        }

        public void CacheUsedParameterUpdateStates()
        {
            Backup();
            // The snapshot is taken through the group's evaluation in the document's context,
            // because the used parameters are known only to its script proxy.
            IEvalContext context = DocManager.Instance.GetContext(Document);
            INamedScriptGroup group = GetEvaluation(context);
            IDictionary<string, object> usedParameters = group.ScriptProxy.UsedParameters;
            IStoredSelectionTable selectionTable = group.GetParent<IStoredSelectionTable>();
            // Each call replaces the previous snapshot completely.
            parameterUpdateStates = new List<Pair<string, ObjectId>>();
            // for all the parameters that have been used by the group, record their current state.
            IList<INamedScriptParameter> parameters = selectionTable.GetChildren<INamedScriptParameter>();
            foreach (string functionParameterName in usedParameters.Keys)
            {
                foreach (INamedScriptParameter seqParm in parameters)
                {
                    // Only the first parameter with a matching name is recorded, and names with no
                    // matching parameter are left out of the snapshot.
                    if (seqParm.Name == functionParameterName)
                    {
                        parameterUpdateStates.Add(new Pair<string, ObjectId>(functionParameterName, seqParm.ScriptProxy.Definition.UpdateState));
                        break;
                    }
                }
            }
        }

        public bool IsOutdated
        {
            get
            {
                // Without a snapshot the group is never reported as outdated.
                if (parameterUpdateStates == null) return false;
                IEvalContext context = DocManager.Instance.GetContext(Document);
                INamedScriptGroup group = GetEvaluation(context);
                IDictionary<string, object> usedParameters = group.ScriptProxy.UsedParameters;
                IStoredSelectionTable selectionTable = group.GetParent<IStoredSelectionTable>();

                IList<INamedScriptParameter> parameters = selectionTable.GetChildren<INamedScriptParameter>();

                foreach (string functionParameterName in usedParameters.Keys)
                {
                    foreach (INamedScriptParameter seqParm in parameters)
                    {
                        if (seqParm.Name != functionParameterName) continue;
                        foreach (Pair<string, ObjectId> psParms in parameterUpdateStates)
                        {
                            if (psParms.First != seqParm.Name) continue;
                            // Any single difference is enough. For example, a snapshot of
                            // ("width", A) while width's proxy now reports state B gives true. A
                            // used parameter that is absent from the snapshot is not counted.
                            if (psParms.Second != seqParm.ScriptProxy.Definition.UpdateState)
                            {
                                return true;
                            }
                        }
                    }
                }

                return false; // all parameter states are the same.
            }
        }

        #endregion INamedScriptGroupDef interface

        #region Serialization and Deserialization

        protected internal NamedScriptGroupDef(IDeserializationProxy proxy) : base(proxy) { }

        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("name", name);
            info.AddValue("state", state);
            // The snapshot list is written as it is, and null is written when there is no
            // snapshot.
            info.AddValue("parameterUpdateStates", parameterUpdateStates);
            DeserializationProxy.SetType(info, typeof(NamedScriptGroupDef_v1));
        }

        /// <summary>
        /// The restored list is assigned directly, not copied.
        /// </summary>
        internal void SetObjectData(NamedScriptGroupDef_v1 data)
        {
            name = data.name;
            state = data.state;
            parameterUpdateStates = data.parameterUpdateStates;
        }

        #endregion Serialization and Deserialization
    }
}
