namespace OblaLio
{
	/// <summary>
	/// Gives an exactly reversed copy of an instance of type T.
	/// </summary>
	public interface ICopyReversible<T>
    {
		/// <returns>returns an exactly reversed copy of the object.</returns>
		T GetReversedCopy();
    }
}
