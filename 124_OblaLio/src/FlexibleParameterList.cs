using OblaLio.Collections;

using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// This encapsulates a list of flexible parameters to avoid having a public dictionary property on the main interface
    /// Dictionary properties mean there is no way of know if a dictionary has been copied completely or replaced
    /// </summary>
    public class FlexibleParameterList<TEnum>
        where TEnum : struct
    {
        private Dictionary<TEnum, IFlexibleParameterValue> map;
        private bool readOnly;

        /// <summary>
        /// An (empty) dictionary of mesh control parameters
        /// </summary>
        public static readonly FlexibleParameterList<TEnum> Empty = new FlexibleParameterList<TEnum> { readOnly = true };

        /// <summary>
        /// Creates a new flexible parameter list
        /// </summary>
        public FlexibleParameterList()
        {
            map = new Dictionary<TEnum, IFlexibleParameterValue>();
        }

        /// <summary>
        /// Creates a flexible parameter list with the parameters given in the supplied map
        /// </summary>
        public FlexibleParameterList(IDictionary<ExtensibleEnum<TEnum>, IFlexibleParameterValue> map, bool readOnly)
        {
            // Only keys that map to a known TEnum value are kept. Unknown extensible entries are
            // dropped from the list.
            ExtensibleEnum<TEnum>.FilterExtensibleDictionaryToDictionary(map, ref this.map);
            this.readOnly = readOnly;
        }

        /// <summary>
        /// Creates a flexible parameter list with the parameters given in the supplied map
        /// </summary>
        public FlexibleParameterList(IDictionary<TEnum, IFlexibleParameterValue> map, bool readOnly)
        {
            // The entries are copied, so later edits to the caller's dictionary do not change this
            // list.
            DictionaryHelper.CopyDictionaryOnto(map, ref this.map);
            this.readOnly = readOnly;
        }
        /// <summary>
        /// Set a parameter value in the dictionary
        /// </summary>
        public void SetValue(TEnum type, IFlexibleParameterValue value)
        {
            // Every setter checks readOnly. Lists from ObjectWithFlexibleParameters.Parameters
            // throw here, which stops edits that would never reach the definition.
            if (readOnly)
                throw new System.InvalidOperationException("Dictionary is read-only");
            map[type] = value;
        }

        /// <summary>
        /// Sets a unitless double value in the dictionary
        /// </summary>
        public void SetDoubleValue(TEnum type, double value)
        {
            if (readOnly)
                throw new System.InvalidOperationException("Dictionary is read-only");
            map[type] = new FlexibleDoubleParameterValue(value);
        }
        /// <summary>
        /// Sets a length value in the dictionary
        /// </summary>
        public void SetLengthValue(TEnum type, double value)
        {
            if (readOnly)
                throw new System.InvalidOperationException("Dictionary is read-only");
            map[type] = new FlexibleLengthParameterValue(value);
        }
        /// <summary>
        /// Sets an angle value in the dictionary
        /// </summary>
        public void SetAngleValue(TEnum type, double value)
        {
            if (readOnly)
                throw new System.InvalidOperationException("Dictionary is read-only");
            map[type] = new FlexibleAngleParameterValue(value);
        }
        /// <summary>
        /// Sets an integer value in the dictionary
        /// </summary>
        public void SetIntegerValue(TEnum type, int value)
        {
            if (readOnly)
                throw new System.InvalidOperationException("Dictionary is read-only");
            map[type] = new FlexibleIntegerParameterValue(value);
        }
        /// <summary>
        /// Sets a string value in the dictionary
        /// </summary>
        public void SetStringValue(TEnum type, string value)
        {
            if (readOnly)
                throw new System.InvalidOperationException("Dictionary is read-only");
            map[type] = new FlexibleStringParameterValue(value);
        }

        /// <summary>
        /// The number of parameters in the dictionary
        /// </summary>
        public int Count
        {
            get
            {
                return map.Count;
            }
        }

        /// <summary>
        /// Tries to get a value of a specific parameter type.
        /// </summary>
        public bool TryGetValue(TEnum type, out IFlexibleParameterValue value)
        {
            return map.TryGetValue(type, out value);
        }

        /// <summary>
        /// Tries to get a value of a specific parameter type as a specific parameter type
        /// </summary>
        public bool TryGetValue<TParamValue>(TEnum type, out TParamValue value)
            where TParamValue : class, IFlexibleParameterValue
        {
            IFlexibleParameterValue val;
            if (!map.TryGetValue(type, out val))
                return TryGetHelper.Failed(out value);
            value = val as TParamValue;
            return value != null;
        }

        /// <summary>
        /// Adds all the parameters in the supplied dictionary to the control's dictionary
        /// </summary>
        public void AddRange(FlexibleParameterList<TEnum> parameters)
        {
            // This goes through SetValue, so it throws on a read-only list. Existing keys are
            // overwritten and other keys are kept.
            foreach (var kvp in parameters.AsReadOnlyDictionary)
                SetValue(kvp.Key, kvp.Value);
        }

        /// <summary>
        /// Returns the internal dictionary (read-only)
        /// </summary>
        public IDictionary<TEnum, IFlexibleParameterValue> AsReadOnlyDictionary
        {
            get
            {
                // Callers get a view that cannot change the map. Use the setters to modify it.
                return map.AsReadOnly();
            }
        }
    }
}
