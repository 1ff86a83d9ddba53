using OblaLio.Geometry;

namespace OblaLio.Api.V13.Geometry
{
	/// <summary>
	/// The evaluation of a curve at a parameter: the parameter and the point there.
	/// </summary>
	public class CurveEvaluation : RemoteObject
	{
		readonly ICurveEvaluation subject;

		internal CurveEvaluation(ICurveEvaluation subject)
		{
			this.subject = subject;
		}

		/// <summary>The parameter of the evaluation.</summary>
		public double Param
		{
			get { return subject.Param; }
		}

		/// <summary>The point of the curve at the parameter.</summary>
		public Point Point
		{
			get { return Point.Wrap(subject.Point); }
		}
	}
}
