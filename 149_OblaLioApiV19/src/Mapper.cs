/*
 * Delegate that maps an evaluation to another of the same type, given a root evaluation.
 */
namespace OblaLio.Api.V19
{
    internal delegate TEvaluation Mapper<TEvaluation>(TEvaluation obj, IEvaluation root);
}
