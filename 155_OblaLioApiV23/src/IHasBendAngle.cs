namespace OblaLio.Api.V23 {
	/// <summary>
	/// Objects with a bend angle.
	/// </summary>
	public interface IHasBendAngle  {
		double Angle { get; }
	}
}
