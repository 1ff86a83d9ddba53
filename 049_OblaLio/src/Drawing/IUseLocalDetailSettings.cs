namespace OblaLio.Drawing
{
	/// <summary>
	/// Marks an evaluation that keeps detail settings of its own (a drawing sheet).
	/// </summary>
	public interface IUseLocalDetailSettings
	{
	}
}
