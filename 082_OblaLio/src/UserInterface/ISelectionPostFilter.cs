namespace OblaLio.UserInterface
{
	/// <summary>
	/// Provides an interface to add post-filtering rules for automatic selections.
	/// </summary>
  public interface ISelectionPostFilter
  {
		/// <summary>Returns true if the target is valid, false otherwise.</summary>
		bool IsValid(IEvaluation target, bool preselection);
  }
}
