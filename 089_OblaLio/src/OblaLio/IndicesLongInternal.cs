namespace OblaLio {
  /// <summary>
  /// The program's native holder of a long (32-bit) index block (the address of its index pointer): its one field,
  /// at offset 0, is the pointer that Module1.InitIndicesLong sets.
  /// </summary>
  internal unsafe struct IndicesLongInternal {
    internal int** m_ptData;
  }
}
