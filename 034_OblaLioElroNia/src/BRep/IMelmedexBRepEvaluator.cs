namespace OblaLio.ElroNia.BRep
{
    /// <summary>
    /// Evaluates the geometry of a topology cell the model manager creates.
    /// </summary>
    public interface IMelmedexBRepEvaluator
    {
    }
}
