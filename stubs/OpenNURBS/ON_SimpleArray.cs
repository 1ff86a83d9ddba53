// Stand-in for the openNURBS toolkit's array templates ON_SimpleArray<T> and ON_ObjectArray<T> (ON_ClassArray<T>), as
// far as 117's Rhino reader reads them: the element pointer and the count (ON_SimpleArray::m_a, m_count, m_capacity).
// The toolkit is not here, so no array is ever filled: a read-in brep has no components.
internal unsafe struct ON_SimpleArray<T> where T : unmanaged
{
    public T* m_a;
    public int m_count;
    public int m_capacity;

    /// <summary>
    /// ON_SimpleArray::Count.
    /// </summary>
    public int Count()
    {
        return m_count;
    }

    /// <summary>
    /// ON_SimpleArray::At: the element at index i, or null when i is out of range.
    /// </summary>
    public T* At(int i)
    {
        return (i >= 0 && i < m_count) ? m_a + i : null;
    }
}

// The component arrays of ON_Brep (ON_BrepVertexArray, ON_BrepFaceArray...) are ON_ObjectArray<T>; same members.
internal unsafe struct ON_ObjectArray<T> where T : unmanaged
{
    public T* m_a;
    public int m_count;
    public int m_capacity;

    public int Count()
    {
        return m_count;
    }

    public T* At(int i)
    {
        return (i >= 0 && i < m_count) ? m_a + i : null;
    }
}
