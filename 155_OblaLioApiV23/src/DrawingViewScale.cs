using OblaLio.Api.V23.Geometry;
using OblaLio.Drawing;
using OblaLio.Geometry;
using System;

namespace OblaLio.Api.V23
{
	/// <summary>
	/// The base definition for a scaling for a drawing <see cref="ViewData"/>. 
	/// </summary>
	[Serializable]
	public abstract class DrawingViewScale
	{
		/// <summary>
		/// Gets the view scale.
		/// </summary>
		/// <value>The scale.</value>
		public abstract double Scale { get; }
	}
}
