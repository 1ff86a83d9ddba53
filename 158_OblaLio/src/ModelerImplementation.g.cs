namespace OblaLio {
	public enum ModelerImplementation {
		Unknown = -1,
		Parasolid = 0,
		Acis = 1,
		Stride = 2,
		SubD = 3,
		Hybrid = 4,
		Lightweight = 5,
		AlternateTriangulation = 6,
		MixedModeler = 7,
		OpenCascade = 8,
		SubDimensional = SubD,
		Nemo = SubD,
		HybridModeler = Hybrid,
		Capri = Stride,
		OBLALIO = Stride,
		Legacy = Parasolid,
		Native = Stride,
	}
}
