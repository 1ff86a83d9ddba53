using System;
using System.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Mutable view of a moniker-keyed dictionary with evaluations as keys; each change writes
    /// through to the dictionary returned by getDictionary, which is fetched again on each call.
    /// Keys are resolved in the context; a key whose moniker no longer resolves is null.
    /// </summary>
    public class EvaluationDictionary<TEvaluation, TValue> : IDictionary<TEvaluation, TValue> where TEvaluation : class, IEvaluation, IHasMoniker<TEvaluation>
    {
        private IEvalContext context;
        private GetValue<IDictionary<IMoniker<TEvaluation>, TValue>> getDictionary;
        private GetValue<TEvaluation, TEvaluation> mapKey;

        public EvaluationDictionary(IEvalContext context, GetValue<IDictionary<IMoniker<TEvaluation>, TValue>> getDictionary)
            : this(context, getDictionary, null)
        {
        }

        /// <summary>
        /// mapKey gives, for a key passed in, the evaluation its entry is stored under.
        /// </summary>
        public EvaluationDictionary(IEvalContext context, GetValue<IDictionary<IMoniker<TEvaluation>, TValue>> getDictionary, GetValue<TEvaluation, TEvaluation> mapKey)
        {
            this.context = context;
            this.getDictionary = getDictionary;
            this.mapKey = mapKey;
        }

        /// <summary>
        /// The moniker of the (mapped) key, relative to this dictionary's context.
        /// </summary>
        private IMoniker<TEvaluation> GetMoniker(TEvaluation key)
        {
            if (mapKey != null)
                key = mapKey(key);
            return ((IHasMoniker<TEvaluation>)key).GetTargetMoniker(context);
        }

        public void Add(TEvaluation key, TValue value)
        {
            getDictionary().Add(GetMoniker(key), value);
        }

        public bool ContainsKey(TEvaluation key)
        {
            return getDictionary().ContainsKey(GetMoniker(key));
        }

        public bool Remove(TEvaluation key)
        {
            return getDictionary().Remove(GetMoniker(key));
        }

        public bool TryGetValue(TEvaluation key, out TValue value)
        {
            return getDictionary().TryGetValue(GetMoniker(key), out value);
        }

        public TValue this[TEvaluation key]
        {
            get { return getDictionary()[GetMoniker(key)]; }
            set { getDictionary()[GetMoniker(key)] = value; }
        }

        public ICollection<TEvaluation> Keys
        {
            get
            {
                var keys = new List<TEvaluation>();
                foreach (IMoniker<TEvaluation> moniker in getDictionary().Keys)
                    keys.Add(moniker.Resolve(context));
                return keys.AsReadOnly();
            }
        }

        public ICollection<TValue> Values
        {
            get { return new List<TValue>(getDictionary().Values).AsReadOnly(); }
        }

        public int Count
        {
            get { return getDictionary().Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public void Clear()
        {
            getDictionary().Clear();
        }

        void ICollection<KeyValuePair<TEvaluation, TValue>>.Add(KeyValuePair<TEvaluation, TValue> item)
        {
            Add(item.Key, item.Value);
        }

        bool ICollection<KeyValuePair<TEvaluation, TValue>>.Contains(KeyValuePair<TEvaluation, TValue> item)
        {
            return getDictionary().Contains(new KeyValuePair<IMoniker<TEvaluation>, TValue>(GetMoniker(item.Key), item.Value));
        }

        bool ICollection<KeyValuePair<TEvaluation, TValue>>.Remove(KeyValuePair<TEvaluation, TValue> item)
        {
            return getDictionary().Remove(new KeyValuePair<IMoniker<TEvaluation>, TValue>(GetMoniker(item.Key), item.Value));
        }

        void ICollection<KeyValuePair<TEvaluation, TValue>>.CopyTo(KeyValuePair<TEvaluation, TValue>[] array, int arrayIndex)
        {
            foreach (KeyValuePair<TEvaluation, TValue> pair in this)
                array[arrayIndex++] = pair;
        }

        public IEnumerator<KeyValuePair<TEvaluation, TValue>> GetEnumerator()
        {
            foreach (KeyValuePair<IMoniker<TEvaluation>, TValue> pair in getDictionary())
                yield return new KeyValuePair<TEvaluation, TValue>(pair.Key.Resolve(context), pair.Value);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
