using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Key for a cached torus mesh (unit big radius). Two keys match when the small radius and the
	/// angles lie within the geometry tolerance and the slice and stack counts are the same.
	/// </summary>
	public struct TorusKey
	{
		public float SmallRadius;

		public float StartAngle;

		public float SpanAngle;

		public int Slices;

		public int Stacks;

		public TorusKey(float smallRadius, float startAngle, float spanAngle, int slices, int stacks)
		{
			this.SmallRadius = smallRadius;
			this.StartAngle = startAngle;
			this.SpanAngle = spanAngle;
			this.Slices = slices;
			this.Stacks = stacks;
		}

		public static bool operator ==(TorusKey first, TorusKey second)
		{
			return first.Slices == second.Slices && first.Stacks == second.Stacks &&
				Accuracy.WithinTolerance(first.SmallRadius, second.SmallRadius, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
				Accuracy.WithinTolerance(first.StartAngle, second.StartAngle, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
				Accuracy.WithinTolerance(first.SpanAngle, second.SpanAngle, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy);
		}

		public static bool operator !=(TorusKey first, TorusKey second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is TorusKey && this == (TorusKey)obj;
		}

		public override int GetHashCode()
		{
			return this.Slices.GetHashCode() ^ this.Stacks.GetHashCode();
		}
	}
}
