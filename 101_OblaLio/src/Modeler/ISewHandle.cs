namespace OblaLio.Modeler
{
using System.Collections.Generic;


	/// <summary>
	/// Object for managing progressive sew operations</summary>
	public interface  ISewHandle
	{
		/// <summary>
		/// Get or create edge pairs that should be sewn.  Calls to this function have
		/// no immediate effect on the body.  One edge pair is returned for each edge in the body.
		/// The edge pairs are initialized to NoAction.</summary>
		/// <param name="tolerance">Maximum distance between edges</param>
		/// <returns>list of edge pairs that will be sewn.
		/// no actions are set for the edge pairs (use EdgePairAction on each edge pair to choose what to do).</returns>
		IList<ISewHandleEdgePair> FindEdgePairs(double tolerance);

		/// <summary>
		/// Clear any sewing already computed for a the body. This sets the
		/// internal status back to the initial state.</summary>
		void Clear();

    /// <summary>
    /// Code for the current state of the handle; Clear returns it to the initial state.
    /// </summary>
    int Status();
  }
}
