namespace OblaLio.UserInterface
{
	/// <summary>
	/// What an occlusion query found for a face (<see cref="GraphicsScene.IsFaceVisible"/>): Unknown
	/// when no query gave a result, Visible when some of the face passed the depth test, Occluded when
	/// none did. NotOccludedAndLit and Exact are the spellings callers use for a visible face.
	/// </summary>
	public enum FaceOcclusion
	{
		Unknown,
		Visible,
		Occluded,
		NotOccludedAndLit = Visible,
		Exact = Visible
	}
}
