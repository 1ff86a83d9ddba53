namespace OblaLio.Display
{
	/// <summary>
	/// The format of a scene graph's tree, which SceneGraph dispatches on: V0 is the first API's (V9) graphics, V1
	/// and V2 the trees it renders. The API's names are aliases: a custom object's or window's graphic root (Basic,
	/// GraphicRoot, Standard) is V1, as V23's custom object writes it; CurrentVersion is the newest, V2. CachedText,
	/// a tree of cached text, is the next number.
	/// </summary>
	public enum SceneGraphVersion
	{
		V0 = 0,
		V1 = 1,
		V2 = 2,
		CachedText = 3,
		Basic = V1,
		GraphicRoot = V1,
		Standard = V1,
		CurrentVersion = V2
	}
}
