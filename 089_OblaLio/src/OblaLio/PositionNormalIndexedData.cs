namespace OblaLio {
  /// <summary>
  /// The program's native holder of a PositionNormalIndexed vertex array: its one field, at offset 0, is the
  /// pointer that Module1.InitPositionNormalIndexedData sets.
  /// </summary>
  internal unsafe struct PositionNormalIndexedData {
    internal DxWrapper.CustomVertex.PositionNormalIndexed* m_ptData;
  }
}
