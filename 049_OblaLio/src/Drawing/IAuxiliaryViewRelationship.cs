using OblaLio.Geometry;

namespace OblaLio.Drawing
{
	/// <summary>
	/// An orientation relationship used to define a simple auxiliary view parented to an
	/// existing view.
	/// </summary>
	public interface IAuxiliaryViewRelationship :
		IOrientationViewRelationship, 
		IReversibleViewRelationship,
		IHasDeterminantView,
		IDetachableRelationship<IDrawingView,IOrientationViewRelationship>
	{
		/// <summary>
		/// Attempts to calculate the projection matrix to be used if the user goes on to create an
		/// auxiliary view at a position corresponding to a particular screen position on the
		/// drawing sheet. Prior to actually calling TryCreate, this method can be called repeatedly
		/// as the user moves the mouse to show the projection preview before committing to a
		/// particular position.
		/// </summary>
		bool TryPreviewSnapPoint( IDrawingSheet sheet, OblaLio.Geometry.Point3D currentPoint, out Point3D start, out Point3D end );

		/// <summary>
		/// Gets whether the underlying ProjectionMatrix is flipped
		/// so the new aux view takes the part geometry from the
		/// "outside" to be its drawing instead of the "inside"
		/// (the end points of the projection line act as the 
		/// reference for this determination)
		/// </summary>
		bool IsOneSided
		{
			// True when the projection uses the far side of the projection line.
			get;
		}
	}
}
