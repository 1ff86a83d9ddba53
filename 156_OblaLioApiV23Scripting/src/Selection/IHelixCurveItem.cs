using OblaLio.Api.V23;
using OblaLio.Api.V23.Geometry;
using OblaLio.Api.V23.Unsupported;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a Helix curve.
	/// </summary>
	public interface IHelixCurveItem : ICurveItem
	{
		/// <summary>
		/// Represents a Helix derived from this Helix curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		Helix Helix { get; }

		/// <summary>
		/// Represents a ParamForm derived from this Helix curve.
		/// Throws an exception if the underlying shape is inaccessible due to hidden/invisible selection items.
		/// </summary>
		ParamForm Form { get; }
	}
}
