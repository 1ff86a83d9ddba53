namespace OblaLio.Scripting.Legacy
{
	/// <summary>
	/// An annotation a legacy script object puts on an evaluation of a document; the legacy
	/// script object manager files it under that evaluation.
	/// </summary>
	public interface IEvalAnnotation_Legacy
	{
		IEvaluation Evaluation { get; }
	}
}
