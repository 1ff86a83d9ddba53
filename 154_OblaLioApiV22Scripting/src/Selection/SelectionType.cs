namespace OblaLio.Api.V22.Scripting.Selection
{
	/// <summary>
	/// An enum values where secondary filtering can be indicated when generating the selection object,
	/// such as via the GetSelectionForSelectedFaceItems or GetSelectionExTriangleMeshFaceItems functions 
	/// interacting with Mesh selections.
	/// </summary>
	public enum SelectionType
	{
		/// <summary>
		/// A Primary selection indicates that resulting  selection should be based on the selection of all the primary items (and its fields).
		/// If there are no primary fields the resulting selection should be the same as the primary selection.
		/// </summary>
		Primary = 0,

		/// <summary>
		/// A Secondary selection indicates that resulting selection should be (derived from) the secondary items (therefore not containing any field items).
		/// </summary>
		Secondary = 1
	}
}
