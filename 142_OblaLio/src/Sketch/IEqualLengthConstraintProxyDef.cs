namespace OblaLio.Sketch
{
	/// <summary>
	/// Definition of a constraint that makes the selected curves equally long.
	/// </summary>
	public interface IEqualLengthConstraintProxyDef : ISketchConstraintProxyDef
	{
	}
}
