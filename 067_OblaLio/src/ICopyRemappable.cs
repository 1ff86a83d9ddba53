namespace OblaLio
{
	/// <summary>
	/// This interface specifies the ability to create a relationse-remapped copy of an instance of type <c>T</c>.
	/// </summary>
	/// <typeparam name="T">The type that this instance represents.</typeparam>
	public interface ICopyRemappable<T>
	{
		/// <summary>
		/// Copies this evaluation, remapping any relationship monikers that reside within the copy.
		/// </summary>
		/// <param name="myOldContext">The old context that this object is in.</param>
		/// <param name="myNewContext">The new context that this object will be in.</param>
		/// <param name="remapDelegate">A delegate that is used to match the moniker of a relationship in the 
		/// original document to a the moniker of equivalent relationship in another document. 
		/// One may supply functional remapping given that one has a custom definition subtype.</param>
		/// <param name="copy">The results of a remopped copy.</param>
		/// <returns>Returns true if a copy was generated.</returns>
		/// <remarks>
		/// <para>This method enforces a pattern on definition subtype retrieval that must follow from
		/// what the remapDelegate does: it must retrieve the appropriate subtype and return a copy of that 
		/// definition - it should not supply the original definition as that may create a context inconsistency.</para>
		/// </remarks>
		bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out T copy);

		/// <summary>
		/// Copies this evaluation, remapping any relationship monikers that reside within the copy.
		/// </summary>
		/// <param name="remapDelegate">A delegate that is used to match the moniker of a relationship in the
		/// original document to a the moniker of equivalent relationship in another document.
		/// One may supply functional remapping given that one has a custom definition subtype.</param>
		/// <returns>A remapped copy of the original instance.</returns>
		/// <remarks>
		/// <para>This method enforces a pattern on definition subtype retrieval that must follow from
		/// what the remapDelegate does: it must retrieve the appropriate subtype and return a copy of that 
		/// definition - it should not supply the original definition as that may create a context inconsistency.</para>
		/// </remarks>
		bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out T copy);
	}
}
