namespace OblaLio.Api.V17.Analysis
{
	/// <summary>
	/// Type of element shape.
	/// </summary>
    public enum ElementShape
    {
		/// <summary>
		/// Mix of quad and tri elements.
		/// </summary>
        QuadDominant = 0,

		/// <summary>
		/// Triangular
		/// </summary>
		Triangle = 1,

		/// <summary>
		/// Quadrangular (quad).
		/// </summary>
		AllQuad = 2,

		/// <summary>
		/// Tetrahedral
		/// </summary>
		Tetrahedral = 3,

		/// <summary>
		/// Hexagonal
		/// </summary>
		Hexahedral = 4
    }
}
