using OblaLio.Collections;
using OblaLio.Serialization;

using System;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace OblaLio
{

    /// <summary>
    /// An object with flexible parameters
    /// </summary>
    [Serializable]
    public abstract class ObjectWithFlexibleParametersDef<TEnum> :
        DefinitionWithUpdate,
        IDefinitionWithCopyContents,
        IObjectWithFlexibleParametersDef<TEnum>
        where TEnum : struct
    {
        /// <summary>
        /// Keys are extensible enums, so values saved under names this build does not know are kept
        /// and written back out.
        /// </summary>
        private Dictionary<ExtensibleEnum<TEnum>, IFlexibleParameterValue> objectParameterMap;

        /// <summary>
        /// Gets the dictionary containing all the parameters for this object
        /// </summary>
        public IDictionary<ExtensibleEnum<TEnum>, IFlexibleParameterValue> ParameterMap
        {
            get { return objectParameterMap; }
        }

        /// <summary>
        /// Gets a parameter from the object
        /// </summary>
        /// <param name="paramType">The parameter type</param>
        /// <param name="value">The parameter value</param>
        public bool TryGetParameterValue(TEnum paramType, out IFlexibleParameterValue value)
        {
            return objectParameterMap.TryGetValue(paramType, out value);
        }

        /// <summary>
        /// Sets a parameter on the object
        /// </summary>
        /// <param name="paramType">The parameter type</param>
        /// <param name="value">The parameter value</param>
        public void SetParameterValue(TEnum paramType, IFlexibleParameterValue value)
        {
            // Backup is called before each change so the modification is recorded for undo.
            Backup();
            objectParameterMap[paramType] = value;
        }

        /// <summary>
        /// Replaces the parameters on this object. NOTE: Existing values not present in the new
        /// dictionary will be removed.
        /// </summary>
        public void ReplaceParameters(FlexibleParameterList<TEnum> parameters)
        {
            Backup();
            objectParameterMap.Clear();

            // Values are cloned so that this definition never shares value objects with the
            // caller's list.
            foreach (var kvp in parameters.AsReadOnlyDictionary)
                objectParameterMap.Add(kvp.Key, kvp.Value.Clone());
        }

        /// <summary>
        /// Removes the parameter of a specific type, if present
        /// </summary>
        public void RemoveParameter(TEnum paramType)
        {
            // When the key is absent, it returns without calling Backup, so a no-op records no
            // change.
            if (!objectParameterMap.ContainsKey(paramType))
                return;
            Backup();
            objectParameterMap.Remove(paramType);
        }

        #region construction and serialization

        /// <summary>
        /// Creates an ObjectWithFlexibleParametersDef
        /// </summary>
        /// <param name="parent">The part definition containing this object</param>
        protected ObjectWithFlexibleParametersDef(IPartDef parent, IDictionary<TEnum, IFlexibleParameterValue> parameterMap)
            : base(parent)
        {
            // The typed map is converted to extensible-enum keys for storage.
            ExtensibleEnum<TEnum>.CopyDictionaryToExtensibleDictionary(parameterMap, ref objectParameterMap);
        }

        #region copy

        /// <summary>
        /// <para>Creates a deep copy of this definition.</para>
        /// </summary>
        /// <param name="other">The definition to copy</param>
        protected ObjectWithFlexibleParametersDef(ObjectWithFlexibleParametersDef<TEnum> other)
            : base(other)
        {
            DictionaryHelper.CopyDictionaryOnto(other.objectParameterMap, ref objectParameterMap);
        }

        /// <summary>
        /// <para>Copies the contents of the target object.  Target must be of the same type as this instance.</para>
        /// <para>Objects contained within the target must have been written-to since
        /// deserialization or the most recent call to <see cref="StartWrite"/> in order for this method to be applied to them.</para>
        /// </summary>
        /// <param name="other">The other definition</param>
        public virtual void CopyContents(IDefinitionWithCopyContents other)
        {
            var otherControl = other as ObjectWithFlexibleParametersDef<TEnum>;
            if (otherControl == null)
                return;

            Backup();
            // Like the copy constructor, this copies onto a map of its own, so the two definitions
            // never share a map.
            DictionaryHelper.CopyDictionaryOnto(otherControl.objectParameterMap, ref objectParameterMap);
        }
        #endregion

        /// <summary>
        /// Gets an evaluated object from this definition.
        /// </summary>
        /// <param name="context">The context of the evaluated object.  Defaults to the current context.</param>
        public IObjectWithFlexibleParameters<TEnum> GetEvaluation(IEvalContext context)
        {
            return (ObjectWithFlexibleParameters<TEnum>)base.GetEvaluation(context);
        }

        /// <summary>
        /// Deserialization constructor
        /// </summary>
        protected internal ObjectWithFlexibleParametersDef(IDeserializationProxy proxy)
            : base(proxy)
        {
            // Most things will be filled in by SetObjectData -- see below
        }

        /// <summary>Supports serialization.</summary>
        /// <remarks>Call during serialization to have a fields collected from the object.
        /// </remarks>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("objectParameterMap", objectParameterMap.ToArray<KeyValuePair<ExtensibleEnum<TEnum>, IFlexibleParameterValue>>());
            // The stored type is the v1 data class, which SetObjectData reads back.
            DeserializationProxy.SetType(info, typeof(ObjectWithFlexibleParametersDef_v1<TEnum>));
        }

        internal void SetObjectData(ObjectWithFlexibleParametersDef_v1<TEnum> data)
        {
            if (data == null)
                return;

            var newParameters = new List<Tuple<int, KeyValuePair<ExtensibleEnum<TEnum>, IFlexibleParameterValue>>>();
            //collect replacements for unknown enum values, matched by their name
            for (int i = 0; i < data.objectParameterMap.Length; i++)
            {
                var kvp = data.objectParameterMap.GetMemberByIndex(i);
                if (kvp.Key.HasUnknownValue)
                {
                    // Keys unknown to this build are matched by their serialized name. This lets a
                    // saved name be mapped onto a current enum member.
                    string enumName = kvp.Key.Serialize();
                    if (enumName == "LoopRemovalTolerance")
                    {
                        // The entry keeps its index, so the replacement overwrites the same slot.
                        // The cast through object requires TEnum to be
                        // AnalysisMeshSettingsParameterType whenever this name appears.
                        newParameters.Add(new Tuple<int, KeyValuePair<ExtensibleEnum<TEnum>, IFlexibleParameterValue>>(i,
                            new KeyValuePair<ExtensibleEnum<TEnum>, IFlexibleParameterValue>((TEnum)(object)AnalysisMeshSettingsParameterType.RemoveLoopTolerance, data.objectParameterMap[i].Value)));
                    }
                }
            }
            if(newParameters.Any())
            {
                // Replacements are applied after the scan so the array is not changed while it is
                // being read.
                foreach(var tuple in newParameters)
                    data.objectParameterMap[tuple.Item1] = tuple.Item2;
            }

            // This copies onto this object's own map, after the renamed keys are in place.
            DictionaryHelper.CopyDictionaryOnto(data.objectParameterMap, ref this.objectParameterMap);
        }

        #endregion
    }
}
