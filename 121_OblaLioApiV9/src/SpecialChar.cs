namespace OblaLio.Api.V9
{
	/// <summary>
	/// Drafting symbol characters. Most are private-use code points, so they render correctly only
	/// in a font that defines them; Radius, NumberOfPlaces, Plus, Minus, PlusMinus and Degrees are
	/// ordinary characters instead.
	/// </summary>
	public static class SpecialChar
	{
		/// <summary>
		/// Straightness character.
		/// </summary>
		public static readonly char Straightness = (char) 0xF061;

		/// <summary>
		/// Flatness character.
		/// </summary>
		public static readonly char Flatness = (char) 0xF062;

		/// <summary>
		/// Circularity character.
		/// </summary>
		public static readonly char Circularity = (char) 0xF064;

		/// <summary>
		/// Cylindricity character.
		/// </summary>
		public static readonly char Cylindricity = (char) 0xF065;

		/// <summary>
		/// Profile of line character.
		/// </summary>
		public static readonly char ProfileOfLine = (char) 0xF067;

		/// <summary>
		/// Profile of surface character.
		/// </summary>
		public static readonly char ProfileOfSurface = (char) 0xF068;

		/// <summary>
		/// Angularity character.
		/// </summary>
		public static readonly char Angularity = (char) 0xF069;

		/// <summary>
		/// Perpendicularity character.
		/// </summary>
		public static readonly char Perpendicularity = (char) 0xF06A;

		/// <summary>
		/// Parallelism character.
		/// </summary>
		public static readonly char Parallelism = (char) 0xF06B;

		/// <summary>
		/// Position character.
		/// </summary>
		public static readonly char Position = (char) 0xF06E;

		/// <summary>
		/// Concentricity character.
		/// </summary>
		public static readonly char Concentricity = (char) 0xF06F;

		/// <summary>
		/// Symmetry character.
		/// </summary>
		public static readonly char Symmetry = (char) 0xF071;

		/// <summary>
		/// Circular runout character.
		/// </summary>
		public static readonly char CircularRunout = (char) 0xF075;

		/// <summary>
		/// Total runout character.
		/// </summary>
		public static readonly char TotalRunout = (char) 0xF076;

		/// <summary>
		/// Maximum material condition character.
		/// </summary>
		public static readonly char MaximumMaterialCondition = (char) 0xF06D;

		/// <summary>
		/// Least material condition character.
		/// </summary>
		public static readonly char LeastMaterialCondition = (char) 0xF06C;

		/// <summary>
		/// Projected tolerance zone character.
		/// </summary>
		public static readonly char ProjectedToleranceZone = (char) 0xF070;

		/// <summary>
		/// Free state character.
		/// </summary>
		public static readonly char FreeState = (char) 0xF066;

		/// <summary>
		/// Tangent plane character.
		/// </summary>
		public static readonly char TangentPlane = (char) 0xF074;

		/// <summary>
		/// Diameter character.
		/// </summary>
		public static readonly char Diameter = (char) 0xF077;

		/// <summary>
		/// Radius character.
		/// </summary>
		public static readonly char Radius = 'R';

		/// <summary>
		/// Statistical tolerance character.
		/// </summary>
		public static readonly char StatisticalTolerance = (char) 0xF03D;

		/// <summary>
		/// Between character.
		/// </summary>
		public static readonly char Between = (char) 0xF029;

		/// <summary>
		/// Conical taper character.
		/// </summary>
		public static readonly char ConicalTaper = (char) 0xF040;

		/// <summary>
		/// Slope character.
		/// </summary>
		public static readonly char Slope = (char) 0xF023;

		/// <summary>
		/// Counterbore character.
		/// </summary>
		public static readonly char Counterbore = (char) 0xF024;

		/// <summary>
		/// Countersink character.
		/// </summary>
		public static readonly char Countersink = (char) 0xF025;

		/// <summary>
		/// Depth character.
		/// </summary>
		public static readonly char Depth = (char) 0xF05E;

		/// <summary>
		/// Square character.
		/// </summary>
		public static readonly char Square = (char) 0xF026;

		/// <summary>
		/// Number of places character.
		/// </summary>
		public static readonly char NumberOfPlaces = 'X';

		/// <summary>
		/// Plus character.
		/// </summary>
		public static readonly char Plus = '+';

		/// <summary>
		/// Minus character.
		/// </summary>
		public static readonly char Minus = '-';

		/// <summary>
		/// Plus Minus character.
		/// </summary>
		public static readonly char PlusMinus = '±';

		/// <summary>
		/// Degrees character.
		/// </summary>
		public static readonly char Degrees = '°';

		/// <summary>
		/// Unilateral character.
		/// </summary>
		public static readonly char Unilateral = (char) 0xF0DE;

		/// <summary>
		/// Regardless of feature size character.
		/// </summary>
		public static readonly char RegardlessOfFeatureSize = (char) 0xF0DF;

		/// <summary>
		/// Slope up right character.
		/// </summary>
		public static readonly char SlopeUpRight = (char) 0xF0F4;

		/// <summary>
		/// Slope up symmetric character.
		/// </summary>
		public static readonly char SlopeUpSymmetric = (char) 0xF0F5;
	}
}
