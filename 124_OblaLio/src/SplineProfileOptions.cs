/*
 * Value type grouping spline profile names and widths for U and V, with equality and hashing over
 * all four fields.
 */
namespace OblaLio
{
	public struct SplineProfileOptions
	{
        public string SplineProfileInU;
		public string SplineProfileInV;
        public int ProfileWidthInU;
		public int ProfileWidthInV;

		public SplineProfileOptions(string splineProfileInU, string splineProfileInV, int profileWidthInU, int profileWidthInV)
		{
			SplineProfileInU = splineProfileInU;
			SplineProfileInV = splineProfileInV;
			ProfileWidthInU = profileWidthInU;
			ProfileWidthInV = profileWidthInV;
		}

		public bool Equals(SplineProfileOptions obj)
		{
			// The two-argument Equals here is object.Equals, which handles null strings and
			// compares them by value.
			return Equals(obj.SplineProfileInU, SplineProfileInU) && Equals(obj.SplineProfileInV, SplineProfileInV) && (obj.ProfileWidthInU == ProfileWidthInU) && (obj.ProfileWidthInV == ProfileWidthInV);
		}

		public override bool Equals(object obj)
		{
			if (obj == null || obj.GetType() != typeof(SplineProfileOptions))
			{
				return false;
			}
			return Equals((SplineProfileOptions) obj);
		}

		public override int GetHashCode()
		{
            // In the default unchecked context the products wrap on overflow; for example, both
            // strings null with widths 3 and 5 give (3 * 397) ^ 5 = 1191 ^ 5 = 1186.
            return (((SplineProfileInU != null ? SplineProfileInU.GetHashCode() : 0) * 397 ^ (SplineProfileInV != null ? SplineProfileInV.GetHashCode() : 0)) * 397 ^ ProfileWidthInU) * 397 ^ ProfileWidthInV;
		}
	}
}
