namespace OblaLio.Api.V23.Geometry
{
	/// <summary>
	/// Result of a collision test: apart, touching or overlapping.
	/// </summary>
	public enum Collision { None, Touch, Intersect }
}
