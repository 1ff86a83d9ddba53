/*
 * Lazily finds a ribbon item by name through the ribbon manager and caches it cast to T; a null or
 * non-T result is not cached, so each read searches again.
 */
using OblaLio.Ribbon;

namespace OblaLio
{
    internal class CachedRibbonItemUsingName<T> where T : class
    {
        public CachedRibbonItemUsingName(string itemName)
        {
            this.itemName = itemName;
        }

        public T Value
        {
            get
            {
                if (value == null)
                {
                    value = RibbonManager.Instance.FindRibbonItem(itemName) as T;
                }

                return value;
            }
        }

        #region Private members

        private readonly string itemName;

        private T value;

        #endregion
    }
}
