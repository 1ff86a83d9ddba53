namespace OblaLio.Geometry
{
	using System.Collections.Generic;

	public struct Knot
	{
		private readonly double parameter;
		private readonly int multiplicity;

		
		public Knot(double parameter, int multiplicity)
		{
			this.parameter = parameter;
			this.multiplicity = multiplicity;
		}

		public double Parameter
		{
			get { return parameter; }
		}

		public int Multiplicity
		{
			get { return multiplicity; }
		}

		/// <summary>
		/// Extracts the expanded knot vector from the <paramref name="knots"/>. The length of
		/// the returned knot vector is the sum of the multiplicities of the knots.
		/// </summary>
		public static double[] ExpandKnotVector(IList<Knot> knots)
		{
			// A first pass sizes the array exactly. For example, knots (0, 3) and (1, 3) give a
			// length of 6: 0,0,0,1,1,1.
			var knotCount = 0;
			foreach (Knot knot in knots)
				knotCount += knot.multiplicity;
			var vect = new double[knotCount];
			var idx = 0;
			foreach (Knot knot in knots)
			{
				// A multiplicity of zero or less adds no entries for that knot.
				for (var i = 0; i < knot.multiplicity; i++)
					vect[idx++] = knot.parameter;
			}
			return vect;
		}
	}
}
