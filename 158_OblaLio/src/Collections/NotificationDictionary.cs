/*
 * Gives NotificationDictionaryWrapper a private Dictionary as its backing store by pointing the
 * inherited getDictionary delegate at a method that returns it.
 */
using System.Collections;
using System.Collections.Generic;

namespace OblaLio.Collections
{
    public class NotificationDictionary<TKey, TValue> : NotificationDictionaryWrapper<TKey, TValue>
    {
        private Dictionary<TKey, TValue> dictionary;

        private IDictionary<TKey, TValue> GetDictionary()
        {
            return dictionary;
        }

        public NotificationDictionary()
        {
            this.getDictionary = GetDictionary;
            this.dictionary = new Dictionary<TKey, TValue>();
        }
    }
}
