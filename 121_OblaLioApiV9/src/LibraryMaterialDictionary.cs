namespace OblaLio.Api.V9
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;

    /// <summary>
    /// Read-only dictionary view of the material library, keyed by material name. Each lookup or
    /// enumeration reads MaterialLibraryTable.MaterialList again, so nothing is cached between
    /// calls.
    /// </summary>
    public class LibraryMaterialDictionary : RemoteObject, IDictionary<string, LibraryMaterial>
    {
        internal LibraryMaterialDictionary() { }

        #region ReadOnlyCollection

        private static Exception ReadOnlyException
        {
            get { return new InvalidOperationException("Dictionary is read-only."); }
        }

        void IDictionary<string, LibraryMaterial>.Add(string key, LibraryMaterial value)
        {
            throw ReadOnlyException;
        }

        public bool ContainsKey(string key)
        {
            // A null or empty key is always absent; no other call to ContainsKey reaches the list.
            return !string.IsNullOrEmpty(key) && MaterialLibraryTable.MaterialList.Any(material => material.Name == key);
        }

        public ICollection<string> Keys
        {
            get
            {
                // Built fresh from the list on every call, so it reflects the list at the time of
                // the call.
                return CollectionHelper.ConvertAll(
                    MaterialLibraryTable.MaterialList,
                    material => material.Name);
            }
        }

        bool IDictionary<string, LibraryMaterial>.Remove(string key)
        {
            throw ReadOnlyException;
        }

        public bool TryGetValue(string key, out LibraryMaterial value)
        {
            // Null or empty keys fail without scanning. With duplicate names, the first match in
            // list order wins.
            if (!string.IsNullOrEmpty(key))
            {
                foreach (MaterialFromXML material in MaterialLibraryTable.MaterialList)
                {
                    if (material.Name == key)
                    {
                        // A new wrapper is made for each successful lookup.
                        value = LibraryMaterial.Wrap(material);
                        return true;
                    }
                }
            }
            return TryGetHelper.Failed(out value);
        }

        public ICollection<LibraryMaterial> Values
        {
            get
            {
                return CollectionHelper.ConvertAll(
                    MaterialLibraryTable.MaterialList,
                    material => LibraryMaterial.Wrap(material));
            }
        }

        public LibraryMaterial this[string key]
        {
            get
            {
                LibraryMaterial item;
                if (this.TryGetValue(key, out item))
                    return item;
                // The dictionary-style indexer throws rather than returning null for an unknown
                // key.
                throw new System.Collections.Generic.KeyNotFoundException();
            }
        }

        LibraryMaterial IDictionary<string, LibraryMaterial>.this[string key]
        {
            get { return this[key]; }
            set { throw ReadOnlyException; }
        }

        void ICollection<KeyValuePair<string, LibraryMaterial>>.Add(KeyValuePair<string, LibraryMaterial> item)
        {
            throw ReadOnlyException;
        }

        void ICollection<KeyValuePair<string, LibraryMaterial>>.Clear()
        {
            throw ReadOnlyException;
        }

        public bool Contains(KeyValuePair<string, LibraryMaterial> item)
        {
            LibraryMaterial value;
            return this.TryGetValue(item.Key, out value) && EqualityComparer<LibraryMaterial>.Default.Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<string, LibraryMaterial>[] array, int arrayIndex)
        {
            // The array is filled with one pair per material from arrayIndex on, with no bounds
            // check of its own.
            foreach (KeyValuePair<string, LibraryMaterial> item in this)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            get { return MaterialLibraryTable.MaterialList.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<KeyValuePair<string, LibraryMaterial>>.Remove(KeyValuePair<string, LibraryMaterial> item)
        {
            throw ReadOnlyException;
        }

        #endregion ReadOnlyCollection

        #region IEnumerable Members

        public IEnumerator<KeyValuePair<string, LibraryMaterial>> GetEnumerator()
        {
            // Pairs are copied into an array first, so later changes to the list do not affect an
            // enumeration already started.
            return CollectionHelper.ToArray(
                MaterialLibraryTable.MaterialList,
                material => new KeyValuePair<string, LibraryMaterial>(
                    material.Name, LibraryMaterial.Wrap(material)))
                .AsEnumerable().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion
    }
}
