namespace OblaLio.Drawing
{
	/// <remarks>
	/// Implemented by client data to provide context necessary for new view creation.
	/// </remarks>
	public interface INewProjectedViewData
	{
		/// <summary>
		/// Returns false when there is no snap. When it returns true, start and end give the
		/// segment to preview from the current point.
		/// </summary>
		bool TryPreviewSnapPoint(OblaLio.Geometry.Point3D currentPoint, out OblaLio.Geometry.Point3D start, out OblaLio.Geometry.Point3D end);
		System.Collections.Generic.ICollection<IEvaluation> HighlightedItems { get; }
		/// <summary>
		/// Whether the new view may be picked from a chain of items instead of a single item.
		/// </summary>
		bool AllowChains { get; }
	}
}
