namespace OblaLio {
  /// <summary>
  /// The program's native holder of a position-only vertex array: its one field, at offset 0, is the pointer that
  /// Module1.InitPositionData sets.
  /// </summary>
  internal unsafe struct PositionData {
    internal DxWrapper.CustomVertex.PositionOnly* m_ptData;
  }
}
