namespace OblaLio {
	public enum GeometryLoadOptions {
		Normal = 0,
		TrySilent = 1,
		ForceLoad = 2,
		LoadAllAsProxies = 3,
	}
}
