namespace OblaLio.Api.V18.Geometry
{
	/// <summary>
	/// Represents an elliptical curve in 3D.
	/// </summary>
	public class Ellipse
	{
		/// <summary>The wrapped internal curve.</summary>
		readonly OblaLio.Geometry.IEllipse subject;

		internal Ellipse(OblaLio.Geometry.IEllipse subject)
		{
			this.subject = subject;
		}
	}
}
