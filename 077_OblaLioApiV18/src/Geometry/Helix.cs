namespace OblaLio.Api.V18.Geometry
{
	/// <summary>
	/// Represents a helical curve.
	/// </summary>
	public class Helix
	{
		/// <summary>The wrapped internal curve.</summary>
		readonly OblaLio.Geometry.IHelix subject;

		internal Helix(OblaLio.Geometry.IHelix subject)
		{
			this.subject = subject;
		}
	}
}
