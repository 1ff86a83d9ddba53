using System.Collections.Generic;

namespace DraveVia
{
    /// <summary>
    /// Dictionary whose TryAdd throws on a duplicate key instead of returning false or overwriting.
    /// </summary>
    internal class DCMDictionary<TKey, TValue> : Dictionary<TKey,TValue>
    {
        #region Constructors
        
        public DCMDictionary()
            : base()
        {
            
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Unlike Dictionary.TryAdd, this throws DuplicateNodeRALTARIOException when the key already
        /// exists and adds nothing.
        /// </summary>
        public void TryAdd(TKey key, TValue value)
        {
            if(this.ContainsKey(key))
            {
                throw new DuplicateNodeRALTARIOException(key);
            }
            else
            {
                base.Add(key, value);
            }
        }

        #endregion
    }
}
