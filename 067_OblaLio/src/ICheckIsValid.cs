namespace OblaLio
{
	/// <summary>
	/// This is an interface for worker methods that are capable of indicating if it is too soon to run. 
	/// </summary>
	public interface ICheckIsValid
    {
        /// <summary>
        /// Returns true if the method is valid for the document.
        /// </summary>
        bool IsValid(IDocument doc);
    }
}
