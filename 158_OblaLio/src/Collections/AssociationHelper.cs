using System.Collections.Generic;
using OblaLio;
using OblaLio.Collections;

namespace OblaLio.Collections
{
    public static class AssociationHelper
    {
        /// <summary>
        /// Copies the association from one association to a new instance, or to an existing instance.
        /// </summary>
        /// <typeparam name="TKey">The type of the keys of the associations.</typeparam>
        /// <typeparam name="TValue">The type of the values of the associations.</typeparam>
        /// <param name="from">The source association.</param>
        /// <param name="to">The destination association. This can be <see langword="null "/>, in which case a new
        /// association instance is created. If <paramref name="to"/> is not <see langword="null "/>, the previous
        /// association is emptied before the new association is added.</param>
        public static void CopyAssociationOnto<TKey, TValue>(IEnumerable<KeyValuePair<TKey, TValue>> from, ref Association<TKey, TValue> to)
        {
            // Copying an association onto itself would clear it before reading it, so that case
            // returns with nothing done.
            if (object.ReferenceEquals(from, to))
                return;

            // A null source empties an existing target. A null target stays null.
            if (from == null)
            {
                if (to != null)
                    to.Clear();
                return;
            }

            if (to == null)
            {
                // The count is only a capacity hint, taken when the source can report its size
                // without being enumerated. Other sources give a default-sized association.
                int count = -1;
                IAssociation<TKey, TValue> association = from as IAssociation<TKey, TValue>;
                if (association != null)
                    count = association.Count;
                else
                {
                    IList<KeyValuePair<TKey, TValue>> list = from as IList<KeyValuePair<TKey, TValue>>;
                    if (list != null)
                        count = list.Count;
                }

                if (count > 0)
                    to = new Association<TKey, TValue>(count);
                else
                    to = new Association<TKey, TValue>();
            }
            else
                to.Clear();

            foreach (KeyValuePair<TKey, TValue> pair in from)
                to.Add(pair.Key, pair.Value);
        }
    }
}
