using OblaLio.Api.V23.Geometry;
using OblaLio.Drawing;
using OblaLio.Geometry;
using System;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// Represents a view scale by a decimal number.
	/// </summary>
	[Serializable]
	public class DecimalViewScale : DrawingViewScale
	{
		/// <summary>
		/// Set once in the constructor, which rejects values that are zero or negative.
		/// </summary>
		private readonly double scale;

		/// <summary>
		/// Initializes a new instance of the <see cref="DecimalViewScale"/> class.
		/// </summary>
		/// <param name="scale">The scale.</param>
		/// <exception cref="System.ArgumentException">The scale must be positive. - scale</exception>
		public DecimalViewScale(double scale)
		{
			// Zero and negative scales are rejected; NaN passes this test because every comparison
			// with NaN is false.
			if (scale <= 0)
			{
				throw new ArgumentException("The scale must be positive.", "scale");
			}
			this.scale = scale;
		}

		/// <summary>
		/// Gets the view scale.
		/// </summary>
		/// <value>The scale.</value>
		public override double Scale
		{
			get { return scale; }
		}
	}
}
