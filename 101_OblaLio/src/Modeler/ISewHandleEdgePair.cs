namespace OblaLio.Modeler
{
	/// <summary>
	///  Object that defines the matching information between a pair of edges that should
	///  be sewn.  The edge pairs returned from a sew handle are intended to be modified by
	///  the user, by specifying different operations to be performed on each one.
	///  This determines what should be done in situations where they never match exactly.</summary>
	public interface  ISewHandleEdgePair
	{
		/// <summary>
		/// Get pair of edges for this object.</summary>
		IEdgePair GetEdgePair();

		/// <summary>
		/// Get the tolerance used for this edge pair.</summary>
		double GetTolerance();
	}
}
