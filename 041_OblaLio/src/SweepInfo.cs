using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// One face of a solid read as a sweep: its trajectory, the profile curve swept along it and the plane of
	/// that profile, as ExtractBeamFromSolidHelper finds them face by face before the sweeps are merged.
	/// </summary>
	public class SweepInfo
	{
		private readonly INominalFace face;
		private readonly ITrimmedCurve trajectory;
		private readonly ITrimmedCurve profile;
		private readonly IPlane plane;
		private readonly int priority;

		/// <param name="face">The face the sweep was read from.</param>
		/// <param name="trajectory">The path of the sweep.</param>
		/// <param name="profile">The profile curve (First) and the plane it lies in (Second).</param>
		/// <param name="priority">1 where the trajectory is the axis of a cylinder or cone, else 0; sweeps of higher priority are taken first.</param>
		public SweepInfo(INominalFace face, ITrimmedCurve trajectory, Pair<ITrimmedCurve, IPlane> profile, int priority = 0)
		{
			this.face = face;
			this.trajectory = trajectory;
			this.profile = profile.First;
			plane = profile.Second;
			this.priority = priority;
		}

		public INominalFace Face
		{
			get { return face; }
		}

		public ITrimmedCurve Trajectory
		{
			get { return trajectory; }
		}

		public ITrimmedCurve Profile
		{
			get { return profile; }
		}

		public IPlane Plane
		{
			get { return plane; }
		}

		public int Priority
		{
			get { return priority; }
		}
	}
}
