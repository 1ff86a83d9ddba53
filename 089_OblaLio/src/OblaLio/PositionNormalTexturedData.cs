namespace OblaLio {
  /// <summary>
  /// The program's native holder of a PositionNormalTextured vertex array: its one field, at offset 0, is the
  /// pointer that Module1.InitPositionNormalTexturedData sets.
  /// </summary>
  internal unsafe struct PositionNormalTexturedData {
    internal DxWrapper.CustomVertex.PositionNormalTextured* m_ptData;
  }
}
