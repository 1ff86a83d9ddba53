/*
 * Declares two delegate types, each mapping an old evaluation or moniker to a returned one.
 */
namespace OblaLio
{
	public delegate IEvaluation RemapEvaluation( IEvaluation oldEval );
	public delegate IMoniker RemapMoniker( IMoniker oldMoniker );
}
