namespace OblaLio.Api.V19
{
    using System;
    using System.Drawing;
    using System.Collections.Generic;
    using OblaLio.Api.V19.Geometry;

	/// <summary>
	/// Defines a class that holds the complete rendering of a view, in 2D.
	/// Each rendering batch contains the lines that put together make the
	/// view of an object.
	/// </summary>
	[Serializable]
	public class DrawingViewRendering
	{
		/// <summary>
		/// The rendering of the body of the drawing view.
		/// </summary>
		public RenderingBatch Body { get; internal set; }
		
		/// <summary>
		/// The rendering of the hatch of the drawing view.
		/// </summary>
		public RenderingBatch Hatch { get; internal set; }
		
		/// <summary>
		/// The rendering of the clip curve of the drawing view.
		/// </summary>
		public RenderingBatch Clip { get; internal set; }
	}
	
	/// <summary>
	/// Defines a class that holds the complete rendering of a view, in 2D.
	/// Each rendering batch contains the lines that put together make the
	/// view of an object.
	/// </summary>
	[Serializable]
	public class DrawingViewColorRendering
	{
		/// <summary>
		/// The rendering of the body of the drawing view.
		/// </summary>
		public ColorRenderingBatch Body { get; internal set; }
		
		/// <summary>
		/// The rendering of the hatch of the drawing view.
		/// </summary>
		public ColorRenderingBatch Hatch { get; internal set; }
		
		/// <summary>
		/// The rendering of the clip curve of the drawing view.
		/// </summary>
		public ColorRenderingBatch Clip { get; internal set; }
	}

	/// <summary>
	/// Defines a structure that holds the rendering information of
	/// an element in a drawing view, that determine its appearance.
	/// </summary>
	[Serializable]
	public struct RenderingBatch
	{
		/// <summary>
		/// The curves that make up the drawing view, drawn thick.
		/// </summary>
		public ICollection<ITrimmedCurve> Thick { get; internal set; }
		
		/// <summary>
		/// The curves that make up the drawing view, drawn thin.
		/// </summary>
		public ICollection<ITrimmedCurve> Thin { get; internal set; }
		
		/// <summary>
		/// The hidden curves that make up the drawing view.
		/// These curves are typically rendered thin, with a dashed
		/// line.
		/// </summary>
		public ICollection<ITrimmedCurve> Hidden { get; internal set; }
	}
	/// <summary>
	/// Defines a structure that holds the rendering information of
	/// an element in a drawing view, that determine its appearance.
	/// </summary>
	[Serializable]
	public struct ColorRenderingBatch
	{
		/// <summary>
		/// The curves that make up the drawing view, drawn thick.
		/// </summary>
		public IDictionary<ITrimmedCurve, Color> Thick { get; internal set; }
		
		/// <summary>
		/// The curves that make up the drawing view, drawn thin.
		/// </summary>
		public IDictionary<ITrimmedCurve, Color> Thin { get; internal set; }
		
		/// <summary>
		/// The hidden curves that make up the drawing view.
		/// These curves are typically rendered thin, with a dashed
		/// line.
		/// </summary>
		public IDictionary<ITrimmedCurve, Color> Hidden { get; internal set; }
	}
}
