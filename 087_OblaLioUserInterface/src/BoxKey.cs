/*
 * Holds a box's width, height and depth as a value key whose equality compares each dimension
 * through Accuracy.WithinTolerance instead of exact float comparison, and Equals and != both route
 * through that same == check.
 */
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
	public struct BoxKey
	{
		public float Width;

		public float Height;

		public float Depth;

		public BoxKey(float width, float height, float depth)
		{
			this.Width = width;
			this.Height = height;
			this.Depth = depth;
		}

		public static bool operator ==(BoxKey first, BoxKey second)
		{
			return ReferenceEquals(first, second)
				|| (
					Accuracy.WithinTolerance(first.Width, second.Width, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
					Accuracy.WithinTolerance(first.Height, second.Height, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy) &&
					Accuracy.WithinTolerance(first.Depth, second.Depth, Accuracy.AngleAccuracy, Accuracy.AngleAccuracy)
				);
		}

		public static bool operator !=(BoxKey first, BoxKey second)
		{
			return !(first == second);
		}

		public override bool Equals(object obj)
		{
			// Objects that are not a BoxKey, including null, return false before the cast is
			// reached.
			return obj is BoxKey && this == (BoxKey)obj;
		}

		public override int GetHashCode()
		{
			// Keys match within a tolerance, so every key shares one hash code to stay consistent with Equals.
			return 0;
		}
	}
}
