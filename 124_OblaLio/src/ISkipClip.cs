namespace OblaLio
{
	/// <summary>
	/// Marks an evaluation that can be set to skip clipping; its skip-clip attribute is removed with its other display overrides.
	/// </summary>
	public interface ISkipClip
	{
	}
}
