namespace OblaLio.UserInterface
{
	/// <summary>
	/// None means no match; the other two tell whether the named view also matched or only the
	/// orientation.
	/// </summary>
	public enum ViewMatch
	{
		None,
		MatchedOrientationAndNamedView,
		MatchedOrientation
	}

	public enum VolumeToolSelectionFilterInternal
	{
		Inlet,
		Outlet,
		Cap,
		// No pick kind chosen (SpecialResultsVolumeTool reads it as Outlet while Control is held); a new number.
		Undefined
	}

	public enum WindTunnelToolSelectionFilterInternal
	{
		InletDirection,
		GroundPlane
	}

	/// <summary>
	/// Which kind of pick the transform tool is expecting next; None means no pick is pending.
	/// </summary>
	internal enum TransformSelectMode
	{
		None,
		Anchor,
		UpTo,
		Component,
		Draft,
		Direction,
		OrientTo,
		Trajectory,
		RadialAxis,
		// The select mode that lets section curves be picked (TransformTool.IsValid keeps them fixed
		// under the new section modes); a new number.
		AllowSectionCurves
	}

	internal enum TransformToolMode
	{
		Objects,
		SectionPlane,
		// The move tool's other spellings of its objects mode (the mode every caller starts it in):
		// Normal as against SectionPlane, Advanced where it offers components and drafts.
		Normal = Objects,
		Advanced = Objects,
	}
}
