namespace OblaLio
{
	/// <summary>
	/// Marks an evaluation that a clip view may drop from display and selection.
	/// </summary>
	public interface IClip
	{
	}
}
