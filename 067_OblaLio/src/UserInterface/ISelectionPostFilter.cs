namespace OblaLio.UserInterface
{
	/// <summary>
	/// This is intended to be inherited by a class which needs to determine if an
	/// evaluation is valid before detection, to be used as a filter for mouse selection.
	/// It is called very frequently, so it should not do anything especially time-consuming.
	/// </summary>
	public interface ISelectionPostFilter
	{
		/// <summary>
		/// Returns true if supplied target is valid.
		/// Optional preSelect is boolean which allows this method to behave differently during mouse moves
		/// to select unselected items.
		/// Designed to be used on the fly for mouse operations.
		/// For example, in this code only well-formed sketches are valid.
		/// Preselection occurs during mouse move, but enforcement occurs only during mouse down.
		/// IsValid( null, true )  = Pre-selection check (called during mouse move),
		/// IsValid( null, false ) = Final-selection check (called during mouse down)
		/// </summary>
		bool IsValid( IEvaluation target, bool preselection ); 
	}
}
