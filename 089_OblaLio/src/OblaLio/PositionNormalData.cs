namespace OblaLio {
  /// <summary>
  /// The program's native holder of a PositionNormal vertex array: its one field, at offset 0, is the pointer that
  /// Module1.InitPositionNormalData sets.
  /// </summary>
  internal unsafe struct PositionNormalData {
    internal DxWrapper.CustomVertex.PositionNormal* m_ptData;
  }
}
