/*
 * Presents a part's custom user attributes as a read-only dictionary keyed by attribute name.
 * Enumeration is the core: it copies the part's attribute children under read access and pairs
 * each name with a new CustomPartProperty built from the part and that name. TryGetValue,
 * ContainsKey, the indexer, Contains, Keys and Values all run a fresh enumeration on every call,
 * so each lookup is a linear scan that reflects the part's current attributes. Count queries the
 * children directly, and every mutating member throws InvalidOperationException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Collections;


namespace OblaLio.Api.V14
{
    public class CustomPartPropertyDictionary : RemoteObject, IDictionary<string, CustomPartProperty>
    {
        /// <summary>
        /// The part is the only state held; nothing is cached between calls.
        /// </summary>
        readonly OblaLio.IPart part;

        internal CustomPartPropertyDictionary(OblaLio.IPart part)
        {
            this.part = part;
        }

        /// <summary>
        /// Creates a new exception on each access instead of sharing one instance across throws.
        /// </summary>
        static Exception ReadOnlyException
        {
            get
            {
                return new InvalidOperationException("Collection is read-only.");
            }
        }

        void IDictionary<string, CustomPartProperty>.Add(string key, CustomPartProperty value)
        {
            throw ReadOnlyException;
        }

        public bool ContainsKey(string key)
        {
            CustomPartProperty value;
            // The discarded value is only needed to satisfy TryGetValue, so each ContainsKey call
            // costs a full scan.
            return TryGetValue(key, out value);
        }

        public ICollection<string> Keys
        {
            get
            {
                // Keys are gathered in enumeration order by one full pass over the part's
                // attributes.
                LazyList<string> keys = new LazyList<string>();
                foreach (KeyValuePair<string, CustomPartProperty> pair in this)
                {
                    keys.Add(pair.Key);
                }
                return keys.List;
            }
        }

        bool IDictionary<string, CustomPartProperty>.Remove(string key)
        {
            throw ReadOnlyException;
        }

        public bool TryGetValue(string key, out CustomPartProperty value)
        {
            foreach (KeyValuePair<string, CustomPartProperty> pair in this)
            {
                // String == compares ordinally and is case-sensitive; if several attributes share
                // a name, the first one in enumeration order wins.
                if (key == pair.Key)
                {
                    value = pair.Value;
                    return true;
                }
            }

            // Reached only when no attribute name matched the key.
            return TryGetHelper.Failed(out value);
        }

        public ICollection<CustomPartProperty> Values
        {
            get
            {
                LazyList<CustomPartProperty> values = new LazyList<CustomPartProperty>();
                foreach (KeyValuePair<string, CustomPartProperty> pair in this)
                {
                    values.Add(pair.Value);
                }
                return values.List;
            }
        }

        public CustomPartProperty this[string key]
        {
            get
            {
                CustomPartProperty value;
                if (TryGetValue(key, out value))
                    return value;
                // A missing key throws KeyNotFoundException instead of returning null.
                throw new KeyNotFoundException();
            }
        }

        CustomPartProperty IDictionary<string, CustomPartProperty>.this[string key]
        {
            get
            {
                return this[key];
            }
            // The setter throws even for a key that already exists, because replacing a value
            // counts as a mutation.
            set
            {
                throw ReadOnlyException;
            }
        }

        void ICollection<KeyValuePair<string, CustomPartProperty>>.Add(KeyValuePair<string, CustomPartProperty> item)
        {
            throw ReadOnlyException;
        }

        void ICollection<KeyValuePair<string, CustomPartProperty>>.Clear()
        {
            throw ReadOnlyException;
        }

        public bool Contains(KeyValuePair<string, CustomPartProperty> item)
        {
            CustomPartProperty value;
            // object.Equals handles null on either side; since enumeration builds new
            // CustomPartProperty objects, whether two of them compare equal depends on that type's
            // Equals.
            return TryGetValue(item.Key, out value) && object.Equals(value, item.Value);
        }

        public void CopyTo(KeyValuePair<string, CustomPartProperty>[] array, int arrayIndex)
        {
            // There is no length check up front: if the array is too short, the write throws
            // IndexOutOfRangeException after the earlier slots have already been filled.
            foreach (KeyValuePair<string, CustomPartProperty> item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        public int Count
        {
            get
            {
                return Result<int>(
                    Access.Read,
                    UseThread.Any,
                    delegate()
                    {
                        // Counts the children directly rather than building pairs, so it does not
                        // go through the enumeration used by the other members.
                        return part.GetChildren<ICustomUserAttribute>().Count;
                    });
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        bool ICollection<KeyValuePair<string, CustomPartProperty>>.Remove(KeyValuePair<string, CustomPartProperty> item)
        {
            throw ReadOnlyException;
        }

        public IEnumerator<KeyValuePair<string, CustomPartProperty>> GetEnumerator()
        {
            // The children are copied inside the read call, so the pairs below are built from that
            // copy after the remote call returns.
            ICollection<ICustomUserAttribute> properties = Result<ICollection<ICustomUserAttribute>>(
                Access.Read,
                UseThread.Any,
                delegate()
                {
                    return part.GetChildren<ICustomUserAttribute>().Copy();
                });
            IEnumerable<KeyValuePair<string, CustomPartProperty>> pairs = properties.ToArray(
                delegate(ICustomUserAttribute property)
                {
                    // Each property is made from the part and the attribute name, not from the
                    // attribute object itself.
                    return new KeyValuePair<string, CustomPartProperty>(property.Name, new CustomPartProperty(part, property.Name));
                });
            return pairs.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
