namespace OblaLio.Api.V18.Geometry
{
	/// <summary>
	/// Represents a procedural curve.
	/// </summary>
	public class ProceduralCurve
	{
		/// <summary>The wrapped internal curve.</summary>
		readonly OblaLio.Geometry.ISpline subject;

		internal ProceduralCurve(OblaLio.Geometry.ISpline subject)
		{
			this.subject = subject;
		}
	}
}
