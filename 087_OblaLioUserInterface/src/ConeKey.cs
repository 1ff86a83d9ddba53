/*
 * Holds a cone's start and end radii and its slice and stack counts as a value key: the integer
 * counts must match exactly, while the radii are compared through Accuracy.WithinTolerance.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public struct ConeKey
	{
		public float StartRadius;

		public float EndRadius;

		public int Slices;

		public int Stacks;

		public ConeKey(float startRadius, float endRadius, int slices, int stacks)
		{
			this.StartRadius = startRadius;
			this.EndRadius = endRadius;
			this.Slices = slices;
			this.Stacks = stacks;
		}

		public static bool operator ==(ConeKey first, ConeKey second)
		{
			return ReferenceEquals(first, second)
				|| (
					first.Stacks == second.Stacks &&
					first.Slices == second.Slices &&
					Accuracy.WithinTolerance(first.StartRadius, second.StartRadius, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
					Accuracy.WithinTolerance(first.EndRadius, second.EndRadius, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy)
				);
		}

		public static bool operator !=(ConeKey first, ConeKey second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			return obj is ConeKey && this == (ConeKey)obj;
		}

		public override int GetHashCode()
		{
			// Only the exact integer fields feed the hash, because tolerant radii could hash
			// differently while still comparing equal; for example Slices 8 and Stacks 2 give 8 ^
			// (2 << 16) = 8 ^ 131072 = 131080.
			return this.Slices.GetHashCode() ^ (this.Stacks.GetHashCode() << 16);
		}
	}
}
