using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9 {
	/// <summary>
	/// A set of curves, grouped as thick, thin and hidden curves.
	/// </summary>
	[System.Serializable]
	public struct RenderingBatch {
		/// <summary>
		/// Thick curves
		/// </summary>
		public ICollection<ITrimmedCurve> Thick { get; internal set; }
		/// <summary>
		/// Thin curves
		/// </summary>
		public ICollection<ITrimmedCurve> Thin { get; internal set; }
		/// <summary>
		/// Hidden curves
		/// </summary>
		public ICollection<ITrimmedCurve> Hidden { get; internal set; }
	}
}
