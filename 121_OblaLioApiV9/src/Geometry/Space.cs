namespace OblaLio.Api.V9.Geometry
{
	/// <summary>
	/// The whole of space as a geometry: the geometry a space shape (<see cref="ISpaceShape"/>)
	/// gives.
	/// </summary>
	public class Space : Geometry
	{
		internal Space(OblaLio.Geometry.IGeometry subject)
			: base(subject)
		{
		}
	}
}
