namespace OblaLio.Api.V18.Geometry
{
	/// <summary>
	/// Represents a NURBS curve.
	/// </summary>
	public class NurbsCurve
	{
		/// <summary>The wrapped internal curve.</summary>
		readonly OblaLio.Geometry.ISpline subject;

		internal NurbsCurve(OblaLio.Geometry.ISpline subject)
		{
			this.subject = subject;
		}
	}
}
