/*
 * A colour source with a System.Drawing.Color and an equality test against another IColor.
 */
namespace OblaLio {

	public interface IColor {
		System.Drawing.Color Color { get; }
		bool Equals( IColor other );
	}
}
