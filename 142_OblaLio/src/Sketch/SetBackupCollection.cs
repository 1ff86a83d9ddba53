/*
 * Takes a snapshot of a collection's contents at construction and restores it on dispose, so code
 * inside a using block can change the collection and have it put back afterwards. Restoring clears
 * the live collection and adds back the saved items in the order they were enumerated. The base
 * Dispose runs even if the restore throws.
 */
using System.Collections.Generic;

namespace OblaLio.Sketch
{
    public class SetBackupCollection<T> : Disposable
        {
          private readonly ICollection<T> collection;
          private readonly ICollection<T> oldValue;

          public SetBackupCollection(ICollection<T> collection)
          {
            // The snapshot is a separate List, so later edits to the live collection leave it
            // unchanged.
            this.oldValue = (ICollection<T>)new List<T>((IEnumerable<T>)collection);
            this.collection = collection;
          }

          protected override void Dispose(bool disposing)
          {
            try
            {
              // The restore runs only on an explicit Dispose, never on the finalizer path.
              if (disposing)
              {
                this.collection.Clear();
                foreach (T obj in (IEnumerable<T>)this.oldValue)
                  this.collection.Add(obj);
              }
            }
            finally
            {
              base.Dispose(disposing);
            }
          }
        }
}
