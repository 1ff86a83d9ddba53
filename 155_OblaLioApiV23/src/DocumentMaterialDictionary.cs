namespace OblaLio.Api.V23
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using OblaLio.Collections;

    /// <summary>
    /// Read-only dictionary view of the materials in one document, keyed by material name.
    /// </summary>
    public class DocumentMaterialDictionary : RemoteObject, IDictionary<string, DocumentMaterial>
    {
        internal DocumentMaterialDictionary(IDocumentSettings settings) { this.settings = settings; }

        #region ReadOnlyCollection

        private static Exception ReadOnlyException
        {
            get { return new InvalidOperationException("Dictionary is read-only."); }
        }

        void IDictionary<string, DocumentMaterial>.Add(string key, DocumentMaterial value)
        {
            throw ReadOnlyException;
        }

        public bool ContainsKey(string key)
        {
            DocumentMaterial ignore;
            // Same rules as TryGetValue, including the full enumeration.
            return this.TryGetValue(key, out ignore);
        }

        public ICollection<string> Keys
        {
            get
            {
                // Built from one enumeration snapshot, so key order matches GetEnumerator.
                LazyList<string> list = new LazyList<string>();
                foreach (KeyValuePair<string, DocumentMaterial> pair in this)
                    list.Add(pair.Key);
                return list.List;
            }
        }

        bool IDictionary<string, DocumentMaterial>.Remove(string key)
        {
            throw ReadOnlyException;
        }

        public bool TryGetValue(string key, out DocumentMaterial value)
        {
            // Linear scan over a fresh snapshot each call. A null key matches only a material
            // whose name is null. With duplicate names, the first in snapshot order wins.
            foreach (KeyValuePair<string, DocumentMaterial> pair in this)
            {
                if (key == pair.Key)
                {
                    value = pair.Value;
                    return true;
                }
            }
            return TryGetHelper.Failed(out value);
        }

        public ICollection<DocumentMaterial> Values
        {
            get
            {
                LazyList<DocumentMaterial> list = new LazyList<DocumentMaterial>();
                foreach (KeyValuePair<string, DocumentMaterial> pair in this)
                    list.Add(pair.Value);
                return list.List;
            }
        }

        public DocumentMaterial this[string key]
        {
            get
            {
                DocumentMaterial item;
                if (this.TryGetValue(key, out item))
                    return item;
                throw new System.Collections.Generic.KeyNotFoundException();
            }
        }

        DocumentMaterial IDictionary<string, DocumentMaterial>.this[string key]
        {
            get { return this[key]; }
            set { throw ReadOnlyException; }
        }

        void ICollection<KeyValuePair<string, DocumentMaterial>>.Add(KeyValuePair<string, DocumentMaterial> item)
        {
            throw ReadOnlyException;
        }

        void ICollection<KeyValuePair<string, DocumentMaterial>>.Clear()
        {
            throw ReadOnlyException;
        }

        public bool Contains(KeyValuePair<string, DocumentMaterial> item)
        {
            DocumentMaterial value;
            return this.TryGetValue(item.Key, out value) && EqualityComparer<DocumentMaterial>.Default.Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<string, DocumentMaterial>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<string, DocumentMaterial> item in this)
                array[arrayIndex++] = item;
        }

        public int Count
        {
            // Reads the live settings count directly, outside the read access used by
            // GetEnumerator.
            get { return this.settings.Materials.Count; }
        }

        public bool IsReadOnly
        {
            get { return true; }
        }

        bool ICollection<KeyValuePair<string, DocumentMaterial>>.Remove(KeyValuePair<string, DocumentMaterial> item)
        {
            throw ReadOnlyException;
        }

        #endregion ReadOnlyCollection

        #region IEnumerable Members

        public IEnumerator<KeyValuePair<string, DocumentMaterial>> GetEnumerator()
        {
            // The material collection is copied under read access, then wrapped outside it.
            // Callers therefore enumerate a snapshot and may change the document meanwhile.
            return Result(Access.Read, UseThread.Any, () => { return CollectionHelper.Copy(this.settings.Materials); })
                .ToArray(material => new KeyValuePair<string, DocumentMaterial>(material.Name, DocumentMaterial.Wrap(material))).AsEnumerable().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        #endregion

        private readonly IDocumentSettings settings;
    }
}
