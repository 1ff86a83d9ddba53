namespace OblaLio {
	public enum ModelerImplementation {
		Unknown = -1,
		FacetedGeometry = SubD,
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
		// A hybrid body's faceted (subdivision) faces come from this modeler; its CAD faces from the others.
		FacetModeler = SubD,
		HybridModeler = Hybrid,
		Capri = Stride,
		OBLALIO = Stride,
		Legacy = Parasolid,
		Native = Stride,
		// The main window's spellings of the two solid modeler kernels its title names.
		SMB_Parasolid = Parasolid,
		SMB_Acis = Acis,
		// The JT translator's spellings (099 ModelerEngine): no modeler chosen, and the Parasolid kernel alone.
		Undefined = Unknown,
		ParasolidOnly = Parasolid,
	}
}
