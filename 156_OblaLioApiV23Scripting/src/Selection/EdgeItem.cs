using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23.Scripting.Selection
{
	/// <summary>
	/// Represents a design edge selection item.
	/// </summary>
	public class EdgeItem : CurveItem, IEdgeItem
	{
		internal EdgeItem(IHasTrimmedCurve curve, IDesignEdge edge) : base(curve)
		{
			Edge = edge;
		}

		/// <summary>
		/// Checks whether the edge is smooth.
		/// </summary>
		public bool IsSmooth => Edge.Master.Shape.IsSmooth;

		/// <summary>
		/// Checks whether the edge is concave.
		/// </summary>
		public bool IsConcave => Edge.Master.Shape.IsConcave;

		public IFaceSelection Faces => new FaceSelection(Edge.Faces);

		/// <summary>
		/// The underlying design edge.
		/// </summary>
		public IDesignEdge Edge { get; }

		/// <summary>
		/// Gets the body that contains this edge.
		/// </summary>
		public IBodyItem Parent => new BodyItem(Edge.Parent);
	}
}
