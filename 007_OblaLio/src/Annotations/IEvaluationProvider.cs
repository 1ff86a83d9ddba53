/*
 * Gives access to an object's evaluation, either untyped or typed through the generic form.
 */
namespace OblaLio.Annotations
{
  using OblaLio;

  public interface IEvaluationProvider
  {
    IEvaluation Evaluation { get; }
  }

  /// <summary>
  /// TEvaluation must be a reference type that implements IEvaluation. Its typed Evaluation hides
  /// the untyped one.
  /// </summary>
  public interface IEvaluationProvider<TEvaluation> : IEvaluationProvider where TEvaluation : class, IEvaluation
  {
    TEvaluation Evaluation { get; }
  }
}
