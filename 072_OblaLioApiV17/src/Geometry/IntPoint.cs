using System;

namespace OblaLio.Api.V17.Geometry
{
	/// <summary>
	/// An intersection point: the evaluations on the two intersected objects and the point.
	/// </summary>
	[Serializable]
	public struct IntPoint<TEvaluationA, TEvaluationB>
	{
		private readonly TEvaluationA evalA;

		private readonly TEvaluationB evalB;

		private readonly Point point;

		public IntPoint(TEvaluationA evalA, TEvaluationB evalB, Point point)
		{
			this.evalA = evalA;
			this.evalB = evalB;
			this.point = point;
		}

		/// <summary>The intersection point.</summary>
		public Point Point { get { return point; } }

		/// <summary>The evaluation on the first object.</summary>
		public TEvaluationA EvaluationA { get { return evalA; } }

		/// <summary>The evaluation on the second object.</summary>
		public TEvaluationB EvaluationB { get { return evalB; } }
	}
}
