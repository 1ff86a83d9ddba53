using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Key for a cached helix mesh (unit big radius). Two keys match when they have the same
	/// handedness, slice and stack counts, and the small radius, the angles and the height lie
	/// within the geometry tolerance, as for <see cref="TorusKey"/>.
	/// </summary>
	public struct HelixKey
	{
		public bool RightHanded;

		public float SmallRadius;

		public float StartAngle;

		public float SpanAngle;

		public float Height;

		public int Slices;

		public int Stacks;

		public HelixKey(bool rightHanded, float smallRadius, float startAngle, float spanAngle, float height, int slices, int stacks)
		{
			this.RightHanded = rightHanded;
			this.SmallRadius = smallRadius;
			this.StartAngle = startAngle;
			this.SpanAngle = spanAngle;
			this.Height = height;
			this.Slices = slices;
			this.Stacks = stacks;
		}

		public static bool operator ==(HelixKey first, HelixKey second)
		{
			return first.RightHanded == second.RightHanded &&
				first.Slices == second.Slices && first.Stacks == second.Stacks &&
				Accuracy.WithinTolerance(first.SmallRadius, second.SmallRadius, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
				Accuracy.WithinTolerance(first.StartAngle, second.StartAngle, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
				Accuracy.WithinTolerance(first.SpanAngle, second.SpanAngle, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
				Accuracy.WithinTolerance(first.Height, second.Height, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy);
		}

		public static bool operator !=(HelixKey first, HelixKey second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is HelixKey && this == (HelixKey)obj;
		}

		public override int GetHashCode()
		{
			return this.RightHanded.GetHashCode() ^ this.Slices.GetHashCode() ^ this.Stacks.GetHashCode();
		}
	}
}
