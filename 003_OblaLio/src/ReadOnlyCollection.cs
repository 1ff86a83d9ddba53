/*
 * Base for collections that report read-only and throw Error.ReadOnly from every mutating call.
 */
using OblaLio;

internal abstract class ReadOnlyCollection<T>
{
  public virtual bool IsReadOnly { get { return true; } }
  public virtual void Add(T item) { throw Error.ReadOnly; }
  public virtual bool Remove(T item) { throw Error.ReadOnly; }
  public virtual void Clear() { throw Error.ReadOnly; }
}
