namespace OblaLio
{
	/// <summary>
	/// Called when an evaluation is deleted.
	/// </summary>
	public delegate void OnDeleteEval( IEvaluation eval );
}
