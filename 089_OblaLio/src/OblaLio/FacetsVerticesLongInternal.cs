namespace OblaLio {
  /// <summary>
  /// The program's native holder of a long face-vertex block (the address of its vertex pointer): its one field, at
  /// offset 0, is the pointer that Module1.InitFacetsVerticesLong sets.
  /// </summary>
  internal unsafe struct FacetsVerticesLongInternal {
    internal OblaLio.Modeler.FaceVertex** m_ptData;
  }
}
