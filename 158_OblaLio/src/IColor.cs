namespace OblaLio {
	using Drawing = System.Drawing;

	/// <summary>
	/// Equality compares by IColor rather than by object identity.
	/// </summary>
	public interface IColor {
		Drawing.Color Color { get; }
		bool Equals( IColor other );
	}
}
