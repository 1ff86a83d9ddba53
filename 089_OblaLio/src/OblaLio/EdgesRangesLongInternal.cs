namespace OblaLio {
  /// <summary>
  /// The program's native holder of a long edge-range block (the address of its range pointer): its one field, at
  /// offset 0, is the pointer that Module1.InitEdgesRangesLong sets.
  /// </summary>
  internal unsafe struct EdgesRangesLongInternal {
    internal OblaLio.Modeler.EdgeRange** m_ptData;
  }
}
