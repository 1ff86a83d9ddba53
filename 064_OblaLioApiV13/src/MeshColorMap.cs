using System.Collections.Generic;
using System.Drawing;
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13
{
	/// <summary>
	/// A container for storing information about a mesh-based color map.
	/// </summary>
	public class MeshColorMap
	{
		private readonly Bitmap colorMap;
		private readonly Color defaultColor;
		private readonly IDictionary<int, PointUV> vertexParams;

		/// <summary>
		/// Constructs a new <see cref="MeshColorMap"/>
		/// </summary>
		/// <param name="colorMap">The bitmap containing the color map information.</param>
		/// <param name="defaultColor">The default color.</param>
		/// <param name="vertexParams">The vertex parameters dictionary.</param>
		public MeshColorMap(Bitmap colorMap, Color defaultColor, IDictionary<int, PointUV> vertexParams)
		{
			// Only the bitmap and dictionary are checked; Color is a value type and cannot be
			// null.
			Argument.ObjectIsNotNull("colorMap", colorMap);
			Argument.ObjectIsNotNull("vertexParams", vertexParams);

			this.colorMap = colorMap;
			this.defaultColor = defaultColor;
			// Stored by reference, not copied, so changes the caller makes later are visible
			// through VertexParams.
			this.vertexParams = vertexParams;
		}

		/// <summary>
		/// Gets the color map.
		/// </summary>
		public Bitmap ColorMap
		{
			get { return colorMap; }
		}

		/// <summary>
		/// Gets the default color.
		/// </summary>
		public Color DefaultColor
		{
			get { return defaultColor; }
		}

		/// <summary>
		/// Gets the vertex parameters.
		/// </summary>
		public IDictionary<int, PointUV> VertexParams
		{
			get { return vertexParams; }
		}
	}
}
