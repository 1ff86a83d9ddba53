namespace OblaLio.Api.V23
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;

    /// <summary>
    /// Read-only dictionary of a material's properties keyed by property id, captured once at
    /// construction.
    /// </summary>
    public class MaterialPropertyDictionary : RemoteObject, IDictionary<string, MaterialProperty>
    {
        private readonly Dictionary<string, OblaLio.MaterialProperty> dict = new Dictionary<string, OblaLio.MaterialProperty>();

        internal MaterialPropertyDictionary(MaterialProperties properties)
        {
            foreach (OblaLio.MaterialProperty property in properties.ListCopy)
            {
                // "General.Model" is left out of the view. A later entry with the same id
                // overwrites an earlier one.
                if (property.Prop != "General.Model")
                    this.dict[property.Prop] = property;
            }
        }

        #region ReadOnlyCollection

        private static Exception ReadOnlyException
        {
            get { return new InvalidOperationException("Dictionary is read-only."); }
        }

        /// <summary>
        /// Prefers the stored DoubleValue and parses the text only when DoubleValue is null. An
        /// unparsable string yields 0 rather than an error.
        /// </summary>
        private static MaterialProperty Wrap(OblaLio.MaterialProperty property)
        {
            String str = String.Empty;
            // Signs and exponent letters are kept and digits pass through. Every other character
            // becomes the current culture's decimal separator, which Double.TryParse also uses.
            // With "." as separator, "2,5" becomes "2.5".
            Char decimalCharacter = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator[0];
            char[] charArray = property.Value.Trim().ToCharArray();
            foreach (char c in charArray)
            {
                switch (c)
                {
                    case '+':
                    case '-':
                    case 'E':
                    case 'e':
                        str += c.ToString();
                        break;

                    default:
                        if (Char.IsNumber(c) || c == decimalCharacter)
                            str += c.ToString();
                        else
                            str += decimalCharacter.ToString();
                        break;
                }
            }

            double d;
            if (property.DoubleValue != null)
                d = property.DoubleValue.Value;
            else if (!Double.TryParse(str, out d))
                d = 0;

            return new MaterialProperty(property.Prop, property.Name, d, property.UnitString);
        }

        void IDictionary<string, MaterialProperty>.Add(string key, MaterialProperty value)
        {
            throw ReadOnlyException;
        }

        public bool ContainsKey(string key)
        {
            // A null key throws ArgumentNullException from the inner Dictionary.
            return this.dict.ContainsKey(key);
        }

        public ICollection<string> Keys
        {
            // Returned as an array copy, so it does not track the inner dictionary.
            get { return this.dict.Keys.ToArray(); }
        }

        bool IDictionary<string, MaterialProperty>.Remove(string key)
        {
            throw ReadOnlyException;
        }

        public bool TryGetValue(string key, out MaterialProperty value)
        {
            OblaLio.MaterialProperty property;
            if (this.dict.TryGetValue(key, out property))
            {
                // Each successful lookup re-runs Wrap, so every read parses afresh.
                value = Wrap(property);
                return true;
            }
            return TryGetHelper.Failed(out value);
        }

        public ICollection<MaterialProperty> Values
        {
            get
            {
                return this.dict.Values.ConvertAll(value => Wrap(value));
            }
        }

        public MaterialProperty this[string key]
        {
            get
            {
                MaterialProperty prop;
                if (this.TryGetValue(key, out prop))
                    return prop;
                throw new System.Collections.Generic.KeyNotFoundException();
            }
        }

        MaterialProperty IDictionary<string, MaterialProperty>.this[string key]
        {
            get { return this[key]; }
            set { throw ReadOnlyException; }
        }

        void ICollection<KeyValuePair<string, MaterialProperty>>.Add(KeyValuePair<string, MaterialProperty> item)
        {
            throw ReadOnlyException;
        }

        void ICollection<KeyValuePair<string, MaterialProperty>>.Clear()
        {
            throw ReadOnlyException;
        }

        public bool Contains(KeyValuePair<string, MaterialProperty> item)
        {
            MaterialProperty value;
            // The null check keeps a null key from throwing in the inner Dictionary. The
            // comparison uses struct equality over all four fields.
            return item.Key != null && this.TryGetValue(item.Key, out value) && value.Equals(item.Value);
        }

        public void CopyTo(KeyValuePair<string, MaterialProperty>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<string, MaterialProperty> item in this)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            get { return this.dict.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<KeyValuePair<string, MaterialProperty>>.Remove(KeyValuePair<string, MaterialProperty> item)
        {
            throw ReadOnlyException;
        }

        #endregion ReadOnlyCollection

        #region IEnumerable Members

        public IEnumerator<KeyValuePair<string, MaterialProperty>> GetEnumerator()
        {
            // Snapshot array of wrapped pairs, in inner dictionary order.
            return ((IEnumerable<KeyValuePair<string, MaterialProperty>>)this.dict.ToArray(entry => new KeyValuePair<string, MaterialProperty>(entry.Key, Wrap(entry.Value)))).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
