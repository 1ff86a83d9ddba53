using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Base of the enumerators over a wrapper's kernel topology (a body's faces, edges and vertices; a face's edges
/// and loops; an edge's faces and loops): the walk is done once, when the enumerator is made, into a list that
/// the enumerator then steps through, each entity once, in walk order.
/// </summary>
internal abstract class AcisTopologyEnumerator<T> : IEnumerator<T> where T : class
{
    private readonly List<T> m_items = new List<T>();
    private int m_index = -1;

    protected void AddOnce(T item)
    {
        if (item != null && !m_items.Contains(item))
            m_items.Add(item);
    }

    public T Current
    {
        get { return m_index >= 0 && m_index < m_items.Count ? m_items[m_index] : null; }
    }

    object IEnumerator.Current
    {
        get { return Current; }
    }

    public bool MoveNext()
    {
        if (m_index < m_items.Count)
            m_index++;
        return m_index < m_items.Count;
    }

    public void Reset()
    {
        m_index = -1;
    }

    public void Dispose()
    {
    }
}
